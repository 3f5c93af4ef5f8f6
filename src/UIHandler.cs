using UnityEngine;

public class UIHandler : MonoBehaviour
{
	public static UIHandler _instance;
	public GameObject[] UIObjects;

	void Awake()
	{
		_instance = this;
	}

	// Shows the panel at index and hides the others.
	public void RequesttoEnableUIObject(int index)
	{
		for (int i = 0; i < UIObjects.Length; i++)
		{
			UIObjects[i].SetActive(i == index);
		}
	}
}
