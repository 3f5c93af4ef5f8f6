/*
 * Runs a knockout countdown that steps through KO_CountdownImg every KO_Delay seconds after a
 * one-second start. At the sixth tick it hides the KO UI and calls Player_Getup if the slider is
 * full. At the tenth tick it resets the count and stops, deactivating itself only when the slider
 * is full.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class KO_Handler : MonoBehaviour
{
	public static KO_Handler Instance;
	public List <Sprite> KO_CountdownImg = new List<Sprite>();
	public float KO_Delay;
	public int count;
	void Awake()
	{
		Instance =this;
	}
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		count = 0;
		this.GetComponent<Image>().sprite = KO_CountdownImg [count];
		InvokeRepeating ("KO_Timer",1f,KO_Delay);
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void KO_Timer()
	{
		// The sprite shown is at index count before the increment, so ten ticks use indices 0 to
		// 9.
		this.GetComponent<Image>().sprite= KO_CountdownImg[count];
		count++;
		if(count ==6)
		{
			if( UI_Handler.Instance.KO_Slider.value == 1)
			{
				BoxerControls.Instance.Player_Getup();
			}
			UI_Handler.Instance.KO_UI.SetActive(false);
		}
		if(count ==10)
		{
			if( UI_Handler.Instance.KO_Slider.value == 1)
			{
				gameObject.SetActive(false);
				count =0;
				CancelInvoke();
			}
			else
			{
				count =0;
				CancelInvoke();
			}
		}
	}
}
