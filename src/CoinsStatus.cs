/*
 * Shows StoreManager's coin balance in a Text and keeps it current through coinsUpdatedEvent while
 * the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsStatus : MonoBehaviour 
{
	public static CoinsStatus mee;

	public Text txt;
	void OnEnable()
	{
		mee = this;
		StoreManager.coinsUpdatedEvent += updateCoins;
		if(txt == null)
		{
			txt = GetComponent<Text>();
		}
		txt.text = StoreManager.GetCoins().ToString();
	}
	public void updateCoins()
	{
		if(txt != null)
		{
			txt.text = StoreManager.GetCoins().ToString(); 
		}
	}
	void OnDisable()
	{
		// Pairs with the subscription in OnEnable so that enabling the object again does not stack
		// handlers.
		StoreManager.coinsUpdatedEvent -= updateCoins;
	}
}
