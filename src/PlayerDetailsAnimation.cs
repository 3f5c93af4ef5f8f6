/*
 * Stores itself as Instance; GlitchingEffect fires the Animator's Glitch trigger.
 */
using UnityEngine;

public class PlayerDetailsAnimation : MonoBehaviour
{
	public static PlayerDetailsAnimation Instance;

	void Awake()
	{
		Instance = this;
	}

	public void GlitchingEffect()
	{
		GetComponent<Animator>().SetTrigger("Glitch");
	}
}
