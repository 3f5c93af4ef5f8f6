// Does Unity's part: builds the objects each scene holds, with the inspector values the scripts need,
// runs the frames and plays through the game as a player would, printing what each script shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the scripts. Each builder makes one scene's objects and sets the fields
/// an inspector would. Main loads scenes, runs frames and calls the handlers as a player's clicks
/// and drags would, then prints what they leave. A builder has to run right after its scene loads,
/// because the stub queues only the objects that already exist for unloading. It also has to run
/// before the next frame sends Awake and OnEnable. The static fields hand the built objects to Main
/// and the tests.
/// </summary>
public static class Program
{
	public static ButtonClickAnimation PlayButton;
	public static LightBeam StageLight;
	public static Lookat Camera;

	/// <summary>
	/// Name of the scene Loaded last handled, so calling Loaded again without a scene change builds
	/// nothing twice.
	/// </summary>
	static string built;

	/// <summary>
	/// Returns the added component, so callers can chain AddComponent on its gameObject to stack
	/// several components on one object.
	/// </summary>
	static T Make<T>(string name, float x = 0f, float y = 0f, float z = 0f) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Makes count active objects named Panel0 onward; the tests expect the UI handler to leave
	/// only one of them shown.
	/// </summary>
	static GameObject[] Panels(int count) => Enumerable.Range(0, count).Select(i => new GameObject("Panel" + i)).ToArray();

	public static void Menu()
	{
		Make<UIHandler>("UI").UIObjects = Panels(4);
		Make<Menuhandler>("Menu");
		Make<Text>("Coins").gameObject.AddComponent<CoinsStatus>();
		PlayButton = Make<Image>("Play").gameObject.AddComponent<Button>().gameObject.AddComponent<ButtonClickAnimation>();
		StageLight = Make<LightBeam>("Light");
		StageLight.X_val_min = 20f; StageLight.X_val_max = 60f; StageLight.Y_val_min = -30f; StageLight.Y_val_max = 30f;
	}

	public static void ModeSelection()
	{
		Make<UIHandler>("UI").UIObjects = Panels(4);
		Make<ModeSelection_Handler>("Modes");
	}

	public static void LevelSelection()
	{
		// Drag presses at y = 300, half of this 600-pixel height.
		Screen.SetResolution(1000, 600, false);
		int levels = StaticVaraiables.TotallevelNo;
		LevelSelection_Handler handler = Make<LevelSelection_Handler>("Levels");
		handler.LevelTiles = new GameObject[levels];
		handler.AicareerDetails = new AiCareerUpgradeDetails[levels];
		handler.AI_SpawnPos = new GameObject("AI_SpawnPos");
		// From the spawn point (3, 0, 8) to the stop (0, 0, 5) is about 4.24 units along (-3, 0,
		// -3). That is a heading of -135 degrees, which the tests expect the walking opponent to
		// face.
		handler.AI_SpawnPos.transform.position = new Vector3(3f, 0f, 8f);
		handler.StopPos = new GameObject("StopPos");
		handler.StopPos.transform.position = new Vector3(0f, 0f, 5f);
		for (int i = 0; i < levels; i++)
		{
			handler.LevelTiles[i] = Make<Button>("Tile" + i).gameObject;
			Make<Image>("Lock" + i).transform.parent = handler.LevelTiles[i].transform;
			// Stats rise with the index: i = 4 gives Boxer 5, rank 1, stamina 90, strength 80,
			// speed 80 and reflex 90.
			handler.AicareerDetails[i] = new AiCareerUpgradeDetails { AIName = "Boxer " + (i + 1), AIRankNO = levels - i, AIStamina = 50 + 10 * i, AIStrength = 40 + 10 * i, AISpeed = 60 + 5 * i, AIReflex = 30 + 15 * i };
			GameObject ai = Make<Animator>("AI" + i).gameObject;
			ai.AddComponent<LS_Anims>();
			ai.SetActive(false);
			handler.AI_Player.Add(ai);
		}
		Text[] stats = Enumerable.Range(0, 6).Select(i => Make<Text>("Stat" + i)).ToArray();
		handler.mtAIName = stats[0]; handler.mtAIRankNo = stats[1]; handler.mtAIStamina = stats[2];
		handler.mtAIStrength = stats[3]; handler.mtAISpeed = stats[4]; handler.mtAIReflex = stats[5];
		Make<Animator>("Details").gameObject.AddComponent<PlayerDetailsAnimation>();
		Camera = Make<Lookat>("Camera", 0f, 1.5f, 0f);
		// An unset Carrer_AI reads as 0, so the camera then follows the first opponent.
		Camera.Lookatpos = handler.AI_Player[PlayerPrefs.GetInt("Carrer_AI")];

		SwipeControl_level swipe = Make<SwipeControl_level>("Carousel");
		Example3DObjectCharacter1 carousel = swipe.gameObject.AddComponent<Example3DObjectCharacter1>();
		carousel.maxXPos = 8f;
		carousel.obj = Enumerable.Range(0, levels).Select(i => Make<Image>("Level" + i).transform).ToArray();
	}

	public static void KOScreen()
	{
		UI_Handler ui = Make<UI_Handler>("UI");
		ui.KO_Slider = Make<Slider>("GetupSlider");
		ui.KO_UI = new GameObject("KO_Overlay");
		Make<Animator>("Boxer").gameObject.AddComponent<BoxerControls>();
		KO_Handler count = Make<Image>("Count").gameObject.AddComponent<KO_Handler>();
		count.KO_Delay = 1f;
		count.KO_CountdownImg = Enumerable.Range(1, 10).Select(i => new Sprite { name = "Count" + i }).ToList();
		// Centred at (100, 50) and 400 by 300, the area spans x -100 to 300 and y -100 to 200, the
		// bounds the tests check each flash against.
		KO_Getup getup = Make<RectTransform>("Getup", 100f, 50f).gameObject.AddComponent<KO_Getup>();
		getup.GetComponent<RectTransform>().sizeDelta = new Vector2(400f, 300f);
		getup.gameObject.AddComponent<BoxCollider2D>();
		getup.DisplayDelay = 2f;
		getup.Img = new[] { Make<Image>("Flash0").gameObject, Make<Image>("Flash1").gameObject };
		Array.ForEach(getup.Img, img => img.SetActive(false));
	}

	// Builds the scene that a script loaded, when the project has it.
	static void Loaded()
	{
		string scene = SceneManager.GetActiveScene().name;
		// Each position is held for one frame; the first frame is the press, because the frame
		// before it ended released.
		if (scene == built) return;
		built = scene;
		Console.WriteLine("== Scene loaded: " + scene);
		if (scene == "Menu") Menu();
		else if (scene == "ModeSelection") ModeSelection();
		else if (scene == "LevelSelection") LevelSelection();
		else Console.WriteLine("   (not in this project)");
	}

	// Holds the left button through one frame at each x, releases at the last and lets the carousel settle.
	public static void Drag(params float[] xs)
	{
		foreach (float x in xs)
		{
			Input.SetMouse(new Vector3(x, 300f, 0f), true);
			Engine.Frame(1f / 60f);
		}
		// Releases at the last position; an empty xs has no last position and throws.
		Input.SetMouse(new Vector3(xs[xs.Length - 1], 300f, 0f), false);
		Engine.Frame(1f / 60f);
		// 120 frames for the carousel to come to rest before the caller reads it.
		Engine.Run(2f);
	}

	static string Shown(GameObject[] objects) => string.Join(", ", objects.Where(o => o.activeSelf).Select(o => o.name));

	public static void Main()
	{
		// Seeds the stub's Random so the light and the flashes choose the same way each run.
		UnityEngine.Random.InitState(7);
		SceneManager.LoadScene("Menu");
		Loaded();
		Engine.Run(0.6f);
		Console.WriteLine("Panel shown: " + Shown(UIHandler._instance.UIObjects));
		StoreManager.AddCoins(250);
		Console.WriteLine("Coins after AddCoins(250): " + CoinsStatus.mee.txt.text);
		PlayButton.OnPointerDown(new PointerEventData());
		Console.WriteLine("Play pressed, scale " + PlayButton.transform.localScale);
		PlayButton.OnPointerUp(new PointerEventData());
		Engine.Run(0.2f);
		Console.WriteLine("Play released, scale " + PlayButton.transform.localScale);
		for (int i = 0; i < 4; i++)
		{
			Engine.Run(2f);
			Console.WriteLine("Light angles: " + StageLight.transform.eulerAngles);
		}
		// The tests expect this to load ModeSelection; Loaded builds it before a frame clears the
		// menu.
		Menuhandler.Instance.Play_Btn_Pressed();
		Loaded();

		Engine.Run(0.6f);
		Console.WriteLine("Panel shown: " + Shown(UIHandler._instance.UIObjects));
		ModeSelection_Handler.Instance.CarrerMode();
		Console.WriteLine("Game mode saved: " + PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring));
		// Written before the level screen is built, so its first frame reads 2.
		PlayerPrefs.SetInt(StaticVaraiables.unlockedLevelStatus, 2);
		PlayerPrefs.SetInt(StaticVaraiables.UnlockedLevelsNo, 2);
		Loaded();

		Engine.Frame(1f / 60f);
		LevelSelection_Handler levels = LevelSelection_Handler.Instance;
		Console.WriteLine("Unlocked tiles: " + string.Join(", ", levels.LevelTiles.Where(t => t.GetComponent<Button>().interactable).Select(t => t.name)));
		Console.WriteLine("Opponent shown: " + Shown(levels.AI_Player.ToArray()) + ", stats: " + levels.mtAIName.text + " " + levels.mtAIRankNo.text + " " + levels.mtAIStamina.text);
		for (int i = 0; i < 3; i++)
		{
			GameObject ai = levels.AI_Player[0];
			Console.WriteLine("Opponent at " + ai.transform.position + ", PS_State " + ai.GetComponent<Animator>().GetInteger("PS_State") + ", camera angles " + Camera.transform.eulerAngles);
			Engine.Run(2f);
		}
		// Picks Boxer 4; the tests expect the pick saved under Carrer_AI, that opponent shown at
		// the spawn point and a Glitch trigger fired.
		levels.OnBtnClick(3);
		Console.WriteLine("Picked: " + Shown(levels.AI_Player.ToArray()) + ", stats: " + levels.mtAIName.text + " " + levels.mtAIRankNo.text + ", details panel: " + PlayerDetailsAnimation.Instance.GetComponent<Animator>().firedTriggers.Last());
		Console.WriteLine("Carousel level " + StaticVaraiables.CurrentLevelNo);
		Drag(800f, 700f, 600f, 500f, 400f);
		Console.WriteLine("Dragged left 400 px: level " + StaticVaraiables.CurrentLevelNo + ", tiles at " + string.Join(" ", Example3DObjectCharacter1.mee.obj.Select(t => t.localPosition)));
		levels.Play();
		Loaded();

		// Built by hand right after LoadScene, so only the earlier objects are queued for
		// unloading.
		SceneManager.LoadScene("KO");
		KOScreen();
		Engine.Frame(1f / 60f);
		UI_Handler.Instance.KO_Slider.value = 1f;
		// Offsets the samples by half a second, so the printed times read 0.5 s, 1.5 s and so on.
		Engine.Run(0.5f);
		for (int second = 0; second <= 10; second++)
		{
			Console.WriteLine(second + ".5 s, slider full: count " + KO_Handler.Instance.GetComponent<Image>().sprite.name + ", overlay " + (UI_Handler.Instance.KO_UI.activeSelf ? "shown" : "hidden") + ", boxer: " + string.Join(" ", BoxerControls.Instance.GetComponent<Animator>().firedTriggers) + ", flashes: " + string.Join(" ", KO_Getup.Instance.Img.Where(o => o.activeSelf).Select(o => o.name + " at " + o.transform.position)) + ", count " + (KO_Handler.Instance.gameObject.activeSelf ? "shown" : "hidden"));
			Engine.Run(1f);
		}
	}
}
