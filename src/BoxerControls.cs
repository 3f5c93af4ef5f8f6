/*
 * Stores itself as Instance; Player_Getup fires the Animator's Getup trigger.
 */
using UnityEngine;

public class BoxerControls : MonoBehaviour
{
	public static BoxerControls Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Player_Getup()
	{
		GetComponent<Animator>().SetTrigger("Getup");
	}
}
