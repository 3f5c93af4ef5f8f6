using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{

	Image _img;

	void Start ()
	{
		_img = GetComponent<Image>();
	}
	
	public void OnPointerDown (PointerEventData eventData) 
	{
		// A button that takes no input keeps its scale.
		if (!GetComponent<Image> ().raycastTarget || !GetComponent<Button> ().IsInteractable ())
						return;

		this.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);

		// We are doing this cause we do not want to have two tweens at the same time.
		if(GetComponent<iTween> ())
		{
			iTween [] _tweens = GetComponents<iTween> ();
			// Destroys the tweens in reverse order; Destroy is deferred until the end of the
			// frame.
			for (int i = _tweens.Length-1; i >= 0; i--)
			{
				Destroy(_tweens[i]);	
			}
		}
		
	}
	
	
	public void OnPointerUp (PointerEventData eventData) 
	{
		if(GetComponent<iTween> ())
		{
			iTween [] _tweens = GetComponents<iTween> ();
			for (int i = _tweens.Length-1; i >= 0; i--)
			{
				Destroy(_tweens[i]);	
			}
		}

		// Restores full size after a 0.05 s delay, over 0.05 s.
		iTween.ScaleTo(this.gameObject, iTween.Hash(
			"scale", Vector3.one, 
			"time", 0.05f, 
			"delay", 0.05f,
			"easetype", iTween.EaseType.linear)); 
	}
	
	void OnDisable()
	{
		if(this.gameObject.GetComponent<iTween>())
			Destroy(this.gameObject.GetComponent<iTween>());
		// Resets the scale so a button disabled while pressed does not stay shrunk.
		this.gameObject.transform.localScale = Vector3.one;
	}
	
}
