// Stand-in for iTween, the tweening library (outside code): a small working replacement with only
// the calls the game makes. MoveTo, ScaleTo and FadeTo move a value of the object from where it is
// when the tween begins to the target, over "time" seconds after "delay" seconds of scaled time,
// in the frame loop. Every ease type runs on a linear curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutExpo, easeOutBounce }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, "fade", args); }

	static void Add(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
	}

	float Arg(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	Vector3 Value
	{
		get
		{
			if (kind == "move") return transform.position;
			if (kind == "scale") return transform.localScale;
			return new Vector3(guiTexture.color.a, 0, 0);
		}
		set
		{
			if (kind == "move") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else { Color c = guiTexture.color; c.a = value.x; guiTexture.color = c; }
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0), time = Arg("time", 1);
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Value;
			to = kind == "fade" ? new Vector3(Arg("alpha", from.x), 0, 0) : new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
		}
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		Value = Vector3.Lerp(from, to, t);
		if (t >= 1) Destroy(this);
	}
}
