using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoinsTests
{
	[Fact]
	public void LabelFollowsTheBalance()
	{
		SceneManager.LoadScene("Test");
		Engine.Frame(0f);
		PlayerPrefs.DeleteAll();
		Text label = new GameObject("Coins").AddComponent<Text>();
		label.gameObject.AddComponent<CoinsStatus>();
		StoreManager.AddCoins(40);
		Engine.Frame(0.1f);
		Assert.Equal("40", label.text);
		StoreManager.AddCoins(10);
		Assert.Equal("50", label.text);
	}
}
