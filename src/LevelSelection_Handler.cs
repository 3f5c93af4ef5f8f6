/*
 * Runs the career level-selection screen. It shows one opponent model from AI_Player at the spawn
 * point, fills the stat texts from the matching AiCareerUpgradeDetails entry, and locks or unlocks
 * the level tiles from saved progress. The chosen opponent index is stored under the Carrer_AI
 * pref: OnBtnClick writes it and OnEnable reads it back. Because of this, AI_Player and
 * AicareerDetails must use the same indexing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class AiCareerUpgradeDetails
{
	public string AIName= string.Empty;
	public int AIRankNO;
	public float AIStamina;
	public float AIStrength;
	public float AISpeed;
	public float AIReflex;
}

public class LevelSelection_Handler : MonoBehaviour 
{
	public GameObject[] LevelTiles;
	public static LevelSelection_Handler Instance;
	public AiCareerUpgradeDetails[] AicareerDetails;

	public List<GameObject> AI_Player = new List<GameObject>();
	public Text mtAIName;
	public Text mtAIRankNo;
	public Text mtAIStamina;
	public Text mtAIStrength;
	public Text mtAISpeed;
	public Text mtAIReflex;

	public GameObject AI_SpawnPos;
	public GameObject StopPos;
	int AI_Index;
	int selectedAI;
	int totalUnlockedLevels;
	int AIno;

	void Awake()
	{
		Instance =this;
	}


	void OnEnable()
	{

		// The last chosen opponent is restored from prefs, defaulting to 0, with its stats.
		SpawnAI (PlayerPrefs.GetInt("Carrer_AI"));
		UnlockLevelFunction ();
		SetAiDetailsFunction(PlayerPrefs.GetInt("Carrer_AI"));
	}
	
	public void OnBtnClick(int AI_Index)
	{
		PlayerPrefs.SetInt("Carrer_AI",AI_Index);

		SpawnAI (AI_Index);
		Debug.Log("INDEXXX NOWWWW"+AI_Index);
		selectedAI= AI_Index;

		SetAiDetailsFunction (selectedAI);

		PlayerDetailsAnimation.Instance.GlitchingEffect ();
	}

	public void Play()
	{
		Application.LoadLevel ("PlayerSelection");
	}

	void SpawnAI(int index)
	{
		// Every model is hidden and returned to the spawn transform, so the model that is shown
		// again starts from the spawn point.
		for (int i = 0; i < AI_Player.Count ; i++)
		{
			AI_Player[i].gameObject.SetActive(false);
			AI_Player[i].gameObject.transform.position = AI_SpawnPos.transform.position;
			AI_Player[i].gameObject.transform.rotation = AI_SpawnPos.transform.rotation;
		}
		AI_Player[index].SetActive(true);
	}
	
	void UnlockLevelFunction()
	{
		totalUnlockedLevels = PlayerPrefs.GetInt(StaticVaraiables.unlockedLevelStatus);
		
		for (int i = 0; i <= LevelTiles.Length - 1; i++)
		{
			// All tiles start locked, with child 0's Image shown and the button disabled, before
			// the unlocked range is reopened below.
			LevelTiles[i].gameObject.transform.GetChild(0).GetComponent<Image>().enabled = true;
			LevelTiles[i].gameObject.GetComponent<Button>().interactable = false;
		}
		// Tiles 0 through totalUnlockedLevels are unlocked, for example 2 unlocks three tiles.
		// When the count reaches TotallevelNo, every tile is unlocked.
		if (totalUnlockedLevels <= StaticVaraiables.TotallevelNo)
		{
			for (int i = 0; i <= totalUnlockedLevels && i < LevelTiles.Length ; i++)
			{
				LevelTiles[i].gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
				LevelTiles[i].gameObject.GetComponent<Button>().interactable = true;
			}
		}
	}

	public void SetAiDetailsFunction(int AI_Index)
	{
		// AI_Index must be a valid index into AicareerDetails.
		mtAIName.text = AicareerDetails[AI_Index].AIName.ToString ();
		// Stats are shown as percentages, so a stamina of 75 reads as 75%.
		mtAIRankNo.text = "RANK NO :" + AicareerDetails[AI_Index].AIRankNO.ToString ();
		mtAIStamina.text = AicareerDetails[AI_Index].AIStamina.ToString ()+"%";
		mtAIStrength.text = AicareerDetails[AI_Index].AIStrength.ToString ()+"%";
		mtAISpeed.text = AicareerDetails[AI_Index].AISpeed.ToString ()+"%";
		mtAIReflex.text = AicareerDetails[AI_Index].AIReflex.ToString ()+"%";
	}
}
