// Stand-in for iTween and its iTweenPath component: a small working replacement, written from the game's calls,
// that really moves, rotates, scales and shakes objects over the frames (keys of the argument hash, ease and loop
// types, delays, oncomplete messages, time-scale-independent updates). Not iTween's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens live in one static task list that Step advances on each call, not in per-object
/// components as in iTween. A new tween replaces any tween of the same family on its target, and
/// MoveTo and MoveBy count as one family.
/// </summary>
public class iTween
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeOutExpo, easeOutElastic, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	class Task
	{
		public GameObject target;
		public string kind;
		public Hashtable args;
		public float time = 1, delay, elapsed;
		public bool local, ignoreTimeScale, started, reverse;
		public EaseType ease = EaseType.easeOutExpo;
		public LoopType loop;
		public Vector3 from, to, amount;
		public Vector3[] nodes;
	}
	static readonly List<Task> tasks = new List<Task>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { MoveBy(target, Hash("amount", amount, "time", time)); }
	public static void MoveBy(GameObject target, Hashtable args) { Add(target, "moveby", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Add(target, "rotateby", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Add(target, "punchscale", args); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Add(target, "shake", args); }
	public static void Stop(GameObject target) { tasks.RemoveAll(t => t.target == (object)target); }
	internal static void StopAll() { tasks.Clear(); }

	static float ToFloat(object o) { return Convert.ToSingle(o); }
	static void Add(GameObject target, string kind, Hashtable args)
	{
		if (target == null) return;
		string family = kind.StartsWith("move") ? "move" : kind;
		tasks.RemoveAll(t => t.target == (object)target && (t.kind.StartsWith("move") ? "move" : t.kind) == family);
		Task task = new Task { target = target, kind = kind, args = args };
		if (args.ContainsKey("time")) task.time = ToFloat(args["time"]);
		if (args.ContainsKey("delay")) task.delay = ToFloat(args["delay"]);
		if (args.ContainsKey("islocal")) task.local = (bool)args["islocal"];
		if (args.ContainsKey("ignoretimescale")) task.ignoreTimeScale = (bool)args["ignoretimescale"];
		if (args.ContainsKey("easetype")) task.ease = args["easetype"] is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)args["easetype"]) : (EaseType)args["easetype"];
		if (args.ContainsKey("looptype")) task.loop = args["looptype"] is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)args["looptype"]) : (LoopType)args["looptype"];
		if (kind == "shake" || kind == "punchscale") task.ease = EaseType.linear;
		tasks.Add(task);
	}

	static Vector3 Pos(Task t) { return t.local ? t.target.transform.localPosition : t.target.transform.position; }
	static void SetPos(Task t, Vector3 v) { if (t.local) t.target.transform.localPosition = v; else t.target.transform.position = v; }
	static Vector3 Amount(Task t, Vector3 start, float multiply)
	{
		Hashtable a = t.args;
		if (a.ContainsKey("amount")) return (Vector3)a["amount"] * multiply;
		return new Vector3(a.ContainsKey("x") ? ToFloat(a["x"]) * multiply : start.x, a.ContainsKey("y") ? ToFloat(a["y"]) * multiply : start.y, a.ContainsKey("z") ? ToFloat(a["z"]) * multiply : start.z);
	}

	static void Begin(Task t)
	{
		Hashtable a = t.args;
		Transform tr = t.target.transform;
		switch (t.kind)
		{
			case "move":
				t.from = Pos(t);
				if (a.ContainsKey("path"))
				{
					List<Vector3> nodes = new List<Vector3>();
					if (!a.ContainsKey("movetopath") || (bool)a["movetopath"]) nodes.Add(t.from);
					nodes.AddRange((Vector3[])a["path"]);
					t.nodes = nodes.ToArray();
					t.from = t.nodes[0];
					t.to = t.nodes[t.nodes.Length - 1];
				}
				else if (a.ContainsKey("position")) t.to = a["position"] is Transform ? ((Transform)a["position"]).position : (Vector3)a["position"];
				else t.to = new Vector3(a.ContainsKey("x") ? ToFloat(a["x"]) : t.from.x, a.ContainsKey("y") ? ToFloat(a["y"]) : t.from.y, a.ContainsKey("z") ? ToFloat(a["z"]) : t.from.z);
				break;
			case "moveby":
				t.from = tr.position;
				Vector3 by = a.ContainsKey("amount") ? (Vector3)a["amount"] : new Vector3(a.ContainsKey("x") ? ToFloat(a["x"]) : 0, a.ContainsKey("y") ? ToFloat(a["y"]) : 0, a.ContainsKey("z") ? ToFloat(a["z"]) : 0);
				bool world = a.ContainsKey("space") && (Space)a["space"] == Space.World;
				t.to = t.from + (world ? by : tr.rotation * by);
				break;
			case "rotateby":
				t.from = tr.localEulerAngles;
				t.to = t.from + (a.ContainsKey("amount") ? (Vector3)a["amount"] : new Vector3(a.ContainsKey("x") ? ToFloat(a["x"]) : 0, a.ContainsKey("y") ? ToFloat(a["y"]) : 0, a.ContainsKey("z") ? ToFloat(a["z"]) : 0)) * 360;
				break;
			case "scale":
				t.from = tr.localScale;
				t.to = a.ContainsKey("scale") ? (Vector3)a["scale"] : Amount(t, t.from, 1);
				break;
			case "punchscale":
				t.from = tr.localScale;
				t.amount = Amount(t, Vector3.zero, 1);
				break;
			case "shake":
				t.from = Pos(t);
				t.amount = Amount(t, Vector3.zero, 1);
				break;
		}
	}

	static void Apply(Task t, float p)
	{
		Transform tr = t.target.transform;
		float e = Ease.Evaluate(t.ease.ToString(), p);
		switch (t.kind)
		{
			case "move":
				if (t.nodes != null) SetPos(t, Ease.AlongPath(t.nodes, e));
				else SetPos(t, Vector3.Lerp(t.from, t.to, e));
				break;
			case "moveby": tr.position = Vector3.Lerp(t.from, t.to, e); break;
			case "rotateby": tr.localEulerAngles = Vector3.Lerp(t.from, t.to, e); break;
			case "scale": tr.localScale = Vector3.Lerp(t.from, t.to, e); break;
			case "punchscale":
				float wave = p >= 1 ? 0 : (float)(Math.Sin(p * Math.PI * 6) * (1 - p));
				tr.localScale = t.from + t.amount * wave;
				break;
			case "shake":
				if (p >= 1) { SetPos(t, t.from); break; }
				float k = 1 - p;
				SetPos(t, t.from + new Vector3(t.amount.x * UnityEngine.Random.Range(-1f, 1f) * k, t.amount.y * UnityEngine.Random.Range(-1f, 1f) * k, t.amount.z * UnityEngine.Random.Range(-1f, 1f) * k));
				break;
		}
	}

	internal static void Step()
	{
		foreach (Task t in tasks.ToArray())
		{
			if (t.target == null) { tasks.Remove(t); continue; }
			if (!t.target.activeInHierarchy || !tasks.Contains(t)) continue;
			t.elapsed += t.ignoreTimeScale ? Engine.FrameTime : Time.deltaTime;
			if (t.elapsed < t.delay) continue;
			if (!t.started) { t.started = true; Begin(t); }
			float p = t.time <= 0 ? 1 : (t.elapsed - t.delay) / t.time;
			if (p < 1) { Apply(t, t.reverse ? 1 - p : p); continue; }
			if (t.loop == LoopType.none)
			{
				Apply(t, 1);
				tasks.Remove(t);
				Complete(t);
				continue;
			}
			t.elapsed = t.delay + (t.elapsed - t.delay) % t.time;
			if (t.loop == LoopType.pingPong) t.reverse = !t.reverse;
			Apply(t, t.reverse ? 1 - t.elapsed / t.time : t.elapsed / t.time);
		}
	}

	static void Complete(Task t)
	{
		if (!t.args.ContainsKey("oncomplete")) return;
		GameObject receiver = t.args.ContainsKey("oncompletetarget") ? (GameObject)t.args["oncompletetarget"] : t.target;
		if (receiver == null) return;
		object value = t.args.ContainsKey("oncompleteparams") ? t.args["oncompleteparams"] : null;
		receiver.SendMessage((string)t.args["oncomplete"], value, SendMessageOptions.DontRequireReceiver);
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (GameObject go in Engine.AllObjects())
			foreach (iTweenPath p in go.GetComponentsInChildren<iTweenPath>())
				if (p.pathName == requestedName) return p.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}

// The ease curves both tween stand-ins use (t from 0 to 1).
static class Ease
{
	public static float Evaluate(string name, float t)
	{
		if (t <= 0) return 0;
		if (t >= 1) return 1;
		switch (name.ToLowerInvariant())
		{
			case "easeinquad": return t * t;
			case "easeoutquad": return t * (2 - t);
			case "easeinoutquad": return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
			case "easeincubic": return t * t * t;
			case "easeoutcubic": { float u = t - 1; return u * u * u + 1; }
			case "easeinoutcubic": return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
			case "easeoutexpo": return 1 - (float)Math.Pow(2, -10 * t);
			case "easeoutelastic": return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1);
			case "easeoutbounce":
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			default: return t;
		}
	}

	/// <summary>
	/// Moves along straight segments at an even speed by distance, e.g. nodes (0,0,0), (3,0,0),
	/// (3,4,0) with t = 0.5 give d = 3.5, which is 0.5 into the second segment, so (3,0.5,0);
	/// iTween's own path tweens follow a curve through the nodes.
	/// </summary>
	public static Vector3 AlongPath(Vector3[] nodes, float t)
	{
		if (nodes.Length == 1) return nodes[0];
		float total = 0;
		for (int i = 1; i < nodes.Length; i++) total += Vector3.Distance(nodes[i - 1], nodes[i]);
		float d = t * total;
		for (int i = 1; i < nodes.Length; i++)
		{
			float seg = Vector3.Distance(nodes[i - 1], nodes[i]);
			if (d <= seg || i == nodes.Length - 1) return seg <= 0 ? nodes[i] : Vector3.Lerp(nodes[i - 1], nodes[i], Math.Min(1, d / seg));
			d -= seg;
		}
		return nodes[nodes.Length - 1];
	}
}
