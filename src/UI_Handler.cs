using UnityEngine;
using UnityEngine.UI;

public class UI_Handler : MonoBehaviour
{
	public static UI_Handler Instance;
	// The get-up slider that the player fills.
	public Slider KO_Slider;
	// The KO overlay.
	public GameObject KO_UI;

	void Awake()
	{
		Instance = this;
	}
}
