/*
 * Sways the object with iTween in an endless cycle. Each cycle picks the x or y axis at random,
 * turns toward that axis's minimum over 3 seconds, and two seconds later turns toward its maximum
 * over 4 seconds. Four seconds after that the cycle repeats, and Rand carries the chosen axis from
 * the first step to the second.
 */
using UnityEngine;

public class LightBeam : MonoBehaviour
{
	public float Y_val_min;
	public float Y_val_max;
	public float X_val_min;
	public float X_val_max;

	int Rand;
	// Use this for initialization
	void Start ()
	{
		Beam_Anim1 ();
	}
	void Beam_Anim1()
	{
		Rand = Random.Range(0, 2);
		if (Rand == 0)
		{
			iTween.RotateTo(gameObject, iTween.Hash("x", X_val_min,"time", 3f, "easetype", iTween.EaseType.easeOutQuad)); 
		}
		else
		{
			iTween.RotateTo(gameObject, iTween.Hash("y", Y_val_min,"time", 3f, "easetype", iTween.EaseType.easeOutQuad)); 
		}
		Invoke ("Beam_Anim2" ,2f);
	}
	void Beam_Anim2()
	{
		if (Rand == 0)
		{
			iTween.RotateTo(gameObject, iTween.Hash("x", X_val_max,"time", 4f, "easetype", iTween.EaseType.easeOutQuad)); 
		}
		else
		{
			iTween.RotateTo(gameObject, iTween.Hash("y", Y_val_max,"time", 4f, "easetype", iTween.EaseType.easeOutQuad)); 
		}
		Invoke ("Beam_Anim1" ,4f);
	}
}
