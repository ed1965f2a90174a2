// Stand-in for DOTween (DG.Tweening): plain replacement written from the calls in src/.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Only five of DOTween's eases exist here; the library offers many more, such as InQuad and
	/// OutBounce.
	/// </summary>
	public enum Ease { Linear, OutQuad, InOutSine, OutSine, InCirc }

	public enum LoopType { Restart, Yoyo }

	/// <summary>
	/// DOTween also has other rotate modes, such as FastBeyond360 and LocalAxisAdd; this stub has
	/// only Fast.
	/// </summary>
	public enum RotateMode { Fast }

	public abstract class Tween
	{
		internal Ease ease;
		internal int loops = 1;              // -1: for ever
		internal LoopType loopType = LoopType.Restart;
		internal bool autoKill = true;
		internal bool active = true;         // false once killed
		internal bool playing = true;
		internal bool started;               // rendered at least once (start values captured)
		internal float lastPos;              // last position rendered within one cycle
		internal float elapsed;              // time played over all loops
		internal int lastCycle;

		internal abstract float Duration { get; }
		internal abstract bool TargetGone { get; }
		// Shows the tween at pos seconds into one cycle (0..Duration).
		internal abstract void Render (float pos);

		internal void Goto (float total)
		{
			float d = Duration;
			if (d <= 0) {
				Render (0);
				return;
			}
			int cycle = (int)(total / d);
			float pos = total - cycle * d;
			if (loops > 0 && cycle >= loops) {
				cycle = loops - 1;
				pos = d;
			}
			if (cycle != lastCycle) {
				Render (CyclePos (lastCycle, d));
				if (loopType == LoopType.Restart)
					Render (0);
				lastCycle = cycle;
			}
			Render (CyclePos (cycle, pos));
		}

		float CyclePos (int cycle, float pos)
		{
			return loopType == LoopType.Yoyo && cycle % 2 == 1 ? Duration - pos : pos;
		}

		internal bool Done { get { return Duration <= 0 || (loops > 0 && elapsed >= Duration * loops); } }
	}

	public class Tweener : Tween
	{
		readonly float duration;
		readonly UnityEngine.Object target;
		readonly Func<Action<float>> setup;  // captures the start value, gives the setter for an eased 0..1
		Action<float> apply;

		internal object Target { get { return target; } }

		internal Tweener (UnityEngine.Object target, float duration, Func<Action<float>> setup)
		{
			this.target = target;
			this.duration = duration;
			this.setup = setup;
			ease = Ease.OutQuad;
			DOTween.Add (this);
		}

		internal override float Duration { get { return duration; } }

		internal override bool TargetGone { get { return target == null; } }

		internal override void Render (float pos)
		{
			if (TargetGone)
				return;
			if (apply == null)
				apply = setup ();
			started = true;
			lastPos = pos;
			apply (duration > 0 ? DOTween.Evaluate (ease, pos / duration) : 1f);
		}
	}

	public class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween> ();
		readonly List<float> starts = new List<float> ();
		float duration;

		internal Sequence ()
		{
			ease = Ease.Linear;
			DOTween.Add (this);
		}

		internal IEnumerable<Tween> Items { get { return items; } }

		internal override float Duration { get { return duration; } }

		internal override bool TargetGone { get { return items.Count > 0 && items.TrueForAll (t => t.TargetGone); } }

		public Sequence Append (Tween t)
		{
			if (t == null || !t.active || !active)
				return this;
			DOTween.Remove (t);
			items.Add (t);
			starts.Add (duration);
			duration += t.Duration;
			return this;
		}

		internal override void Render (float pos)
		{
			float p = duration > 0 ? duration * DOTween.Evaluate (ease, pos / duration) : 0;
			bool forward = p >= lastPos;
			started = true;
			lastPos = p;
			// The child holding p is rendered last, so its value is the one left standing.
			for (int k = 0; k < items.Count; k++) {
				int i = forward ? k : items.Count - 1 - k;
				Tween c = items [i];
				if (!c.started && p < starts [i])
					continue;
				float cp = Math.Clamp (p - starts [i], 0f, c.Duration);
				if (c.started && cp == c.lastPos)
					continue;
				c.Render (cp);
			}
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween> ();

		internal static void Add (Tween t) { tweens.Add (t); }

		internal static void Remove (Tween t) { tweens.Remove (t); }

		public static Sequence Sequence () { return new Sequence (); }

		public static List<Tween> TweensByTarget (object target)
		{
			List<Tween> found = new List<Tween> ();
			foreach (Tween t in tweens)
				if (t.active && t is Tweener tw && ReferenceEquals (tw.Target, target))
					found.Add (t);
			return found;
		}

		internal static void Tick (float dt)
		{
			foreach (Tween t in tweens.ToArray ()) {
				if (!t.active)
					continue;
				if (t.TargetGone) {
					Kill (t);
					continue;
				}
				if (!t.playing)
					continue;
				t.elapsed += dt;
				t.Goto (t.elapsed);
				if (t.Done) {
					t.playing = false;
					if (t.autoKill)
						Kill (t);
				}
			}
		}

		internal static void Clear ()
		{
			foreach (Tween t in tweens.ToArray ())
				Kill (t);
			tweens.Clear ();
		}

		internal static void Kill (Tween t)
		{
			t.active = false;
			t.playing = false;
			tweens.Remove (t);
			if (t is Sequence s)
				foreach (Tween c in s.Items)
					Kill (c);
		}

		internal static float Evaluate (Ease ease, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			switch (ease) {
			case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
			case Ease.InOutSine: return (float)(1 - Math.Cos (Math.PI * t)) / 2;
			case Ease.OutSine: return (float)Math.Sin (Math.PI * t / 2);
			case Ease.InCirc: return 1 - (float)Math.Sqrt (1 - t * t);
			default: return t;
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T> (this T t, Ease ease) where T : Tween
		{
			if (t != null)
				t.ease = ease;
			return t;
		}

		public static T SetLoops<T> (this T t, int loops) where T : Tween
		{
			return t.SetLoops (loops, LoopType.Restart);
		}

		public static T SetLoops<T> (this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t != null) {
				t.loops = loops < 0 ? -1 : Math.Max (1, loops);
				t.loopType = loopType;
			}
			return t;
		}

		public static T SetAutoKill<T> (this T t, bool autoKillOnCompletion) where T : Tween
		{
			if (t != null)
				t.autoKill = autoKillOnCompletion;
			return t;
		}
	}

	// Null-safe controls: src calls them on tweens that may be null or already killed.
	public static class TweenExtensions
	{
		public static void Kill (this Tween t, bool complete = false)
		{
			if (t == null || !t.active)
				return;
			if (complete && t.loops > 0)
				t.Goto (t.Duration * t.loops);
			DOTween.Kill (t);
		}

		/// <summary>
		/// Takes no arguments and has no delay to replay, unlike DOTween's Restart, which takes
		/// optional includeDelay and changeDelayTo arguments.
		/// </summary>
		public static void Restart (this Tween t)
		{
			if (t == null || !t.active)
				return;
			t.elapsed = 0;
			t.lastCycle = 0;
			if (t.started)
				t.Render (0);
			t.playing = true;
		}

		public static T Play<T> (this T t) where T : Tween
		{
			if (t != null && t.active)
				t.playing = true;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale (this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener (t, duration, () => {
				Vector3 a = t.localScale;
				return k => t.localScale = a + (endValue - a) * k;
			});
		}

		public static Tweener DOScale (this Transform t, float endValue, float duration)
		{
			return t.DOScale (new Vector3 (endValue, endValue, endValue), duration);
		}

		public static Tweener DORotate (this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new Tweener (t, duration, () => {
				Quaternion a = t.rotation, b = Quaternion.Euler (endValue);
				return k => t.rotation = Quaternion.Slerp (a, b, k);
			});
		}

		public static Tweener DOMoveY (this Transform t, float endValue, float duration)
		{
			return new Tweener (t, duration, () => {
				float a = t.position.y;
				return k => {
					Vector3 p = t.position;
					p.y = a + (endValue - a) * k;
					t.position = p;
				};
			});
		}

		public static Tweener DOAnchorPos (this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
		{
			return new Tweener (t, duration, () => {
				Vector2 a = t.anchoredPosition;
				return k => {
					Vector2 p = a + (endValue - a) * k;
					t.anchoredPosition = snapping ? new Vector2 ((float)Math.Round (p.x), (float)Math.Round (p.y)) : p;
				};
			});
		}
	}
}
