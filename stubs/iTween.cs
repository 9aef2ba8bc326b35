// Stand-in for the iTween plug-in: a small working tween. Each call adds an iTween component to
// the object, which waits "delay" seconds, then moves, scales, turns, colours or shakes it over
// "time" seconds with the ease type asked for. A tween of the same kind on the same object
// replaces the one before; a tween with no time and no delay is applied at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutCubic,
		easeOutBounce,
	}

	/// <summary>The key names, used beside the plain string keys in the same Hash calls.</summary>
	public static class PARAM_LIST
	{
		public const string X = "x";
		public const string Y = "y";
		public const string TIME = "time";
		public const string DELAY = "delay";
		public const string EASE_TYPE = "easetype";
		public const string COLOR = "color";
	}

	enum Kind { Move, Scale, Rotate, Color, Shake }

	Kind mKind;
	Hashtable mArgs;
	float mTime;
	float mDelay;
	EaseType mEase;
	bool mLocal;
	bool mStarted;
	bool mDone;
	float mElapsed;
	Vector3 mFrom;
	Vector3 mTo;
	Color mFromColor;
	Color mToColor;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { table[args[i]] = args[i + 1]; }
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake, false); }

	static void Launch(GameObject target, Hashtable args, Kind kind, bool from)
	{
		foreach (iTween old in target.GetComponents<iTween>())
		{
			if (old.mKind == kind && !old.mDone) { old.Finish(false); }
		}
		iTween tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mArgs = args;
		tween.mTime = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.mDelay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.mEase = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.mLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		if (from)
		{
			// MoveFrom: jump to the given place and come back to where the object is.
			Vector3 here = target.transform.position;
			target.transform.position = tween.Target(here);
			tween.mTo = here;
			tween.mFrom = target.transform.position;
			tween.mStarted = true;
		}
		if (tween.mDelay <= 0f && tween.mTime <= 0f) { tween.Begin(); tween.Finish(true); }
	}

	// The current value with the components that the arguments name replaced.
	Vector3 Target(Vector3 current)
	{
		if (mArgs.ContainsKey("x")) { current.x = Convert.ToSingle(mArgs["x"]); }
		if (mArgs.ContainsKey("y")) { current.y = Convert.ToSingle(mArgs["y"]); }
		if (mArgs.ContainsKey("z")) { current.z = Convert.ToSingle(mArgs["z"]); }
		return current;
	}

	Vector3 Current
	{
		get
		{
			switch (mKind)
			{
				case Kind.Scale: return transform.localScale;
				case Kind.Rotate: return mLocal ? transform.localEulerAngles : transform.eulerAngles;
				default: return mLocal ? transform.localPosition : transform.position;
			}
		}
		set
		{
			switch (mKind)
			{
				case Kind.Scale: transform.localScale = value; break;
				case Kind.Rotate: if (mLocal) { transform.localEulerAngles = value; } else { transform.eulerAngles = value; } break;
				default: if (mLocal) { transform.localPosition = value; } else { transform.position = value; } break;
			}
		}
	}

	Color CurrentColor
	{
		get
		{
			tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
			if (sprite != null) { return sprite.color; }
			Renderer r = GetComponent<Renderer>();
			return r != null && r.material != null ? r.material.color : Color.white;
		}
		set
		{
			tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
			if (sprite != null) { sprite.color = value; return; }
			Renderer r = GetComponent<Renderer>();
			if (r != null && r.material != null) { r.material.color = value; }
		}
	}

	void Begin()
	{
		mStarted = true;
		if (mKind == Kind.Color)
		{
			mFromColor = CurrentColor;
			mToColor = mArgs.ContainsKey("color") ? (Color)mArgs["color"] : mFromColor;
			return;
		}
		mFrom = Current;
		if (mKind == Kind.Shake) { mTo = mFrom; return; }
		mTo = Target(mFrom);
		if (mKind == Kind.Rotate)
		{
			// Turn the short way round.
			for (int i = 0; i < 3; i++) { mTo[i] = mFrom[i] + Mathf.Repeat(mTo[i] - mFrom[i] + 180f, 360f) - 180f; }
		}
	}

	void Update()
	{
		if (mDone) { return; }
		if (mDelay > 0f)
		{
			mDelay -= Time.deltaTime;
			return;
		}
		if (!mStarted) { Begin(); }
		mElapsed += Time.deltaTime;
		if (mElapsed >= mTime) { Finish(true); return; }
		Apply(Ease(mElapsed / mTime));
	}

	void Apply(float t)
	{
		switch (mKind)
		{
			case Kind.Color:
				CurrentColor = new Color(Mathf.Lerp(mFromColor.r, mToColor.r, t), Mathf.Lerp(mFromColor.g, mToColor.g, t), Mathf.Lerp(mFromColor.b, mToColor.b, t), Mathf.Lerp(mFromColor.a, mToColor.a, t));
				break;
			case Kind.Shake:
				// The shake dies down over the time; at the end the object is back in place.
				Vector3 amount = mArgs.ContainsKey("amount") ? (Vector3)mArgs["amount"] : Vector3.zero;
				Vector3 shake = new Vector3(UnityEngine.Random.Range(-1f, 1f) * amount.x, UnityEngine.Random.Range(-1f, 1f) * amount.y, UnityEngine.Random.Range(-1f, 1f) * amount.z);
				Current = mFrom + shake * (1f - t);
				break;
			default:
				Current = mFrom + (mTo - mFrom) * t;
				break;
		}
	}

	void Finish(bool complete)
	{
		if (complete) { Apply(1f); }
		mDone = true;
		Destroy(this);
	}

	float Ease(float t)
	{
		switch (mEase)
		{
			case EaseType.easeOutCubic:
				t -= 1f;
				return t * t * t + 1f;
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f) { return 7.5625f * t * t; }
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default:
				return t;
		}
	}
}
