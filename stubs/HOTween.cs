// Stand-in for HOTween (Holoville.HOTween): a small working replacement, written from the game's calls, that
// really tweens named fields and properties (float, int, Vector3, Color, rotation; PlugVector3X/Y, absolute and
// relative) over the frames, with sequences, intervals, callbacks, loops, ids, kills, delays, ease types and
// time-scale-independent updates. Not HOTween's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// Only ten ease types exist in this stub. HOTween's EaseType has more, such as EaseInSine.
	/// </summary>
	public enum EaseType { Linear, EaseInQuad, EaseOutQuad, EaseInOutQuad, EaseInCubic, EaseOutCubic, EaseInOutCubic, EaseOutExpo, EaseOutElastic, EaseOutBounce }
	/// <summary>
	/// This stub has no Incremental loop type, which HOTween offers alongside Restart and Yoyo.
	/// </summary>
	public enum LoopType { Restart, Yoyo }
	/// <summary>
	/// This stub has no LateUpdate or FixedUpdate, which HOTween also offers.
	/// </summary>
	public enum UpdateType { Update, TimeScaleIndependentUpdate }
	public enum CallbackType { OnStart, OnComplete }
	public interface IHOTweenComponent { }

	public class TweenParms
	{
		internal readonly List<ABSTweenPlugin> props = new List<ABSTweenPlugin>();
		internal float delay;
		internal EaseType? ease;
		internal int loops = 1;
		internal LoopType loopType;
		internal UpdateType updateType;
		public TweenParms Prop(string p_propName, ABSTweenPlugin p_plugin) { p_plugin.propName = p_propName; props.Add(p_plugin); return this; }
		public TweenParms Prop(string p_propName, object p_endVal) { return Prop(p_propName, p_endVal, false); }
		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			return Prop(p_propName, p_endVal as ABSTweenPlugin ?? new PlugValue(p_endVal, p_isRelative));
		}
		public TweenParms Delay(float p_delay) { delay = p_delay; return this; }
		public TweenParms Ease(EaseType p_easeType) { ease = p_easeType; return this; }
		public TweenParms Loops(int p_loops, LoopType p_loopType) { loops = p_loops; loopType = p_loopType; return this; }
		public TweenParms UpdateType(UpdateType p_updateType) { updateType = p_updateType; return this; }
	}

	public class Tweener : ABSTween
	{
		internal object target;
		internal float duration, delay;
		internal readonly List<ABSTweenPlugin> props = new List<ABSTweenPlugin>();
		bool begun;
		public EaseType easeType { set { foreach (ABSTweenPlugin p in props) p.ease = value; } }

		internal override float Length { get { return loops < 0 ? float.MaxValue : delay + duration * loops; } }
		internal override bool Targets(object t) { return ReferenceEquals(target, t) || target is UnityEngine.Object && t is UnityEngine.Object && (UnityEngine.Object)target == (UnityEngine.Object)t; }
		internal override bool Gone { get { return target is UnityEngine.Object && !(UnityEngine.Object)target; } }

		internal override void Goto(float time)
		{
			if (time < delay) return;
			if (!begun) { begun = true; foreach (ABSTweenPlugin p in props) p.Begin(target); }
			float t = time - delay;
			float p01;
			if (duration <= 0) p01 = 1;
			else if (loops >= 0 && t >= duration * loops) p01 = loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1;
			else
			{
				int cycle = (int)(t / duration);
				p01 = (t - cycle * duration) / duration;
				if (loopType == LoopType.Yoyo && cycle % 2 == 1) p01 = 1 - p01;
			}
			foreach (ABSTweenPlugin p in props) p.Apply(target, p01);
		}
	}

	public class Sequence : ABSTween
	{
		class Item { public float start; public ABSTween tween; public TweenDelegate.TweenCallback callback; public bool fired; }
		readonly List<Item> items = new List<Item>();
		float total;
		public Sequence() { paused = true; HOTween.tweens.Add(this); }

		public float Append(IHOTweenComponent p_twMember)
		{
			ABSTween tw = (ABSTween)p_twMember;
			HOTween.tweens.Remove(tw);
			items.Add(new Item { start = total, tween = tw });
			total = tw.Length == float.MaxValue ? float.MaxValue : total + tw.Length;
			return total;
		}
		public float AppendInterval(float p_duration) { total += p_duration; return total; }
		public float AppendCallback(TweenDelegate.TweenCallback p_callback) { items.Add(new Item { start = total, callback = p_callback }); return total; }

		internal override float Length { get { return loops < 0 ? float.MaxValue : total * loops; } }
		internal override bool Targets(object t) { foreach (Item i in items) if (i.tween != null && i.tween.Targets(t)) return true; return false; }
		internal override bool Gone { get { foreach (Item i in items) if (i.tween != null && i.tween.Gone) return true; return false; } }
		internal override bool Has(string id) { if (base.Has(id)) return true; foreach (Item i in items) if (i.tween != null && i.tween.Has(id)) return true; return false; }

		float lastCycle;
		internal override void Goto(float time)
		{
			float t = time;
			if (total > 0 && total != float.MaxValue)
			{
				int cycle = (int)(time / total);
				if (loops < 0 || cycle < loops)
				{
					if (cycle != lastCycle) { lastCycle = cycle; foreach (Item i in items) i.fired = false; }
					t = time - cycle * total;
				}
			}
			foreach (Item i in items.ToArray())
			{
				if (t < i.start) continue;
				if (i.tween != null)
				{
					i.tween.Goto(Math.Min(t - i.start, i.tween.Length));
					if (t - i.start >= i.tween.Length) i.tween.Completed();
				}
				else if (!i.fired) { i.fired = true; i.callback(); }
				if (killed) return;
			}
		}
	}

	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	public static class HOTween
	{
		public static EaseType defEaseType = EaseType.EaseOutExpo;
		internal static readonly List<ABSTween> tweens = new List<ABSTween>();

		public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal)
		{
			return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal));
		}
		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener t = new Tweener { target = p_target, duration = p_duration, delay = p_parms.delay, loops = p_parms.loops, loopType = p_parms.loopType };
			t.timeScaleIndependent = p_parms.updateType == UpdateType.TimeScaleIndependentUpdate;
			foreach (ABSTweenPlugin p in p_parms.props)
			{
				ABSTweenPlugin copy = p.Copy();
				if (!copy.ease.HasValue) copy.ease = p_parms.ease ?? defEaseType;
				t.props.Add(copy);
			}
			tweens.Add(t);
			return t;
		}

		public static int Kill() { int n = tweens.Count; foreach (ABSTween t in tweens) t.killed = true; tweens.Clear(); return n; }
		public static int Kill(int p_intId) { return Kill(t => t.intId == p_intId); }
		public static int Kill(string p_id) { return Kill(t => t.Has(p_id)); }
		public static int Kill(object p_target) { return Kill(t => t.Targets(p_target)); }
		static int Kill(Predicate<ABSTween> match)
		{
			List<ABSTween> found = tweens.FindAll(match);
			foreach (ABSTween t in found) { t.killed = true; tweens.Remove(t); }
			return found.Count;
		}

		internal static void Step()
		{
			foreach (ABSTween t in tweens.ToArray())
			{
				if (t.killed) continue;
				if (t.Gone) { t.killed = true; tweens.Remove(t); continue; }
				if (t.paused) continue;
				t.elapsed += t.timeScaleIndependent ? Engine.FrameTime : Time.deltaTime;
				try { t.Goto(t.elapsed); }
				catch (Exception e) { Debug.LogError("HOTween: " + e); t.killed = true; }
				if (!t.killed && t.elapsed >= t.Length)
				{
					t.killed = true;
					tweens.Remove(t);
					t.Completed();
				}
			}
		}
	}
}

namespace Holoville.HOTween.Core
{
	public abstract class ABSTween : IHOTweenComponent
	{
		internal bool paused, killed, timeScaleIndependent;
		internal float elapsed;
		internal TweenDelegate.TweenCallback onComplete;
		bool completeFired;
		internal void Completed() { if (completeFired) return; completeFired = true; if (onComplete != null) onComplete(); }
		public string id { get; set; }
		public int intId { get; set; } = -1;
		public int loops { get; set; } = 1;
		public LoopType loopType { get; set; }
		public void Play() { paused = false; }
		/// <summary>
		/// Only OnComplete is stored. OnStart and any other callback type are ignored in this stub,
		/// while HOTween keeps the callback and calls it at that point of the tween.
		/// </summary>
		public void ApplyCallback(CallbackType p_callbackType, TweenDelegate.TweenCallback p_callback)
		{
			if (p_callbackType == CallbackType.OnComplete) onComplete = p_callback;
		}
		internal abstract float Length { get; }
		internal abstract void Goto(float time);
		internal abstract bool Targets(object t);
		internal abstract bool Gone { get; }
		internal virtual bool Has(string p_id) { return id == p_id; }
	}
}

namespace Holoville.HOTween.Plugins
{
	public abstract class ABSTweenPlugin
	{
		internal string propName;
		internal EaseType? ease;
		internal bool relative;
		internal abstract ABSTweenPlugin Copy();
		internal abstract void Begin(object target);
		internal abstract void Apply(object target, float t);

		internal object Get(object target)
		{
			PropertyInfo p = target.GetType().GetProperty(propName);
			if (p != null) return p.GetValue(target, null);
			return target.GetType().GetField(propName).GetValue(target);
		}
		internal void Set(object target, object value)
		{
			PropertyInfo p = target.GetType().GetProperty(propName);
			if (p != null) p.SetValue(target, value, null);
			else target.GetType().GetField(propName).SetValue(target, value);
		}
		internal float Eased(float t) { return Ease.Evaluate(ease.ToString(), t); }
	}

	// A plain end value: float, int, Vector3 or Color.
	class PlugValue : ABSTweenPlugin
	{
		readonly object end;
		object from, to;
		public PlugValue(object end, bool relative) { this.end = end; this.relative = relative; }
		internal override ABSTweenPlugin Copy() { return new PlugValue(end, relative) { propName = propName, ease = ease }; }
		internal override void Begin(object target)
		{
			from = Get(target);
			if (from is Vector3) to = relative ? (Vector3)from + (Vector3)end : (Vector3)end;
			else if (from is Color) to = end;
			else to = Convert.ToSingle(end) + (relative ? Convert.ToSingle(from) : 0);
		}
		internal override void Apply(object target, float t)
		{
			float e = Eased(t);
			if (from is Vector3) Set(target, Vector3.Lerp((Vector3)from, (Vector3)to, e));
			else if (from is Color) Set(target, Color.Lerp((Color)from, (Color)to, e));
			else if (from is int) Set(target, (int)Math.Round((int)from + ((float)to - (int)from) * e));
			else Set(target, Convert.ToSingle(from) + ((float)to - Convert.ToSingle(from)) * e);
		}
	}

	public class PlugVector3X : ABSTweenPlugin
	{
		readonly float end;
		float from, to;
		protected int axis;
		public PlugVector3X(float p_endVal) : this(p_endVal, false) { }
		public PlugVector3X(float p_endVal, bool p_isRelative) { end = p_endVal; relative = p_isRelative; }
		public PlugVector3X(float p_endVal, EaseType p_easeType) : this(p_endVal, p_easeType, false) { }
		public PlugVector3X(float p_endVal, EaseType p_easeType, bool p_isRelative) { end = p_endVal; ease = p_easeType; relative = p_isRelative; }
		internal override ABSTweenPlugin Copy() { PlugVector3X c = (PlugVector3X)MemberwiseClone(); return c; }
		float Part(Vector3 v) { return axis == 0 ? v.x : v.y; }
		internal override void Begin(object target) { from = Part((Vector3)Get(target)); to = relative ? from + end : end; }
		internal override void Apply(object target, float t)
		{
			Vector3 v = (Vector3)Get(target);
			float value = from + (to - from) * Eased(t);
			if (axis == 0) v.x = value; else v.y = value;
			Set(target, v);
		}
	}

	public class PlugVector3Y : PlugVector3X
	{
		public PlugVector3Y(float p_endVal) : base(p_endVal) { axis = 1; }
		public PlugVector3Y(float p_endVal, bool p_isRelative) : base(p_endVal, p_isRelative) { axis = 1; }
		public PlugVector3Y(float p_endVal, EaseType p_easeType) : base(p_endVal, p_easeType) { axis = 1; }
		public PlugVector3Y(float p_endVal, EaseType p_easeType, bool p_isRelative) : base(p_endVal, p_easeType, p_isRelative) { axis = 1; }
	}

	public class PlugQuaternion : ABSTweenPlugin
	{
		readonly Vector3 end;
		Quaternion from;
		public PlugQuaternion(Vector3 p_endVal, EaseType p_easeType, bool p_isRelative) { end = p_endVal; ease = p_easeType; relative = p_isRelative; }
		internal override ABSTweenPlugin Copy() { return (PlugQuaternion)MemberwiseClone(); }
		internal override void Begin(object target) { from = (Quaternion)Get(target); }
		internal override void Apply(object target, float t)
		{
			float e = Eased(t);
			Set(target, relative ? from * Quaternion.Euler(end * e) : Quaternion.Euler(Vector3.Lerp(from.eulerAngles, end, e)));
		}
	}
}
