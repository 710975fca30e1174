// Stand-in for iTween, the tweening plug-in: a small working replacement. Each tween runs over
// frames (scaled time) as a component on the moved object, and a new tween of the same kind
// replaces the running one. Hash keys: "x", "y", "z" move that axis only, "time" in seconds.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Shake, Rotate }

	Kind kind;
	Vector3 from, to, amount;
	Quaternion startRotation;
	float duration, elapsed;
	bool finished;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, Kind.Move, time).to = position;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, Seconds(args)).to = Axes(args, target.transform.position);
	}

	// Starts at the given values and returns to where the object stands.
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 home = target.transform.position;
		target.transform.position = Axes(args, home);
		Launch(target, Kind.Move, Seconds(args)).to = home;
	}

	// Shakes the scale by up to the given amounts, dying away, and settles back.
	public static void ShakeScale(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, Kind.Shake, Seconds(args));
		tween.to = target.transform.localScale;
		tween.amount = Axes(args, Vector3.zero);
	}

	// The amounts are whole turns about each axis.
	public static void RotateBy(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Kind.Rotate, time).amount = amount * 360f;
	}

	static iTween Launch(GameObject target, Kind kind, float time)
	{
		foreach (iTween running in target.components.OfType<iTween>().ToList())
		{
			if (running.kind == kind && !running.finished) { running.finished = true; Destroy(running); }
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.duration = time;
		tween.from = target.transform.position;
		tween.startRotation = target.transform.localRotation;
		return tween;
	}

	static float Seconds(Hashtable args) { return args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f; }

	static Vector3 Axes(Hashtable args, Vector3 basis)
	{
		return new Vector3(
			args.Contains("x") ? Convert.ToSingle(args["x"]) : basis.x,
			args.Contains("y") ? Convert.ToSingle(args["y"]) : basis.y,
			args.Contains("z") ? Convert.ToSingle(args["z"]) : basis.z);
	}

	void Update()
	{
		if (finished) return;
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		if (kind == Kind.Move) transform.position = Vector3.Lerp(from, to, t);
		else if (kind == Kind.Rotate) transform.localRotation = startRotation * Quaternion.Euler(amount * t);
		else transform.localScale = to + amount * ((1f - t) * (float)Math.Sin(elapsed * 60.0));
		if (t >= 1f)
		{
			finished = true;
			Destroy(this);
		}
	}
}
