/*
 * Walks this object toward the level screen's StopPos at 1.2 units per second while facing it,
 * with PS_State set to 1 while moving and to 2 once the distance is exactly zero.
 */
using UnityEngine;

public class LS_Anims : MonoBehaviour
{
	float Dist;
	public Animator PS_Animcontroller;

	// Use this for initialization
	void Start ()
	{

	}
	
	void OnEnable ()
	{
		PS_Animcontroller = GetComponent<Animator>();
	}
	void Update ()
	{
		Dist = Vector3.Distance (gameObject.transform.position , LevelSelection_Handler.Instance.StopPos.transform.position);

			if(Dist != 0)
			{
				PS_Animcontroller.SetInteger("PS_State", 1);
			}
			else
			{
				PS_Animcontroller.SetInteger("PS_State", 2);
			}

		gameObject.transform.LookAt (LevelSelection_Handler.Instance.StopPos.transform);
		gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position , LevelSelection_Handler.Instance.StopPos.transform.position , Time.deltaTime * 1.2f);
	}
}
