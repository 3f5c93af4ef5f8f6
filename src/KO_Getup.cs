/*
 * Flashes one of the first two Img objects at a random point inside this rect every DisplayDelay
 * seconds and hides it one second later.
 */
using UnityEngine;

public class KO_Getup : MonoBehaviour
{
	public static KO_Getup Instance;
	Bounds Bnd;
	Vector3 Randompos;
	public GameObject[] Img;
	public float DisplayDelay;
	int index;
	
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start()
	{
		// The collider is sized to the rect so that its world bounds give the area the random
		// positions are drawn from.
		GetComponent<BoxCollider2D> ().size = new Vector2(GetComponent<RectTransform>().sizeDelta.x,GetComponent<RectTransform>().sizeDelta.y);
		Bnd = GetComponent<BoxCollider2D>().bounds ;
		InvokeRepeating("RandomPosGen", 0.1f , DisplayDelay);
	}
	void RandomPosGen()
	{
		Randompos = new Vector3(Random.Range(Bnd.min.x,Bnd.max.x) ,Random.Range(Bnd.min.y,Bnd.max.y),0);
		index = Random.Range(0,2);
		Img[index].transform.position =Randompos;
		Img[index].SetActive(true);
		Invoke ("FlashOFF" ,1f);
		
	}
	void FlashOFF()
	{
		Img[index].SetActive(false);
	}
}
