// Stand-in for the Unity engine (a host program, not rebuilt): input, screen, saved prefs, random numbers,
// scene loading, logging and the immediate-mode GUI, as state that the example host sets and reads.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static bool held, wasHeld;
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => 0;

		// The host moves the mouse and holds or releases the left button; Down and Up follow frame by frame.
		public static void SetMouse(Vector3 position, bool leftButtonHeld)
		{
			mousePosition = position;
			held = leftButtonHeld;
		}

		internal static void EndFrame() => wasHeld = held;

		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
		public static Touch GetTouch(int index) => throw new System.ArgumentOutOfRangeException(nameof(index));
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
		public static void LogWarning(object message, Object context) => System.Console.WriteLine("Warning: " + message);
	}

	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text) => System.Console.WriteLine("GUI.Label " + position + ": " + text);
		public static void Box(Rect position, GUIContent content) => System.Console.WriteLine("GUI.Box " + position);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static string active;

		public static Scene GetActiveScene() => new Scene { name = active };

		// The objects of the scene before are cleared at the end of the frame; the host builds the next one.
		public static void LoadScene(string sceneName)
		{
			active = sceneName;
			Engine.unloading.AddRange(Engine.objects);
		}
	}
}
