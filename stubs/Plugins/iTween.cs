// Stand-in for the iTween tweening plug-in: MoveTo, MoveFrom and ScaleTo add an iTween component to
// the target that moves or scales it over scaled time, then sends its "oncomplete" message to the
// target and removes itself. Only the calls and Hash keys the scripts use are here.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	public enum LoopType { pingPong }

	string type;
	string tweenName;
	string onComplete;
	bool isLocal, linear, pingPong, orientToPath, hasTarget, started, running, reverse;
	float time = 1f, delay, speed, waited, elapsed;
	Vector3 from, to;

	/// <summary>Pairs of key and value into a Hashtable.</summary>
	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0)
		{
			Debug.LogError("iTween.Hash takes pairs of key and value");
			return null;
		}
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2)
			table.Add(args[i], args[i + 1]);
		return table;
	}

	/// <summary>Moves the object to "position" (local with "islocal").</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, "move");
		if (args["position"] != null)
		{
			tween.hasTarget = true;
			tween.to = (Vector3)args["position"];
		}
	}

	/// <summary>Puts the object at "position" at once and moves it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, "move");
		tween.hasTarget = true;
		tween.to = tween.Current();
		if (args["position"] != null)
			tween.Apply((Vector3)args["position"]);
	}

	/// <summary>Scales the object to "scale".</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, "scale");
		if (args["scale"] != null)
		{
			tween.hasTarget = true;
			tween.to = (Vector3)args["scale"];
		}
	}

	/// <summary>Stops every running tween of that "name".</summary>
	public static void Stop(string name)
	{
		foreach (iTween tween in FindObjectsOfType<iTween>())
			if (tween.tweenName == name)
				tween.Dispose();
	}

	static iTween Launch(GameObject target, Hashtable args, string type)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.tweenName = args["name"] as string;
		tween.onComplete = args["oncomplete"] as string;
		tween.isLocal = args["islocal"] is bool && (bool)args["islocal"];
		tween.orientToPath = args["orienttopath"] is bool && (bool)args["orienttopath"];
		tween.linear = args["easetype"] != null && args["easetype"].ToString() == "linear";
		tween.pingPong = args["looptype"] != null && args["looptype"].ToString() == "pingPong";
		if (args["time"] != null) tween.time = Convert.ToSingle(args["time"]);
		if (args["delay"] != null) tween.delay = Convert.ToSingle(args["delay"]);
		if (args["speed"] != null) tween.speed = Convert.ToSingle(args["speed"]);
		return tween;
	}

	void Update()
	{
		if (!running)
		{
			waited += Time.deltaTime;
			if (waited < delay)
				return;
			if (!started)
				Begin();
			running = true;
		}
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		float p = reverse ? 1f - t : t;
		Vector3 before = transform.position;
		Apply(p >= 1f ? to : p <= 0f ? from : from + (to - from) * Ease(p));
		if (orientToPath && transform.position != before)
			transform.LookAt(transform.position + (transform.position - before));
		if (t < 1f)
			return;
		running = false;
		if (pingPong)
		{
			reverse = !reverse;
			elapsed = 0f;
			waited = 0f;
		}
		else
		{
			Dispose();
		}
		if (onComplete != null)
			gameObject.SendMessage(onComplete, null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Takes the start value, replaces a running tween of the same kind on the object, and
	/// turns a "speed" into a time.</summary>
	void Begin()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.running && other.type == type)
				other.Dispose();
		from = Current();
		if (!hasTarget)
			to = from;
		if (speed > 0f)
			time = Vector3.Distance(from, to) / speed;
	}

	Vector3 Current()
	{
		if (type == "scale")
			return transform.localScale;
		return isLocal ? transform.localPosition : transform.position;
	}

	void Apply(Vector3 value)
	{
		if (type == "scale")
			transform.localScale = value;
		else if (isLocal)
			transform.localPosition = value;
		else
			transform.position = value;
	}

	/// <summary>Linear, or iTween's default easeOutExpo.</summary>
	float Ease(float p)
	{
		return linear ? p : 1f - Mathf.Pow(2f, -10f * p);
	}

	void Dispose()
	{
		running = false;
		enabled = false;
		Destroy(this);
	}
}
