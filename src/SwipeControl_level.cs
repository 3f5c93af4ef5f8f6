/*
 * Turns horizontal mouse drags into a float position, smoothValue, over slots 0 to maxValue and
 * settles it on the integer currentValue. A press inside mouseRect makes smoothValue follow the
 * pointer by one slot per partWidth pixels. On release, a short tap can step one slot through the
 * edge rects, while a drag picks a slot from the position plus its recent motion. Between drags,
 * SmoothDamp eases smoothValue toward currentValue, and currentValue is copied to
 * StaticVaraiables.CurrentLevelNo every frame. Setup must run after partWidth is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SwipeControl_level : MonoBehaviour
{
	public static SwipeControl_level Instance ;
	public	bool	skipAutoSetup;
	/// <summary>
	/// partFactor is slots per pixel, the reciprocal of partWidth.
	/// </summary>
	public	float	partWidth; public	int		currentValue; private	float	partFactor = 1f;
	private int[] fingerStartArea = new int[5] { 0, 0, 0 ,0, 0 };
	public	int		maxValue;

	public	Rect	mouseRect;
	public	Rect	leftEdgeRectForClickSwitch;
	public	Rect	rightEdgeRectForClickSwitch;
	
	private bool	touched;
	
	public	bool	controlEnabled	= true;
	public	bool	debug;
	public	bool	allowInput	= true;
	public	bool	clickEdgeToSwitch	= true;
	public	int		startValue = 1;
	
	public	int		mouseStartArea;
	
	public	float	smoothValue;
	private float	smoothDragOffset = 0.2f;

	private	float	smoothStartPos;
	private float	lastSmoothValue;
	
	public Matrix4x4 matrix = Matrix4x4.identity;
	
	/// <summary>
	/// prevSmoothValue holds the last five smoothValue samples, newest first, for estimating
	/// release speed.
	/// </summary>
	private float xVelocity;	private float[] prevSmoothValue = new float[5];
	
	public float maxSpeed = 20.0f;
	private float	realtimeStamp;

	private	Vector2	mStartPos;
	Vector3 pos;
	Vector2 tPos;
	void Awake()
	{
		Instance = this;
	}
	
	void OnEnable() 
	{
		Instance = this;
		// Enabling sets currentValue one below the unlocked-level pref; Setup later moves this
		// value into smoothValue.
		currentValue = PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo) - 1;
	}
	
	void OnDisable ()
	{
		Instance = null;	
	}
	
	IEnumerator Start()
	{
		if(clickEdgeToSwitch && !allowInput)
			Debug.LogWarning("You have enabled clickEdgeToSwitch, but it will not work because allowInput is disabled!", this);
		
		// The wait lets other components assign their values in their own Start before the
		// automatic Setup.
		yield return new WaitForSeconds(0.2f);
		
		if(!skipAutoSetup)
			Setup();
	}
	
	public void Setup()
	{
		partFactor = 1f/partWidth;
		// smoothValue takes the old currentValue and currentValue becomes startValue, so after
		// Setup the view eases from one to the other.
		smoothValue = currentValue;
		currentValue = startValue;

		if(mouseRect != new Rect(0f, 0f, 0f, 0f))
		{
			SetMouseRect(mouseRect);
		}
		// When no edge rects were set, they become the left and right halves of mouseRect.
		if(leftEdgeRectForClickSwitch == new Rect(0f, 0f, 0f, 0f))
			CalculateEdgeRectsFromMouseRect();
		// A zero matrix would have no usable inverse in Update, so it is replaced by identity.
		if(matrix == Matrix4x4.zero)
			matrix = Matrix4x4.identity.inverse;
	}
	
	public void SetMouseRect(Rect myRect)
	{
		mouseRect = myRect;
	}
	
	public void CalculateEdgeRectsFromMouseRect()
	{
		CalculateEdgeRectsFromMouseRect(this.mouseRect);	
	}
	
	public void CalculateEdgeRectsFromMouseRect(Rect myRect)
	{
		leftEdgeRectForClickSwitch.x = myRect.x;
		leftEdgeRectForClickSwitch.y = myRect.y;
		leftEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		leftEdgeRectForClickSwitch.height = myRect.height;
		
		rightEdgeRectForClickSwitch.x = myRect.x + myRect.width * 0.5f;
		rightEdgeRectForClickSwitch.y = myRect.y;
		rightEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		rightEdgeRectForClickSwitch.height = myRect.height;
	}
	
	public void SetEdgeRects(Rect leftRect, Rect rightRect)
	{
		leftEdgeRectForClickSwitch = leftRect;
		rightEdgeRectForClickSwitch = rightRect;
	}
	
	private float GetAvgValue(float[] arr)
	{
		float tot = 0;
		for(int i = 0; i < arr.Length; i++)
			tot += arr[i];
		return tot / arr.Length;
	}
	
	private void FillArrayWithValue(float[] arr, float val)
	{
		for(int i = 0; i < arr.Length; i++)
			arr[i] = val;
	}
	
	void Update()
	{
		if(!controlEnabled)
			return;
		
		touched = false;
		
		if(allowInput)
		{
			if(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
			{
				// Mouse y is flipped to a top-left origin to match the GUI coordinates of
				// mouseRect.
				pos = new Vector3(Input.mousePosition[0], Screen.height - Input.mousePosition[1], 0);
				// The inverse of matrix maps the point into the same space in which OnGUI draws
				// mouseRect.
				tPos = matrix.inverse.MultiplyPoint3x4(pos);
				
				// A drag is tracked only if the press began inside mouseRect; mouseStartArea keeps
				// it tracked until release.
				if(Input.GetMouseButtonDown(0) && mouseRect.Contains(tPos))
					mouseStartArea = 1;
				
				if(mouseStartArea == 1)
				{
					touched = true;
					
					if(Input.GetMouseButtonDown(0))
					{
						mStartPos = tPos;
						// The offset keeps smoothValue unchanged at the press, after which it
						// falls by one slot per partWidth pixels moved right; with partWidth 250,
						// a 500-pixel drag right lowers it by 2.
						smoothStartPos = smoothValue + tPos.x * partFactor;
						
						// Filling the history with the press value stops samples from an earlier
						// drag from affecting this release.
						FillArrayWithValue(prevSmoothValue, smoothValue);
					}
					
					smoothValue = smoothStartPos - tPos.x * partFactor;
					// Overdrag is limited to 0.12 of a slot past either end.
					if(smoothValue < 0f - 0.12f)
					{
						smoothValue = 0f - 0.12f;
					}
					else if(smoothValue > maxValue + 0.12f)
					{
						smoothValue = maxValue + 0.12f;
					} 
					
					if(Input.GetMouseButtonUp(0))
					{
						// Less than 5 pixels of movement counts as a tap.
						if((tPos - mStartPos).sqrMagnitude < 25) 
						{
							if(clickEdgeToSwitch)
							{
								
								if(leftEdgeRectForClickSwitch.Contains(tPos))
								{
									currentValue--;
									if(currentValue < 0) { currentValue = 0; }
								}
								else if(rightEdgeRectForClickSwitch.Contains(tPos))
								{
									currentValue++;
									if(currentValue > maxValue) { currentValue = maxValue; }
								}
							}
						}
						else
						{
							// The target projects smoothValue by its change against the
							// five-sample average and switches slot only when that projection is
							// more than 0.2 from currentValue. Example: currentValue 2,
							// smoothValue 2.5 and an average of 2.3 give 2.7, which rounds to slot
							// 3.
							if((currentValue - (smoothValue + (smoothValue- GetAvgValue(prevSmoothValue)))) > smoothDragOffset || (currentValue - (smoothValue + (smoothValue- GetAvgValue(prevSmoothValue)))) < -smoothDragOffset)
							{
								currentValue = (int)Mathf.Round(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)));
								xVelocity = (smoothValue - GetAvgValue(prevSmoothValue));
								
								if(currentValue > maxValue) currentValue = maxValue;
								else if(currentValue < 0) currentValue = 0;    
							}
							// The same difference becomes the starting velocity for the SmoothDamp
							// after release.
							xVelocity = (smoothValue - GetAvgValue(prevSmoothValue));
						}
						
						mouseStartArea = 0;
					}
					
					// Shifts the history along from the end, so the average spans the recent values.
					for(int i = prevSmoothValue.Length - 1; i > 0; i--)
						prevSmoothValue[i] = prevSmoothValue[i-1];
					prevSmoothValue[0] = smoothValue;
				}

			}
		}
		
		if(!touched)
			smoothValue = Mathf.SmoothDamp (smoothValue ,currentValue ,ref xVelocity, 0.3f, maxSpeed, Time.realtimeSinceStartup - realtimeStamp);
		
		realtimeStamp = Time.realtimeSinceStartup;
		// The published value changes as soon as a release picks a slot, before the animation
		// finishes.
		StaticVaraiables.CurrentLevelNo = currentValue;
	}
	
	void OnGUI()
	{
		if(debug)
		{
			if(Input.touchCount > 0)
				GUI.Label(new Rect(Input.GetTouch(0).position.x + 15f, Screen.height - Input.GetTouch(0).position.y - 60f, 200, 100), "pos : " + pos + "\ntPos: " + tPos);
			
			// In debug mode the input rect is drawn through the same matrix that input points are
			// mapped with.
			GUI.matrix = this.matrix;
			GUI.Box(mouseRect, GUIContent.none);
		}
	}
}
