// Stand-in for DOTween: real tweens over the engine's frames, with delay, loops (Yoyo, Restart, -1
// endless), eases as small formulas, OnComplete after the last loop, Kill, speed-based durations
// and SetUpdate(true) tweens that go on while timeScale is 0. A tween whose target is destroyed
// stops without completing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Unset, Linear, OutQuad, InOutBack, OutBounce, InExpo, InBack }
	public enum LoopType { Restart, Yoyo }
	public enum PathType { Linear, CatmullRom }
	public enum PathMode { Ignore, TopDown2D }
	public enum RotateMode { Fast, FastBeyond360 }

	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public class Tween
	{
		internal UnityEngine.Object target;
		internal Func<Action<float>> begin; // captures the start value, gives the setter over 0..1
		internal Func<float> distance;      // for speed-based tweens
		internal Action<float> apply;
		internal float duration, delay, elapsed;
		internal int loops = 1, loopDone;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool independent, speedBased, killed;
		internal TweenCallback onComplete;

		internal bool Tick()
		{
			if (killed) return false;
			if (!ReferenceEquals(target, null) && !target) { killed = true; return false; }
			elapsed += independent ? Time.unscaledDeltaTime : Time.deltaTime;
			if (elapsed < delay) return true;
			if (apply == null)
			{
				apply = begin();
				if (speedBased && distance != null && duration > 0) duration = distance() / duration;
			}
			float t = duration <= 0 ? 1f : Math.Min(1f, (elapsed - delay) / duration);
			bool back = loopType == LoopType.Yoyo && loopDone % 2 == 1;
			apply(Eases.Apply(ease, back ? 1f - t : t));
			if (t < 1f) return true;
			loopDone++;
			if (loops < 0 || loopDone < loops) { elapsed = delay; return true; }
			killed = true;
			onComplete?.Invoke();
			return false;
		}
	}

	public class Tweener : Tween { }

	static class Eases
	{
		public static float Apply(Ease e, float t)
		{
			const float s = 1.70158f;
			switch (e)
			{
				case Ease.Linear: return t;
				case Ease.InBack: return t * t * ((s + 1) * t - s);
				case Ease.InExpo: return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
				case Ease.InOutBack:
					{
						float s2 = s * 1.525f;
						if (t < 0.5f) { float u = 2 * t; return 0.5f * (u * u * ((s2 + 1) * u - s2)); }
						float v = 2 * t - 2;
						return 0.5f * (v * v * ((s2 + 1) * v + s2) + 2);
					}
				case Ease.OutBounce:
					if (t < 1 / 2.75f) return 7.5625f * t * t;
					if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
					if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
					t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
				default: return t * (2 - t);
			}
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> running = new List<Tween>();

		internal static T Add<T>(T t) where T : Tween
		{
			running.Add(t);
			return t;
		}

		internal static void Update()
		{
			// A tween whose callback throws is logged and dropped.
			foreach (var t in running.ToList()) if (!Engine.Guard("tween", () => { if (!t.Tick()) running.Remove(t); })) running.Remove(t);
		}

		internal static void Clear() { running.Clear(); }

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(new Tweener
			{
				duration = duration,
				begin = () => { float from = getter(); return k => setter(from + (endValue - from) * k); }
			});
		}

		internal static Tweener Move(Transform tr, Func<Vector3, Vector3> end, float duration, bool local)
		{
			return Add(new Tweener
			{
				target = tr,
				duration = duration,
				distance = () => Vector3.Distance(local ? tr.localPosition : tr.position, end(local ? tr.localPosition : tr.position)),
				begin = () =>
				{
					var from = local ? tr.localPosition : tr.position;
					var to = end(from);
					return k => { var p = Vector3.Lerp(from, to, k); if (local) tr.localPosition = p; else tr.position = p; };
				}
			});
		}

		internal static Tweener Scale(Transform tr, Func<Vector3, Vector3> end, float duration)
		{
			return Add(new Tweener
			{
				target = tr,
				duration = duration,
				begin = () => { var from = tr.localScale; var to = end(from); return k => tr.localScale = Vector3.Lerp(from, to, k); }
			});
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return DOTween.Scale(t, v => endValue, duration); }
		public static Tweener DOScale(this Transform t, float endValue, float duration) { return DOTween.Scale(t, v => new Vector3(endValue, endValue, endValue), duration); }
		public static Tweener DOScaleX(this Transform t, float endValue, float duration) { return DOTween.Scale(t, v => new Vector3(endValue, v.y, v.z), duration); }
		public static Tweener DOScaleY(this Transform t, float endValue, float duration) { return DOTween.Scale(t, v => new Vector3(v.x, endValue, v.z), duration); }
		public static Tweener DOMoveX(this Transform t, float endValue, float duration) { return DOTween.Move(t, v => new Vector3(endValue, v.y, v.z), duration, false); }
		public static Tweener DOMoveY(this Transform t, float endValue, float duration) { return DOTween.Move(t, v => new Vector3(v.x, endValue, v.z), duration, false); }
		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) { return DOTween.Move(t, v => new Vector3(endValue, v.y, v.z), duration, true); }
		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) { return DOTween.Move(t, v => new Vector3(v.x, endValue, v.z), duration, true); }

		public static Tweener DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			return DOTween.Add(new Tweener
			{
				target = t,
				duration = duration,
				begin = () =>
				{
					var from = t.position;
					return k =>
					{
						float phase = (k * numJumps) % 1f;
						t.position = Vector3.Lerp(from, endValue, k) + new Vector3(0, jumpPower * 4 * phase * (1 - phase), 0);
					};
				}
			});
		}

		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return DOTween.Add(new Tweener
			{
				target = t,
				duration = duration,
				begin = () =>
				{
					var from = t.rotation.eulerAngles;
					var to = mode == RotateMode.Fast ? from + new Vector3(Shortest(endValue.x - from.x), Shortest(endValue.y - from.y), Shortest(endValue.z - from.z)) : endValue;
					return k => t.rotation = Quaternion.Euler(Vector3.Lerp(from, to, k));
				}
			});
		}

		// Fast turns the shortest way to the end angle, so a whole turn (360) is no turn at all.
		static float Shortest(float d) { d %= 360f; return d > 180f ? d - 360f : d < -180f ? d + 360f : d; }

		/// <summary>
		/// vibrato, randomness and snapping are ignored here. Every frame takes a fresh random x
		/// and y offset within strength, unlike DOTween, where vibrato sets how often it shakes.
		/// </summary>
		public static Tweener DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
		{
			return DOTween.Add(new Tweener
			{
				target = t,
				duration = duration,
				begin = () =>
				{
					var from = t.localPosition;
					return k =>
					{
						float s = k >= 1f ? 0f : strength * (fadeOut ? 1 - k : 1);
						t.localPosition = from + new Vector3(UnityEngine.Random.Range(-s, s), UnityEngine.Random.Range(-s, s), 0);
					};
				}
			});
		}

		// Follows the waypoints in straight segments from the current position.
		public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color? gizmoColor)
		{
			// pathType is ignored here, so a CatmullRom path still runs straight between points,
			// whereas DOTween curves through them.
			return DOTween.Add(new Tweener
			{
				target = t,
				duration = duration,
				begin = () =>
				{
					var pts = new[] { t.position }.Concat(path).ToArray();
					return k =>
					{
						float f = k * (pts.Length - 1);
						int i = Math.Min((int)f, pts.Length - 2);
						t.position = Vector3.Lerp(pts[i], pts[i + 1], f - i);
					};
				}
			});
		}

		public static Tweener DOScale(this tk2dTextMesh m, Vector3 endValue, float duration) { return m.transform.DOScale(endValue, duration); }

		public static Tweener DOColor(this tk2dTextMesh m, Color endValue, float duration)
		{
			return DOTween.Add(new Tweener
			{
				target = m,
				duration = duration,
				begin = () =>
				{
					var c = m.color;
					return k => m.color = new Color(c.r + (endValue.r - c.r) * k, c.g + (endValue.g - c.g) * k, c.b + (endValue.b - c.b) * k, c.a + (endValue.a - c.a) * k);
				}
			});
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independent = isIndependentUpdate; return t; }
		public static T SetSpeedBased<T>(this T t) where T : Tween { t.speedBased = true; return t; }
		/// <summary>
		/// This stub ignores lookAhead and does nothing, unlike DOTween, which turns the target to
		/// face along its path.
		/// </summary>
		public static T SetLookAt<T>(this T t, float lookAhead) where T : Tween { return t; }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || t.killed) return;
			t.killed = true;
			// A tween killed before its delay has passed has no apply yet, so here Kill(true)
			// calls OnComplete without moving the target. DOTween first sends the tween to its end
			// value.
			if (complete) { t.apply?.Invoke(1f); t.onComplete?.Invoke(); }
		}
	}
}
