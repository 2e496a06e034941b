// Stand-in for Xamarin's NineOldAndroids binding: animators that run on the main looper and set a view's
// properties (alpha, translation) at their keyframes, and the view property animator.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Views;

namespace Xamarin.NineOldAndroids.Animations
{
	public abstract class Animator : Java.Lang.Object
	{
		readonly List<IAnimatorListener> listeners = new List<IAnimatorListener> ();

		public void AddListener (IAnimatorListener listener)
		{
			listeners.Add (listener);
		}

		internal IAnimatorListener[] Listeners { get { return listeners.ToArray (); } }

		public abstract void Start ();

		public abstract void Cancel ();

		public abstract void End ();

		public interface IAnimatorListener : Android.Runtime.IJavaObject
		{
			void OnAnimationStart (Animator animation);

			void OnAnimationEnd (Animator animation);

			void OnAnimationCancel (Animator animation);

			void OnAnimationRepeat (Animator animation);
		}
	}

	public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
	{
		public virtual void OnAnimationStart (Animator animation) { }

		public virtual void OnAnimationEnd (Animator animation) { }

		public virtual void OnAnimationCancel (Animator animation) { }

		public virtual void OnAnimationRepeat (Animator animation) { }
	}

	/// <summary>
	/// Runs on the main looper: at the start it takes its first value, each keyframe's value at its share
	/// of the duration, and repeats as RepeatCount says (restarting from the first value). Cancel stops
	/// where it is; End jumps to the last value. The listeners hear of start, repeat, cancel and end.
	/// </summary>
	public class ValueAnimator : Animator
	{
		public const int RepeatModeRestart = 1;
		public const int Infinite = -1;

		// The default duration of an animator, in ms.
		long duration = 300;
		float[] values = { 0, 1 };
		int run;
		bool running;

		internal ValueAnimator () { }

		public int RepeatMode { get; set; }

		public int RepeatCount { get; set; }

		public virtual ValueAnimator SetDuration (long duration)
		{
			if (duration < 0)
				throw new ArgumentException ("Animators cannot have negative duration: " + duration);
			this.duration = duration;
			return this;
		}

		internal void SetValues (float[] values)
		{
			this.values = values;
		}

		/// <summary>Called with each value the animation takes.</summary>
		internal Action<float> Update;

		/// <summary>The values to run through, two at least; an object animator given one runs from where the property stands.</summary>
		internal virtual float[] Keyframes ()
		{
			return values;
		}

		internal virtual void Apply (float value)
		{
			if (Update != null)
				Update (value);
		}

		public override void Start ()
		{
			int current = ++run;
			running = true;
			var keyframes = Keyframes ();
			foreach (var listener in Listeners)
				listener.OnAnimationStart (this);
			if (current == run)
				Cycle (current, keyframes, 0);
		}

		/// <summary>One pass through the keyframes; <paramref name="repeated"/> passes are done.</summary>
		void Cycle (int current, float[] keyframes, int repeated)
		{
			Apply (keyframes [0]);
			for (int i = 1; i < keyframes.Length; i++) {
				int index = i;
				long at = duration * i / (keyframes.Length - 1);
				Looper.MainLooper.PostDelayed (() => {
					if (current != run)
						return;
					Apply (keyframes [index]);
					if (index < keyframes.Length - 1)
						return;
					if (RepeatCount == Infinite || repeated < RepeatCount) {
						foreach (var listener in Listeners)
							listener.OnAnimationRepeat (this);
						// A pass that takes no time goes on at the next turn of the looper, not at once.
						Looper.MainLooper.Post (() => {
							if (current == run)
								Cycle (current, keyframes, repeated + 1);
						});
						return;
					}
					Finish ();
				}, at);
			}
		}

		void Finish ()
		{
			run++;
			running = false;
			foreach (var listener in Listeners)
				listener.OnAnimationEnd (this);
		}

		/// <summary>Stops a running animation where it is.</summary>
		public override void Cancel ()
		{
			if (!running)
				return;
			run++;
			running = false;
			foreach (var listener in Listeners)
				listener.OnAnimationCancel (this);
			foreach (var listener in Listeners)
				listener.OnAnimationEnd (this);
		}

		/// <summary>Takes the last value at once and ends; an animator not running starts first.</summary>
		public override void End ()
		{
			var keyframes = Keyframes ();
			if (!running) {
				run++;
				running = true;
				foreach (var listener in Listeners)
					listener.OnAnimationStart (this);
			}
			Apply (keyframes [keyframes.Length - 1]);
			Finish ();
		}
	}

	/// <summary>Animates a property of its target: a view's "alpha", "translationX" or "translationY".</summary>
	public sealed class ObjectAnimator : ValueAnimator
	{
		static readonly string[] properties = { "alpha", "translationX", "translationY" };

		readonly View target;
		readonly string propertyName;

		ObjectAnimator (View target, string propertyName)
		{
			this.target = target;
			this.propertyName = propertyName;
		}

		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float[] values)
		{
			var view = target as View;
			if (view == null || Array.IndexOf (properties, propertyName) < 0)
				throw new ArgumentException (string.Format ("{0} has no float property \"{1}\".", target, propertyName));
			if (values == null || values.Length == 0)
				throw new ArgumentException ("An animator needs at least one value.");
			var animator = new ObjectAnimator (view, propertyName);
			animator.SetValues (values);
			return animator;
		}

		public override ObjectAnimator SetDuration (long duration)
		{
			base.SetDuration (duration);
			return this;
		}

		internal override float[] Keyframes ()
		{
			var values = base.Keyframes ();
			return values.Length > 1 ? values : new[] { Value (), values [0] };
		}

		float Value ()
		{
			switch (propertyName) {
			case "alpha":
				return target.Alpha;
			case "translationX":
				return target.TranslationX;
			default:
				return target.TranslationY;
			}
		}

		internal override void Apply (float value)
		{
			switch (propertyName) {
			case "alpha":
				target.Alpha = value;
				break;
			case "translationX":
				target.TranslationX = value;
				break;
			default:
				target.TranslationY = value;
				break;
			}
		}
	}
}

namespace Xamarin.NineOldAndroids.Views
{
	using Xamarin.NineOldAndroids.Animations;

	/// <summary>
	/// Animates a view's properties: the properties asked for in one turn of the main looper start together
	/// at the next turn, and after the duration the view has the end values and the listener hears the end.
	/// A later animation of the same property takes it over; one left with no property is cancelled.
	/// </summary>
	public sealed class ViewPropertyAnimator : Java.Lang.Object
	{
		static readonly ConditionalWeakTable<View, ViewPropertyAnimator> animators = new ConditionalWeakTable<View, ViewPropertyAnimator> ();

		readonly View view;
		// The properties asked for since the last start: their setters and end values.
		readonly Dictionary<string, KeyValuePair<Action<float>, float>> pending = new Dictionary<string, KeyValuePair<Action<float>, float>> ();
		// The running animations with the properties each still owns.
		readonly List<KeyValuePair<ValueAnimator, Dictionary<string, KeyValuePair<Action<float>, float>>>> running = new List<KeyValuePair<ValueAnimator, Dictionary<string, KeyValuePair<Action<float>, float>>>> ();
		long duration = -1;
		Animator.IAnimatorListener listener;

		ViewPropertyAnimator (View view)
		{
			this.view = view;
		}

		public static ViewPropertyAnimator Animate (View view)
		{
			return animators.GetValue (view, v => new ViewPropertyAnimator (v));
		}

		public ViewPropertyAnimator SetDuration (long duration)
		{
			if (duration < 0)
				throw new ArgumentException ("Animators cannot have negative duration: " + duration);
			this.duration = duration;
			return this;
		}

		public ViewPropertyAnimator SetListener (Animator.IAnimatorListener listener)
		{
			this.listener = listener;
			return this;
		}

		public ViewPropertyAnimator TranslationX (float value)
		{
			return Animate ("translationX", v => view.TranslationX = v, value);
		}

		public ViewPropertyAnimator TranslationXBy (float value)
		{
			return Animate ("translationX", v => view.TranslationX = v, view.TranslationX + value);
		}

		public ViewPropertyAnimator Alpha (float value)
		{
			return Animate ("alpha", v => view.Alpha = v, value);
		}

		ViewPropertyAnimator Animate (string property, Action<float> setter, float value)
		{
			if (pending.Count == 0)
				Looper.MainLooper.Post (StartPending);
			pending [property] = new KeyValuePair<Action<float>, float> (setter, value);
			return this;
		}

		void StartPending ()
		{
			if (pending.Count == 0)
				return;
			var properties = new Dictionary<string, KeyValuePair<Action<float>, float>> (pending);
			pending.Clear ();
			// Running animations give these properties up; one with none left is cancelled.
			foreach (var other in running.ToArray ()) {
				foreach (var property in properties.Keys)
					other.Value.Remove (property);
				if (other.Value.Count == 0)
					other.Key.Cancel ();
			}
			var animator = new ValueAnimator ();
			if (duration >= 0)
				animator.SetDuration (duration);
			var entry = new KeyValuePair<ValueAnimator, Dictionary<string, KeyValuePair<Action<float>, float>>> (animator, properties);
			animator.Update = fraction => {
				if (fraction < 1)
					return;
				foreach (var property in properties.Values)
					property.Key (property.Value);
			};
			animator.AddListener (new Ended (() => running.Remove (entry)));
			if (listener != null)
				animator.AddListener (listener);
			running.Add (entry);
			animator.Start ();
		}

		sealed class Ended : AnimatorListenerAdapter
		{
			readonly Action ended;

			public Ended (Action ended)
			{
				this.ended = ended;
			}

			public override void OnAnimationEnd (Animator animation)
			{
				ended ();
			}
		}
	}
}
