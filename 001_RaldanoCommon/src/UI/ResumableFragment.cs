/*
 * Base fragment that turns Android lifecycle calls and explicit triggers into one stream of RESUME
 * and PAUSE states, which it delivers to the subclass's Resume and Pause. States pass through an
 * optional condition gate, which Condition drives when the fragment asks for one, and repeated
 * states are dropped, so Resume and Pause alternate. OnResume, OnPause and hiding go through an
 * optional lifecycle filter, and pausing or hiding also clears the shared image cache. A resume
 * may record a page visit, and view teardown unbinds drawables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Android.Util;
using Android.Graphics;

using Raldano.Common.Control;
using Android.Support.V4.App;
using Android.Views.Animations;
using Raldano.Common.Control.Newsticker;
using MoreLinq;
using Raldano.Common.Control.Tops;
using Newtonsoft.Json.Linq;
using System.Reactive;
using System.Reactive.Linq;

namespace Raldano.Common.UI
{
	public abstract class ResumableFragment : Android.Support.V4.App.Fragment
	{
		enum STATE
		{
			RESUME,
			PAUSE
		}

		private bool _hasResumePauseCondition;
		/// <summary>
		/// View ids whose drawables OnDestroyView leaves bound.
		/// </summary>
		private List<int> ignoreViewToKill = new List<int> ();
		public ResumableFragment(bool hasResume = false)
		{
			this._hasResumePauseCondition = hasResume;
			Init ();
		}

		/// <summary>
		/// Leaves _hasResumePauseCondition false, so unless HasResumePauseCondition is overridden
		/// the gate stays open.
		/// </summary>
		public ResumableFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
			Init ();
		}


		public void AddIdToIgnoredViews(int id)
		{
			if (!this.ignoreViewToKill.Contains(id))
				this.ignoreViewToKill.Add(id);
		}

		protected abstract void Resume();
		protected abstract void Pause();
		public abstract void Refresh ();
		public abstract void TrackPageVisit ();


		/// <summary>
		/// Static: once set, it skips the next page visit tracked by any instance with DoTrack set,
		/// and HandleOnNext then clears it.
		/// </summary>
		public static bool IgnoreNextTrackCall { get; set;}

		public bool DoTrack{get;set;}
		public Android.Support.V4.App.Fragment BackFragment{ get;set;}
		protected bool DisableKillDrawables{ get; set;}
		protected bool IsFirstCycle{ get; set;}
		/// <summary>
		/// When set and returning false, lifecycle pauses and resumes are dropped; null lets all of
		/// them pass.
		/// </summary>
		protected Func<bool> FilterLifeCycleStates{ get; set;}

		protected virtual bool HasResumePauseCondition{ get { return this._hasResumePauseCondition;} }
		public bool Condition
		{
			// Has no effect until the condition stream has an observer.
			set{ if(ConditionObserver != null) ConditionObserver.OnNext (value); }
		}

		private IObserver<bool> ConditionObserver{ get; set;}
		private IEventSource<STATE> ResumePauseEvent{ get; set;}
		private IObserver<STATE> PauseResumeObserver{get;set;}

		/// <summary>
		/// Called from the constructors, so an override of HasResumePauseCondition runs before any
		/// subclass constructor body.
		/// </summary>
		private void Init()
		{
			this.IsFirstCycle = true;
			IObservable<bool> condition = null;
			if(this.HasResumePauseCondition){
				// Gated mode: the condition stream emits only what Condition is set to, so no
				// state passes until Condition is set true.
				condition = Observable.Create<bool>(observer => {
					ConditionObserver = observer;
					return System.Reactive.Disposables.Disposable.Empty;
				});
			}else{
				// Ungated mode: a single true, which CombineLatest keeps as the latest value for
				// every later state.
				condition = new bool[]{true}.ToObservable();
			}

			// PauseResumeObserver is captured when the stream is subscribed and is null until
			// then, which is why every send checks it.
			IObservable<STATE> states = Observable.Create<STATE>(observer => {
					PauseResumeObserver = observer;
					return System.Reactive.Disposables.Disposable.Empty;
			});

			// While the gate is closed, states are filtered out. When Condition turns true,
			// CombineLatest re-emits the latest state: RESUME then PAUSE sent while closed deliver
			// PAUSE on opening. DistinctUntilChanged drops a state equal to the last one
			// delivered.
			var gatedStates = condition.CombineLatest(states , (cond, val) => {return new Tuple<bool, STATE>(cond, val);})
					.Where(t => t.Item1).Select(t => t.Item2).DistinctUntilChanged();
			this.ResumePauseEvent = gatedStates.ToEvent ();
		}

		public override void OnHiddenChanged (bool hidden)
		{
			base.OnHiddenChanged (hidden);

			// Showing sends RESUME unfiltered and hiding goes through the filtered pause path, both
			// through the duplicate check, so a hide after a show is not dropped as a repeat.
			if (!hidden) {
				if (PauseResumeObserver != null)
					PauseResumeObserver.OnNext (STATE.RESUME);
			} else
				PausePreImpl ();
		}


		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			if (!DisableKillDrawables) {
				// Unbinds the drawables of the view tree except ignored ids, then detaches the
				// view from its parent.
				UIUtils.UnbindDrawables (View, this.ignoreViewToKill);
				if (this.View.Parent != null)
					((ViewGroup)this.View.Parent).RemoveView (this.View);
			}

			// True again, so the next view starts a new first cycle.
			this.IsFirstCycle = true;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			// Removing before adding keeps a single subscription if OnCreate runs again.
			this.ResumePauseEvent.OnNext -= this.HandleOnNext;
			this.ResumePauseEvent.OnNext += this.HandleOnNext;
			base.OnCreate (savedInstanceState);
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();
			this.ResumePauseEvent.OnNext -= this.HandleOnNext;
		}

		public override sealed void OnPause()
		{
			base.OnPause ();
			PausePreImpl ();
			// IsFirstCycle stays true from construction or view teardown until the first pause.
			this.IsFirstCycle = false;
		}

		void HandleOnNext (STATE obj)
		{
			if (obj == STATE.PAUSE)
				Pause ();
			else {
				if (this.DoTrack) {
					if (!IgnoreNextTrackCall)
						TrackPageVisit ();
					// The skip flag is cleared only by a fragment with DoTrack set, whether or not
					// tracking ran.
					IgnoreNextTrackCall = false;
				}
				Resume();
			}
		}
			


		private bool OnFilterLifeCycleStates()
		{
			return this.FilterLifeCycleStates == null || this.FilterLifeCycleStates ();
		}


		private void PausePreImpl()
		{
			if (OnFilterLifeCycleStates ()) {
				// The shared image cache is cleared only on a pause that passes the filter, before
				// the state is sent.
				ImageCache.INSTANCE.Clear ();

				if (PauseResumeObserver != null)
					PauseResumeObserver.OnNext (STATE.PAUSE);
			}
		}

		public override void OnResume()
		{
			base.OnResume ();

			if (OnFilterLifeCycleStates () && PauseResumeObserver != null)
				PauseResumeObserver.OnNext (STATE.RESUME);
		}

		/// <summary>
		/// Bypasses the lifecycle filter and the image cache clearing, but still goes through the
		/// condition gate and the duplicate check.
		/// </summary>
		public virtual void TriggerPause()
		{
			if (PauseResumeObserver != null)
				PauseResumeObserver.OnNext (STATE.PAUSE);
		}

		public virtual void TriggerResume()
		{
			if (PauseResumeObserver != null)
				PauseResumeObserver.OnNext (STATE.RESUME);
		}

		/// <summary>
		/// Lets a fragment reference be tested directly as a condition; it is true when non-null.
		/// </summary>
		public static implicit operator bool(ResumableFragment fragment)
		{
			return fragment != null;
		}
	}
}
