// Stand-in for the iTween animation library: tweens of position, scale and values that run over
// "time" seconds after "delay", along a "path" when one is given. Easing is linear.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBounce, easeInBack, easeOutQuart, easeOutSine, easeInOutSine }

	enum Kind { Position, Scale, Value }

	Kind kind;
	Hashtable args;
	Vector3[] points;
	double startTime;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Position, args); }

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	// Puts the object at the given position at once and moves it back to where it was.
	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Vector3 back = target.transform.position;
		target.transform.position = position;
		MoveTo(target, back, time);
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.args = null;
			Destroy(tween);
		}
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.startTime = Time.time;
	}

	float Number(string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
	}

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Scale) return transform.localScale;
			return Local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	/// <summary>
	/// Only delay, time, path, islocal, from, to, onupdate and onupdatetarget steer this stub,
	/// besides the target scale or position; the real iTween also sends onstart and oncomplete
	/// messages, which this stub never does.
	/// </summary>
	void Update()
	{
		if (args == null) return;
		float elapsed = (float)(Time.time - startTime) - Number("delay");
		if (elapsed < 0) return;
		if (!begun)
		{
			begun = true;
			if (kind == Kind.Value) points = new[] { AsVector(args["from"]), AsVector(args["to"]) };
			else if (args.ContainsKey("path")) points = new[] { Current }.Concat((Vector3[])args["path"]).ToArray();
			else points = new[] { Current, (Vector3)args[kind == Kind.Scale ? "scale" : "position"] };
		}
		// A missing time ends the tween on its first frame here, whereas the real iTween defaults
		// the time to one second.
		float duration = Number("time");
		float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
		Vector3 value = Along(t);
		if (kind == Kind.Value)
		{
			object handed = args["from"] is Vector3 ? (object)value : value.x;
			GameObject receiver = (GameObject)args["onupdatetarget"];
			foreach (Component c in receiver.GetComponents<Component>())
			{
				Engine.SendMessage(c, (string)args["onupdate"], handed);
			}
		}
		else
		{
			Current = value;
		}
		if (t >= 1f)
		{
			args = null;
			Destroy(this);
		}
	}

	static Vector3 AsVector(object value)
	{
		return value is Vector3 v ? v : new Vector3(Convert.ToSingle(value), 0, 0);
	}

	// Piecewise linear along the points, each stretch taking an equal share of the time.
	Vector3 Along(float t)
	{
		int stretches = points.Length - 1;
		int i = Math.Min((int)(t * stretches), stretches - 1);
		return Vector3.Lerp(points[i], points[i + 1], t * stretches - i);
	}
}
