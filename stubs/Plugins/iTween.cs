// Stand-in for the iTween plugin: a tween is an iTween component on its target that advances each
// frame on scaled time and sends its onupdate/oncomplete messages to the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInSine
	}

	private enum Kind
	{
		Move,
		Value
	}

	private Kind kind;
	private float duration;
	private float elapsed;
	private EaseType easeType = EaseType.linear;
	private string onUpdate;
	private string onComplete;
	private bool finished;

	// Move: the points to pass through, starting where the object was; only the axes named
	// (x, y) are set unless a position or path was given.
	private bool isLocal;
	private Vector3[] points;
	private bool setX, setY, setZ;

	// Value
	private float from, to;

	/// <summary>
	/// Moves the target to "position" (Vector3), to "x"/"y" (only those axes), or along "path"
	/// (Vector3[]) from where it is, over "time" seconds; "islocal" moves its local position.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, Kind.Move, args);
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 start = tween.isLocal ? target.transform.localPosition : target.transform.position;

		if (args.ContainsKey("path"))
		{
			Vector3[] path = (Vector3[])args["path"];
			tween.points = new Vector3[path.Length + 1];
			tween.points[0] = start;
			Array.Copy(path, 0, tween.points, 1, path.Length);
			tween.setX = tween.setY = tween.setZ = true;
		}
		else
		{
			Vector3 end = start;
			if (args.ContainsKey("position"))
			{
				end = (Vector3)args["position"];
				tween.setX = tween.setY = tween.setZ = true;
			}
			if (args.ContainsKey("x"))
			{
				end.x = Convert.ToSingle(args["x"]);
				tween.setX = true;
			}
			if (args.ContainsKey("y"))
			{
				end.y = Convert.ToSingle(args["y"]);
				tween.setY = true;
			}
			tween.points = new Vector3[] { start, end };
		}
	}

	/// <summary>
	/// Runs a number from "from" to "to" over "time" seconds, sending it to the "onupdate" method
	/// each frame.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, Kind.Value, args);
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
	}

	/// <summary>
	/// Ends every tween on the target, with no oncomplete.
	/// </summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Dispose();
	}

	private static iTween Launch(GameObject target, Kind kind, Hashtable args)
	{
		// A new tween of a kind replaces one of the same kind still running on the target.
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind == kind)
				running.Dispose();
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		if (args.ContainsKey("easetype"))
			tween.easeType = (EaseType)args["easetype"];
		tween.onUpdate = args["onupdate"] as string;
		tween.onComplete = args["oncomplete"] as string;
		return tween;
	}

	private void Dispose()
	{
		finished = true;
		Destroy(this);
	}

	void Update()
	{
		if (finished)
			return;

		elapsed += Time.deltaTime;
		float t = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
		float eased = Ease(t);

		if (kind == Kind.Move)
		{
			Apply(PointAlong(eased));
		}
		else if (onUpdate != null)
		{
			gameObject.SendMessage(onUpdate, from + (to - from) * eased);
		}

		if (t >= 1f)
		{
			finished = true;
			if (onComplete != null)
				gameObject.SendMessage(onComplete);
			Destroy(this);
		}
	}

	private float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.easeInSine:
				return 1f - (float)Math.Cos(t * Math.PI / 2);
			default:
				return t;
		}
	}

	/// <summary>
	/// The point a fraction f of the way along the points, by length.
	/// </summary>
	private Vector3 PointAlong(float f)
	{
		float total = 0;
		for (int i = 1; i < points.Length; i++)
			total += Vector3.Distance(points[i - 1], points[i]);
		if (total <= 0 || f >= 1f)
			return points[points.Length - 1];

		float remaining = f * total;
		for (int i = 1; i < points.Length; i++)
		{
			float length = Vector3.Distance(points[i - 1], points[i]);
			if (remaining <= length && length > 0)
			{
				Vector3 a = points[i - 1], b = points[i];
				float s = remaining / length;
				return new Vector3(a.x + (b.x - a.x) * s, a.y + (b.y - a.y) * s, a.z + (b.z - a.z) * s);
			}
			remaining -= length;
		}
		return points[points.Length - 1];
	}

	private void Apply(Vector3 p)
	{
		Vector3 current = isLocal ? transform.localPosition : transform.position;
		if (setX) current.x = p.x;
		if (setY) current.y = p.y;
		if (setZ) current.z = p.z;
		if (isLocal)
			transform.localPosition = current;
		else
			transform.position = current;
	}
}
