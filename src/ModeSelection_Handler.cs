/*
 * Asks UIHandler to show UI object 3 half a second after the scene starts. Each mode button saves
 * its number under Gamemodestring before loading that mode's scene: 1 for quick fight, 2 for
 * tournament and 3 for career. The back button returns to Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection_Handler : MonoBehaviour
{
	public static ModeSelection_Handler Instance;

	void Awake()
	{
		Instance =this;
	}
	// Use this for initialization
	void Start ()
	{
		Invoke("Call_ModeUI",0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void Call_ModeUI()
	{
		UIHandler._instance.RequesttoEnableUIObject (3);
	}
	public void QuickFight()
	{
		PlayerPrefs.SetInt(StaticVaraiables.Gamemodestring, 1);
		SceneManager.LoadScene("PlayerSelection");
	}

	public void TournamentMode()
	{
		PlayerPrefs.SetInt(StaticVaraiables.Gamemodestring, 2);
		SceneManager.LoadScene("TrophySelection");
	}
	
	public void CarrerMode()
	{
		PlayerPrefs.SetInt(StaticVaraiables.Gamemodestring, 3);
		SceneManager.LoadScene("LevelSelection");
	}
	
	public void ModeBack_Pressed()
	{
		SceneManager.LoadScene ("Menu");
	}
}
