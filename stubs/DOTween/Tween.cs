// Stand-in for the DOTween plug-in: tweens, the DOTween entry points and the tween settings, run on the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, OutBounce }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast, FastBeyond360 }
	public delegate void TweenCallback();

	public abstract class Tween
	{
		public object target;
		public TweenCallback onComplete;
		/// <summary>
		/// The ease starts as Linear here, while DOTween's default ease is OutQuad.
		/// </summary>
		internal Ease ease = Ease.Linear;
		internal float delay, duration, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool active = true, started, completed;

		internal abstract void Startup();
		internal abstract void Apply(float f);

		// Moves the tween on by dt; returns false once it is done (completed or killed).
		internal bool Advance(float dt)
		{
			if (!active) return false;
			if (target is UnityEngine.Object o && o == null) { active = false; return false; }
			elapsed += dt;
			if (elapsed < delay) return true;
			if (!started) { started = true; Startup(); }
			float p = elapsed - delay;
			if (loops < 0 || p < duration * loops) {
				int loop = (int)(p / duration);
				float f = (p - loop * duration) / duration;
				Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - f : f);
				return true;
			}
			Complete();
			return false;
		}

		internal void Complete()
		{
			if (!started) { started = true; Startup(); }
			Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
			completed = true;
			active = false;
			if (onComplete != null) onComplete();
		}

		public void Kill(bool complete = false)
		{
			if (!active) return;
			if (complete) Complete(); else active = false;
		}
	}

	public abstract class Tweener : Tween { }

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent instance;

		internal static DOTweenComponent Instance
		{
			get {
				if (instance == null) {
					tweens.Clear();
					var go = new GameObject("[DOTween]");
					UnityEngine.Object.DontDestroyOnLoad(go);
					instance = go.AddComponent<DOTweenComponent>();
				}
				return instance;
			}
		}

		internal static T Add<T>(T t) where T : Tween
		{
			var _ = Instance;
			tweens.Add(t);
			return t;
		}

		internal static void Step(float dt)
		{
			foreach (var t in tweens.ToArray()) {
				bool live;
				// Safe mode: an error in a tween or its callback kills that tween only and is logged.
				try { live = t.Advance(dt); } catch (Exception e) { t.active = live = false; Debug.LogWarning(e); }
				if (!live) tweens.Remove(t);
			}
		}

		internal static void Clear() { tweens.Clear(); }

		/// <summary>
		/// Only tweens whose target equals the argument are killed. DOTween also kills tweens whose
		/// id matches, and tweens in this stub have no id.
		/// </summary>
		internal static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (var t in tweens.ToArray())
				if (t.active && Equals(t.target, targetOrId)) { t.Kill(complete); tweens.Remove(t); n++; }
			return n;
		}

		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(new TweenerCore<float, float, FloatOptions>(() => getter(), x => setter(x), endValue, duration, (a, b, f) => a + (b - a) * f));
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(new TweenerCore<Vector3, Vector3, VectorOptions>(() => getter(), x => setter(x), endValue, duration, LerpV3));
		}

		internal static Vector3 LerpV3(Vector3 a, Vector3 b, float f) { return a + (b - a) * f; }
	}

	// The hidden object whose Update drives every live tween, as the plug-in's own MonoBehaviour does.
	public class DOTweenComponent : MonoBehaviour
	{
		void Update() { DOTween.Step(Time.deltaTime); }
		void OnDestroy() { DOTween.Clear(); }

		internal IEnumerator WaitFor(Tween t)
		{
			while (t.active) yield return null;
		}
	}

	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// The ease is only stored. Apply never reads it, so progress always follows a straight
		/// line in this stub, whereas DOTween shapes each tween's progress with the ease that is
		/// set.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class TweenExtensions
	{
		public static YieldInstruction WaitForCompletion(this Tween t)
		{
			var c = DOTween.Instance;
			return c.StartCoroutine(c.WaitFor(t));
		}
	}
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public class TweenerCore<T1, T2, TPlugOptions> : Tweener
	{
		readonly Func<T2> get;
		readonly Action<T2> set;
		readonly Func<T2, T2, float, T2> lerp;
		internal Func<T2, T2, T2> adjustEnd;
		internal T2 startValue, endValue;
		bool startSet;

		internal TweenerCore(Func<T2> get, Action<T2> set, T2 endValue, float duration, Func<T2, T2, float, T2> lerp)
		{
			this.get = get; this.set = set; this.endValue = endValue; this.duration = duration; this.lerp = lerp;
		}

		public TweenerCore<T1, T2, TPlugOptions> ChangeStartValue(T2 newStartValue, float newDuration = -1)
		{
			startValue = newStartValue;
			startSet = true;
			if (newDuration > 0) duration = newDuration;
			return this;
		}

		internal override void Startup()
		{
			if (!startSet) startValue = get();
			if (adjustEnd != null) endValue = adjustEnd(startValue, endValue);
		}

		internal override void Apply(float f) { set(lerp(startValue, endValue, f)); }
	}
}

namespace DG.Tweening.Plugins.Options
{
	public struct FloatOptions { }
	public struct VectorOptions { }
	public struct QuaternionOptions { }
}
