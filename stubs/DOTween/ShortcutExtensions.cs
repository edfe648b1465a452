// Stand-in for the DOTween plug-in: the Transform shortcuts the game calls (move, scale, rotate, kill by target).
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static TweenerCore<Vector3, Vector3, VectorOptions> V3(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration)
		{
			var t = new TweenerCore<Vector3, Vector3, VectorOptions>(get, set, endValue, duration, DOTween.LerpV3);
			t.target = target;
			return DOTween.Add(t);
		}

		// One axis only: the other axes keep whatever they hold at each step.
		static TweenerCore<Vector3, Vector3, VectorOptions> Axis(Transform target, Func<Vector3> get, Action<Vector3> set, int axis, float endValue, float duration)
		{
			Vector3 end = get();
			end[axis] = endValue;
			return V3(target, get, v => { Vector3 p = get(); p[axis] = v[axis]; set(p); }, end, duration);
		}

		/// <summary>
		/// The snapping argument is ignored in this stub, as in the other move shortcuts and
		/// DOBlendableLocalMoveBy here, unlike DOTween, where true rounds the tweened values to
		/// whole numbers.
		/// </summary>
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return V3(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration);
		}

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, mode);
		}

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, mode);
		}

		// Fast turns each axis the shorter way round; FastBeyond360 turns the whole difference, full turns included.
		static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rotate(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration, RotateMode mode)
		{
			var t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(get, set, endValue, duration, DOTween.LerpV3);
			t.target = target;
			if (mode == RotateMode.Fast)
				t.adjustEnd = (s, e) => {
					for (int i = 0; i < 3; i++) e[i] = s[i] + Mathf.DeltaAngle(s[i], e[i]);
					return e;
				};
			return DOTween.Add(t);
		}

		// Moves by a relative amount, adding only its own change each step so it blends with other moves.
		public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
		{
			Vector3 last = Vector3.zero;
			var t = new TweenerCore<Vector3, Vector3, VectorOptions>(() => Vector3.zero,
				v => { target.localPosition += v - last; last = v; }, byValue, duration, DOTween.LerpV3);
			t.target = target;
			return DOTween.Add(t);
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}
	}
}
