using UnityEngine;

public class Lookat : MonoBehaviour
{
	public GameObject Lookatpos;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs every frame, so it keeps tracking a moving target.
		transform.LookAt (Lookatpos.transform);
	}
}
