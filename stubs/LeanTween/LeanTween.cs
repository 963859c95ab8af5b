// Stand-in for the LeanTween tweening library: tweens of a position, scale or a delay advanced each
// frame by the player, with eases, loops and completion callbacks, and events kept across scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack, easeInBack, easeInOutBack, easeOutBounce, easeInSine, easeInElastic, punch, easeShake }

public class LTEvent
{
	public int id;
	public object data;
	public LTEvent(int id, object data) { this.id = id; this.data = data; }
}

public class LTDescr
{
	internal GameObject target;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal Vector3 from, to;
	internal bool hasFrom, started, pingPong;
	internal float time, passed, delay;
	internal int loops = 1, leg;
	LeanTweenType ease;
	Action onComplete;
	Action<object> onCompleteObject;
	object param;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	public LTDescr setDelay(float d) { delay = d; return this; }
	public LTDescr setFrom(float f) { return setFrom(new Vector3(f, f, f)); }
	public LTDescr setFrom(Vector3 v) { from = v; hasFrom = true; return this; }
	public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
	public LTDescr setOnComplete(Action<object> a) { onCompleteObject = a; return this; }
	public LTDescr setOnCompleteParam(object p) { param = p; return this; }
	/// <summary>
	/// Any count below 1, such as -1, gives a single run in this stub, whereas LeanTween reads -1
	/// as looping without end.
	/// </summary>
	public LTDescr setRepeat(int n) { loops = Math.Max(1, n); return this; }
	public LTDescr setLoopCount(int n) { return setRepeat(n); }
	public LTDescr setLoopClamp() { pingPong = false; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }

	// Advances one frame; true when the tween has ended.
	internal bool step(float dt)
	{
		if (delay > 0) { delay -= dt; if (delay > 1e-4f) return false; }
		if (!started) { started = true; if (!hasFrom && get != null) from = get(); }
		passed += dt;
		float t = time <= 0 ? 1 : Math.Min(1, passed / time);
		bool back = pingPong && leg % 2 == 1;
		set?.Invoke(back ? to + (from - to) * eased(t) : from + (to - from) * eased(t));
		if (t < 1) return false;
		passed = 0;
		return ++leg >= loops;
	}

	internal void complete()
	{
		onComplete?.Invoke();
		onCompleteObject?.Invoke(param);
	}

	float eased(float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case LeanTweenType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case LeanTweenType.easeInBack: return t * t * ((s + 1) * t - s);
			case LeanTweenType.easeInOutBack:
				const float s2 = s * 1.525f;
				return t < 0.5f ? (float)(Math.Pow(2 * t, 2) * ((s2 + 1) * 2 * t - s2) / 2) : (float)((Math.Pow(2 * t - 2, 2) * ((s2 + 1) * (2 * t - 2) + s2) + 2) / 2);
			case LeanTweenType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5 / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
			case LeanTweenType.easeInElastic: return t == 0 || t == 1 ? t : (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * 2 * Math.PI / 3));
			// Out to the target and back to the start.
			case LeanTweenType.punch: return (float)(Math.Sin(t * Math.PI) * (1 - t) + Math.Sin(t * 3 * Math.PI) * (1 - t) * 0.3);
			case LeanTweenType.easeShake: return (float)(Math.Sin(t * 4 * Math.PI) * (1 - t));
			default: return t;
		}
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();
	static Dictionary<int, List<Action<LTEvent>>> listeners = new Dictionary<int, List<Action<LTEvent>>>();

	static LTDescr add(GameObject go, float time, Vector3 to, Func<Vector3> get, Action<Vector3> set)
	{
		LTDescr d = new LTDescr { target = go, time = time, to = to, get = get, set = set };
		tweens.Add(d);
		return d;
	}

	static LTDescr along(GameObject go, float to, float time, Func<Transform, float> get, Action<Transform, float> set)
	{
		Transform t = go.transform;
		return add(go, time, new Vector3(to, to, to), () => { float v = get(t); return new Vector3(v, v, v); }, v => set(t, v.x));
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time) { return along(go, to, time, t => t.localPosition.x, (t, v) => t.localPosition.x = v); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { return along(go, to, time, t => t.localPosition.y, (t, v) => t.localPosition.y = v); }
	public static LTDescr moveY(GameObject go, float to, float time) { return along(go, to, time, t => t.position.y, (t, v) => { Vector3 p = t.position; p.y = v; t.position = p; }); }
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) { Transform t = go.transform; return add(go, time, to, () => t.localPosition, v => t.localPosition = v); }
	public static LTDescr scale(GameObject go, Vector3 to, float time) { Transform t = go.transform; return add(go, time, to, () => t.localScale, v => t.localScale = v); }
	public static LTDescr delayedCall(float delay, Action callback) { return add(null, delay, Vector3.zero, null, null).setOnComplete(callback); }

	public static void reset() { tweens.Clear(); }

	public static void cancel(GameObject go) { tweens.RemoveAll(d => ReferenceEquals(d.target, go)); }

	// One frame of every tween; those of destroyed objects are dropped.
	public static void update()
	{
		foreach (LTDescr d in tweens.ToList())
		{
			if (!tweens.Contains(d)) continue;
			if (!ReferenceEquals(d.target, null) && d.target == null) { tweens.Remove(d); continue; }
			if (d.step(Time.deltaTime)) { tweens.Remove(d); d.complete(); }
		}
	}

	public static void addListener(int id, Action<LTEvent> callback)
	{
		if (!listeners.ContainsKey(id)) listeners[id] = new List<Action<LTEvent>>();
		listeners[id].Add(callback);
	}

	public static bool removeListener(int id, Action<LTEvent> callback) { return listeners.ContainsKey(id) && listeners[id].Remove(callback); }

	public static void dispatchEvent(int id, object data = null)
	{
		if (listeners.ContainsKey(id)) foreach (Action<LTEvent> l in listeners[id].ToList()) l(new LTEvent(id, data));
	}
}
