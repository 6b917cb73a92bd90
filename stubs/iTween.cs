// Stand-in for the iTween tweening library: only the calls that the game makes. A tween is a component on its
// target that moves or scales it in a straight line, on game time, so a time scale of 0 halts it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }

	bool scale, punch, pingPong;
	Vector3 from, to;
	float time, elapsed;
	string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static iTween Add(GameObject target, bool scale, Vector3 from, Vector3 to, float time)
	{
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		return tween;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Add(target, false, target.transform.position, position, time);
	}

	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Add(target, false, position, target.transform.position, time);
		target.transform.position = position;
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		var scale = (Vector3)args["scale"];
		Add(target, true, scale, target.transform.localScale, (float)args["time"]).pingPong = LoopType.pingPong.Equals(args["looptype"]);
		target.transform.localScale = scale;
	}

	// Scales out by x and y and back; then sends oncomplete to the target.
	public static void PunchScale(GameObject target, Hashtable args)
	{
		var scale = target.transform.localScale;
		var tween = Add(target, true, scale, scale + new Vector3((float)args["x"], (float)args["y"]), (float)args["time"]);
		tween.punch = true;
		tween.oncomplete = args["oncomplete"] as string;
	}

	public static void Stop(GameObject target)
	{
		foreach (var c in target.components)
			if (c is iTween tween)
			{
				tween.enabled = false;
				Destroy(tween);
			}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = System.Math.Min(elapsed / time, 1);
		if (punch)
			k = (float)System.Math.Sin(k * System.Math.PI);
		var value = from + (to - from) * k;
		if (scale)
			transform.localScale = value;
		else
			transform.position = value;
		if (elapsed < time)
			return;
		if (pingPong)
		{
			elapsed = 0;
			(from, to) = (to, from);
			return;
		}
		if (punch)
			transform.localScale = from;
		enabled = false;
		Destroy(this);
		if (oncomplete != null)
			gameObject.SendMessage(oncomplete);
	}
}
