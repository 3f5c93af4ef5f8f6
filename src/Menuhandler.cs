/*
 * Shows the menu UI, object 0 of UIHandler, half a second after the scene starts, and loads
 * ModeSelection when Play is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menuhandler : MonoBehaviour
{
	public static Menuhandler Instance;

	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		Invoke ("Call_Menu" , 0.5f);
	}
	void Call_Menu()
	{
		UIHandler._instance.RequesttoEnableUIObject (0);
	}
	public  void Play_Btn_Pressed()
	{
		SceneManager.LoadScene("ModeSelection");
	}
}
