/*
 * Arranges a row of level tiles as a carousel that follows the swipe control's smoothValue. Start
 * configures SwipeControl_level with a full-screen input rect, maxValue set to the tile count
 * minus one, and values taken from the unlocked-level pref. It then calls Setup and dims the
 * locked tiles. Update runs every frame and positions, lifts and scales each tile by its distance
 * from smoothValue, so the tiles track both drags and the damped settle.
 */
using UnityEngine;
using UnityEngine.UI;

public class Example3DObjectCharacter1 : MonoBehaviour 
{
	public SwipeControl_level swipe;
	public static Example3DObjectCharacter1 mee;
	public Transform[] obj = new Transform[0];

	public float minXPos;		private float xDist; 		private float xDistFactor;	public float maxXPos = 115f;

	private float swipeSmoothFactor = 1f;		private float rememberYPos;
	private int previousState = -1;
	
	[SerializeField]
	private GameObject CameraObj;

	private int totalUnlockedLevel;		private float xPos;		private float zScale;	private float zPos;		private float yPos;	private float sca;

	public Sprite[] _lightImage;
	bool ChangeConfig;

	
	private float aa = 0.5f;
	
	void OnEnable()
	{
		
		if (!swipe)
		{
			swipe = GetComponent<SwipeControl_level>();
		}
		swipe.currentValue = PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo);
	}
	
	void Start ()
	{
		mee = this;


		xDist = maxXPos - minXPos;
		xDistFactor = 1 / (xDist);
		previousState = swipe.currentValue - 1;
		
		
		
		swipe.skipAutoSetup = false;
		swipe.clickEdgeToSwitch = false;
		swipe.SetMouseRect( new Rect( 0, 0, Screen.width, Screen.height ) );
		swipe.maxValue = obj.Length-1;
		swipe.currentValue = PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo);
		// One tile step equals partWidth pixels of drag; for example, 5 tiles on a 1000-pixel
		// screen give maxValue 4 and 250 pixels per step.
		swipe.partWidth = Screen.width/swipe.maxValue;
		swipe.Setup();
		
		// startValue is assigned after the Setup call above, so the control's own delayed Setup,
		// which runs because skipAutoSetup is false, is what moves currentValue to it.
		swipe.startValue = PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo);
		
		
		// The tile spacing is xDist / maxValue, so the first tile sits at minXPos and the last at
		// maxXPos before scrolling.
		swipeSmoothFactor = 1f/swipe.maxValue;
		SetOpacityBasedOnEnabledLevels ();
	}
	
	public  void SetOpacityBasedOnEnabledLevels()
	{
		if (!PlayerPrefs.HasKey(StaticVaraiables.UnlockedLevelsNo ))
		{
			totalUnlockedLevel = 0;
			PlayerPrefs.SetInt(StaticVaraiables.UnlockedLevelsNo , 0);
		}
		else
		{
			totalUnlockedLevel = PlayerPrefs.GetInt (StaticVaraiables.UnlockedLevelsNo);
		}
		
		for (int i = 0; i < obj.Length ; i++)
		{
			Image img = obj[i].gameObject.GetComponent<Image>();
			img.color =  new Color(1f , 1f , 1f , 1);
			// Tiles past the unlocked count are drawn at half alpha; with 2 unlocked, tiles 0 to 2
			// stay opaque.
			if(i > totalUnlockedLevel)
			{
				img.color =  new Color(1f , 1f , 1f , 0.5f );
			}
		}
		
	}

	private void InvokeAfterSomeDelay()
	{
		swipe.currentValue = 0;
	}

	void Update()
	{
		for(int i = 0; i < obj.Length; i++)
		{

			// Tiles slide left by one spacing per unit of smoothValue, so the selected tile sits
			// at minXPos. Example: minXPos 0, maxXPos 115 and maxValue 4 give a spacing of 28.75,
			// and at smoothValue 1 tile 1 is at 0 and tile 2 at 28.75.
			xPos = minXPos + (i * (xDist * (swipeSmoothFactor))) - (swipe.smoothValue * swipeSmoothFactor * (xDist));
			// Depth scale falls from 6 at the centre tile to 0 at 4 or more steps away; the x and
			// y scales are zScale/6.
			zScale = 1.5f * (4-Mathf.Clamp (Mathf.Abs(i - swipe.smoothValue), 0, 4));
			// Lift is 0.4 at the centre tile, 0 one step away and -0.4 from two steps on.
			yPos = 0.4f * (1-Mathf.Clamp (Mathf.Abs(i - swipe.smoothValue), 0, 2));
			// Depth runs from 0.55 at the centre tile to 0.53 at four or more steps away.
			zPos =0.005f * (110-Mathf.Clamp(Mathf.Abs(i - swipe.smoothValue), 0, 4));
			
			obj[i].transform.localPosition = new Vector3(xPos-1,yPos,zPos);
			obj[i].transform.localScale = new Vector3(zScale/6, zScale/6,zScale);
		}

	}

	void LightOnOfFunction()
	{
	}
}
