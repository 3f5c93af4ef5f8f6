// A small working replacement for the iTween tweening plug-in, which no package registry serves: only
// Hash, ScaleTo and RotateTo with the arguments that the scripts pass ("scale", "x", "y", "z", "time",
// "delay", "easetype"), written from how the scripts call it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad }

	Hashtable args;
	bool scales, running;
	float elapsed;
	Vector3 from, to;

	// Pairs of name and value.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length - 1; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, false);

	static void Launch(GameObject target, Hashtable args, bool scales)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scales = scales;
	}

	float Number(string key, float otherwise) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f);
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			from = scales ? transform.localScale : transform.eulerAngles;
			to = scales ? (Vector3)args["scale"] : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float time = Number("time", 1f);
		float t = time > 0f ? Mathf.Clamp((elapsed - delay) / time, 0f, 1f) : 1f;
		float eased = Equals(args["easetype"], EaseType.easeOutQuad) ? t * (2f - t) : t;
		Vector3 value = from + (to - from) * eased;
		if (scales) transform.localScale = value;
		else transform.eulerAngles = value;
		if (t >= 1f) Destroy(this);
	}
}
