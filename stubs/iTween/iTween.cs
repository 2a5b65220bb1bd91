// Stand-in for the iTween tweening library: only the calls the game's scripts make (Hash, MoveTo,
// MoveBy, ScaleTo, RotateTo, RotateBy, ColorTo) with the keys they pass (time, delay, easetype,
// position, x, y, z, islocal, scale, rotation, a, loopType). Each tween is an iTween component on
// its target, driven by its own Update with the scaled Time.deltaTime, as the real library is.
// Defaults as in iTween: time 1 s, no delay, easeOutExpo. Start values are read when the tween
// starts (after its delay); it ends exactly on the target. Rotations interpolate Euler angles as
// given (720 is two turns). A new tween of a kind (move, scale, rotate, color) on an object
// replaces the one of that kind already there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeOutQuad, easeOutExpo, easeInOutExpo, easeOutBack, easeInOutBack, easeInOutBounce, spring }

	enum Kind { Move, Scale, Rotate, Color }

	Kind kind;
	Hashtable args;
	bool by, local, pingPong, started, reverse, done;
	float time, delay;
	double wait, elapsed;
	EaseType ease;
	Vector3 from, to;
	Renderer[] renderers;
	float[] alphaFrom;
	float alphaTo;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, true); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false); }

	static void Launch(GameObject target, Hashtable args, Kind kind, bool by)
	{
		if (target == null || args == null) return;
		// The running tween of the same kind gives way to the new one.
		foreach (iTween old in target.GetComponentsInChildren<iTween>(true))
			if (old.gameObject == target && old.kind == kind && !old.done) old.Stop();
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.by = by;
		t.args = args;
		t.time = Num(args, "time", 1f);
		t.wait = t.delay = Num(args, "delay", 0f);
		t.local = Arg(args, "islocal") is bool b && b;
		object loop = Arg(args, "looptype");
		t.pingPong = loop != null && string.Equals(loop.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
		object e = Arg(args, "easetype");
		t.ease = EaseType.easeOutExpo;
		if (e is EaseType et) t.ease = et;
		else if (e != null && !Enum.TryParse(e.ToString(), true, out t.ease)) t.ease = EaseType.linear;
		// Time 0 without a delay applies at once.
		if (t.time <= 0f && t.delay <= 0f && !t.pingPong) { t.Begin(); t.Apply(1f); t.Stop(); }
	}

	void Stop()
	{
		done = true;
		Destroy(this);
	}

	void Update()
	{
		if (done) return;
		// Times are summed in double, with the engine's small tolerance, so a tween of 0.5 s is done
		// when a WaitForSeconds(0.5f) started with it ends.
		double dt = Time.deltaTime;
		if (wait > 0)
		{
			wait -= dt;
			if (wait > 1e-5) return;
			dt = Math.Max(0, -wait);
			wait = 0;
		}
		if (!started) Begin();
		elapsed += dt;
		float p = time <= 0f || elapsed >= time - 1e-5 ? 1f : (float)(elapsed / time);
		if (p < 1f) { Apply(reverse ? 1f - p : p); return; }
		Apply(reverse ? 0f : 1f);
		if (!pingPong) { Stop(); return; }
		// pingPong: turn round, wait the delay again, and run the other way.
		reverse = !reverse;
		elapsed = 0;
		wait = delay;
	}

	// Reads the start values and works out the end values.
	void Begin()
	{
		started = true;
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Move: from = local ? tr.localPosition : tr.position; break;
			case Kind.Scale: from = tr.localScale; break;
			case Kind.Rotate: from = local ? tr.localEulerAngles : tr.eulerAngles; break;
			case Kind.Color:
				renderers = GetComponentsInChildren<Renderer>(true);
				alphaFrom = new float[renderers.Length];
				for (int i = 0; i < renderers.Length; i++) alphaFrom[i] = renderers[i].material.color.a;
				alphaTo = Num(args, "a", 1f);
				return;
		}
		if (by)
		{
			// MoveBy adds the amounts in units; RotateBy counts them in full turns.
			float unit = kind == Kind.Rotate ? 360f : 1f;
			to = from + new Vector3(Num(args, "x", 0f), Num(args, "y", 0f), Num(args, "z", 0f)) * unit;
			return;
		}
		object v = Arg(args, kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation");
		if (v is Transform vt)
			to = kind == Kind.Move ? (local ? vt.localPosition : vt.position) : kind == Kind.Scale ? vt.localScale : (local ? vt.localEulerAngles : vt.eulerAngles);
		else to = v is Vector3 v3 ? v3 : from;
		to = new Vector3(Num(args, "x", to.x), Num(args, "y", to.y), Num(args, "z", to.z));
	}

	void Apply(float p)
	{
		float k = p >= 1f ? 1f : p <= 0f ? 0f : Ease(ease, p);
		if (kind == Kind.Color)
		{
			for (int i = 0; i < renderers.Length; i++)
			{
				if (renderers[i] == null) continue;
				Color c = renderers[i].material.color;
				c.a = alphaFrom[i] + (alphaTo - alphaFrom[i]) * k;
				renderers[i].material.color = c;
			}
			return;
		}
		Vector3 v = p >= 1f ? to : p <= 0f ? from : from + (to - from) * k;
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Move: if (local) tr.localPosition = v; else tr.position = v; break;
			case Kind.Scale: tr.localScale = v; break;
			case Kind.Rotate: if (local) tr.localEulerAngles = v; else tr.eulerAngles = v; break;
		}
	}

	// Robert Penner's easing curves as iTween writes them, from 0 at t = 0 to 1 at t = 1.
	static float Ease(EaseType e, float t)
	{
		const float s = 1.70158f;
		switch (e)
		{
			case EaseType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeOutQuad: return -t * (t - 2f);
			case EaseType.easeOutExpo: return 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutExpo:
				t *= 2f;
				if (t < 1f) return 0.5f * (float)Math.Pow(2, 10 * (t - 1f));
				return 0.5f * (2f - (float)Math.Pow(2, -10 * (t - 1f)));
			case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			case EaseType.easeInOutBack:
				float s2 = s * 1.525f;
				t *= 2f;
				if (t < 1f) return 0.5f * (t * t * ((s2 + 1f) * t - s2));
				t -= 2f;
				return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
			case EaseType.easeInOutBounce:
				return t < 0.5f ? (1f - BounceOut(1f - t * 2f)) * 0.5f : BounceOut(t * 2f - 1f) * 0.5f + 0.5f;
			case EaseType.spring:
				return ((float)Math.Sin(t * Math.PI * (0.2f + 2.5f * t * t * t)) * (float)Math.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			default: return t;
		}
	}

	static float BounceOut(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	// Keys are matched without regard to case ("easetype" and "easeType" alike).
	static object Arg(Hashtable args, string key)
	{
		foreach (DictionaryEntry d in args)
			if (d.Key is string k && string.Equals(k, key, StringComparison.OrdinalIgnoreCase)) return d.Value;
		return null;
	}

	static float Num(Hashtable args, string key, float fallback)
	{
		object v = Arg(args, key);
		return v is IConvertible && !(v is string) && !(v is bool) ? Convert.ToSingle(v) : fallback;
	}
}
