/*
 * Stores the balance in the "Coins" PlayerPrefs key; AddCoins saves the sum, then raises
 * coinsUpdatedEvent when subscribed.
 */
using UnityEngine;

public class StoreManager
{
	// Raised each time the balance changes.
	public static event System.Action coinsUpdatedEvent;

	public static int GetCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}

	public static void AddCoins(int amount)
	{
		PlayerPrefs.SetInt("Coins", GetCoins() + amount);
		if (coinsUpdatedEvent != null)
		{
			coinsUpdatedEvent();
		}
	}
}
