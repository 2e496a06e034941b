/*
 * Runs a swipeable, self-rotating carousel that shows an ad banner slide and one slide for each
 * live event starting today or tomorrow. Resume wires the arrow, animation-end and rotation
 * handlers and loads the ad and the events, and Pause unhooks them. Rotation runs through a
 * Reactive sequence throttled to five seconds: StartAnimation and StopAnimation push a flag into
 * it, and each delivered true advances one slide and pushes again, so stepping continues until a
 * false arrives. Touches on an overlay reach a gesture detector for fling and tap handling, and
 * only the displayed slide and the one before it keep a loaded picture.
 */
namespace SolviRia.UI
{
	using System;
	using Android.OS;
	using Android.Views;
	using Raldano.Common.Control;
	using System.Json;
	using Android.App;
	using System.Collections.Generic;
	using Android.Content;
	using Android.Util;
	using Android.Views.Animations;
	using Android.Widget;
	using Android.Webkit;
	using Squareup.Picasso;
	using global::Android.Graphics.Drawables;
	using System.Linq;
	using Com.Galrelio.Android.Library;
	using Com.Galrelio.Android.Library.UI;
	using System.Reactive.Linq;
	using System.Reactive;

	/// <summary>
	/// Acts as the gesture listener for carousel touches and as the response handler for the ad
	/// that RefreshBanner loads.
	/// </summary>
	public class LiveGlimpseFragment : EmbeddedFragment, GestureDetector.IOnGestureListener, SASAdView.IAdResponseHandler
	{
		/// <summary>
		/// Minimum horizontal travel, in MotionEvent coordinate units, for a fling to change slide.
		/// </summary>
		private const int SWIPE_MIN_DISTANCE = 60;
		private const int SWIPE_MAX_OFF_PATH = 250;
		/// <summary>
		/// Minimum horizontal fling speed in the detector's pixels per second; a fling must exceed
		/// both this and the distance.
		/// </summary>
		private const int SWIPE_THRESHOLD_VELOCITY = 200;
		/// <summary>
		/// Quiet time in milliseconds that the throttle waits after the latest pushed flag before
		/// delivering it, so any swipe, arrow click or rotation step restarts the wait.
		/// </summary>
		private const int ROTATE_TIMEOUT = 5000;

		View view;
		TextView TopLabel;
		TextView BottomLabel;
		ViewFlipper viewFlipper;
		GestureDetector GestureDetector { get; set; }
		Animation InFromRightAnim { get; set; }
		Animation InFromLeftAnim { get; set; }
		Animation OutToLeftAnim { get; set; }
		Animation OutToRightAnim { get; set; }

		ImageButton RightArrowButton;
		ImageButton LeftArrowButton;
		RelativeLayout BannerViewContainer;
		SASBannerView BannerView;
		FrameLayout viewOverlay;

		/// <summary>
		/// Shared listener set on the overlay that forwards touch events to GestureDetector.
		/// </summary>
		SimpleOnTouchListener listener { get; set; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		/// <summary>
		/// Returning true keeps the detector tracking the gesture, so the later fling and tap
		/// callbacks can fire.
		/// </summary>
		bool GestureDetector.IOnGestureListener.OnDown(MotionEvent e)
		{
			return true;
		}

		bool GestureDetector.IOnGestureListener.OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			// False is pushed first and the resumed flag last, so the throttle delivers only the
			// latest value, five seconds after the swipe.
			StopAnimation();
			try
			{
				// A swipe that drifts more than 250 px vertically is not counted as horizontal; the
				// rotation timer is started again before the early return.
				if (Math.Abs(e1.GetY() - e2.GetY()) > SWIPE_MAX_OFF_PATH)
				{
					StartAnimation();
					return false;
				}
				// right to left swipe
				if (e1.GetX() - e2.GetX() > SWIPE_MIN_DISTANCE && Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY)
				{
					// Example: a start at x 300 and an end at x 200 with velocity -500 gives 100 >
					// 60 and 500 > 200, so the next slide comes in from the right.
					SwipeLeft();
				}
				else if (e2.GetX() - e1.GetX() > SWIPE_MIN_DISTANCE && Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY)
				{
					SwipeRight();
				}
			}
			catch (Exception)
			{
				// nothing
			}
			StartAnimation();
			return false;
		}

		void StartAnimation()
		{
			// The observer exists only once the throttled sequence is subscribed, so earlier calls
			// do nothing; pushing IsResumed means a paused fragment schedules no further step.
			if (RotationSwipeObserver != null)
				RotationSwipeObserver.OnNext(IsResumed);
		}

		/// <summary>
		/// Moves forward with the right-to-left slide animations; ViewFlipper wraps from the last
		/// child back to the first.
		/// </summary>
		void SwipeLeft()
		{
			SetAnimationDirection();
			viewFlipper.ShowNext();
		}

		void SwipeRight()
		{
			SetAnimationDirection(true);
			viewFlipper.ShowPrevious();
		}

		void GestureDetector.IOnGestureListener.OnLongPress(MotionEvent e)
		{
		}

		bool GestureDetector.IOnGestureListener.OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{
			return false;
		}

		void GestureDetector.IOnGestureListener.OnShowPress(MotionEvent e)
		{
		}

		/// <summary>
		/// The tap applies to the displayed slide: event slides carry a ViewHolder tag and open the
		/// event detail after tracking, while the banner slide has no tag and opens the ad's click
		/// URL once an ad element is loaded.
		/// </summary>
		bool GestureDetector.IOnGestureListener.OnSingleTapUp(MotionEvent e)
		{
			if (View != null)
			{
				var holder = viewFlipper.CurrentView.Tag as ViewHolder;
				if (holder != null)
				{
					Raldano.Common.Control.OmnitureHelper.TrackAction("carousel click", 
						"livevent.assetid", holder.LiveEvent.AssetID.ToString(),
						"livevent.appixid", holder.LiveEvent.ApixID.ToString(),
						"livevent.title", holder.LiveEvent.Title);
					(Activity as MainActivity).HomeFragment.OpenLiveDetail(holder.LiveEvent);
				}
				else if (BannerView.MAdElement != null)
				{
					BannerView.Open(BannerView.MAdElement.ClickUrl);
				}
			}
			return false;
		}

		IObserver<bool> AnimimationContinueObserver { get; set; }

		IObserver<bool> RotationSwipeObserver { get; set; }

		IEventSource<bool> AnimimationContinueEvent { get; set; }

		IEventSource<bool> RotationSwipeEvent { get; set; }

		/// <summary>
		/// The flipper starts with only the banner slide; CreateUpdateViews adds the event slides
		/// later.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.LiveGlimpseFragment, container, false);
			viewFlipper = view.FindViewById<ViewFlipper>(Resource.Id.live_glimpse_flipper);
			RightArrowButton = view.FindViewById<ImageButton>(Resource.Id.liveRightArrow);
			LeftArrowButton = view.FindViewById<ImageButton>(Resource.Id.liveLeftArrow);

			viewFlipper.RemoveAllViews();
			BannerViewContainer = inflater.Inflate(Resource.Layout.LiveBannerLayout, null, false) as RelativeLayout;
			BannerView = BannerViewContainer.FindViewById<SASBannerView>(Resource.Id.banner_view);
			TopLabel = BannerViewContainer.FindViewById<TextView>(Resource.Id.dfp_top_text);
			BottomLabel = BannerViewContainer.FindViewById<TextView>(Resource.Id.dfp_bottom_text);

			BannerViewContainer.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			viewFlipper.AddView(BannerViewContainer);

			GestureDetector = new GestureDetector(Activity, this);
			InFromRightAnim = Android.Views.Animations.AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_right);
			InFromLeftAnim = Android.Views.Animations.AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_left);
			OutToLeftAnim = Android.Views.Animations.AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_out_left);
			OutToRightAnim = Android.Views.Animations.AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_out_right);

			// The Create callback stores its observer so other methods can push flags; Throttle
			// emits a value only after five seconds with no newer one, and ToEvent exposes the
			// result as the event Resume subscribes to.
			RotationSwipeEvent = Observable.Create<bool>(observer =>
			{
				RotationSwipeObserver = observer;
				return global::System.Reactive.Disposables.Disposable.Empty;
			}).Throttle(TimeSpan.FromMilliseconds(ROTATE_TIMEOUT)).ToEvent();

			listener = new SimpleOnTouchListener(GestureDetector);
			viewOverlay = view.FindViewById<FrameLayout>(Resource.Id.liveFragmentOverlay);
			viewOverlay.SetOnTouchListener(listener);

			LoadDefaultBannerText();

			return view;
		}

		async void LoadDefaultBannerText()
		{
			var topText = await AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetStringAsync("defTopText");
			// The bottom text is a format string that receives the country code as its first
			// argument.
			var bottomText = string.Format(AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("defBottomText"), AppLogic.Instance.CountryCode);

			// The view may have been destroyed (and the field nulled) while the text was awaited.
			if (view != null)
			{
				TopLabel.Text = topText;
				BottomLabel.Text = bottomText;
			}
		}

		/// <summary>
		/// Depth-first search that checks the view itself, then its children in order, and returns
		/// the first WebView found or null.
		/// </summary>
		WebView SearchWebView(View view)
		{
			if (view is WebView) return view as WebView;
			if (view is ViewGroup)
			{
				var group = view as ViewGroup;
				for (var i = 0; i < group.ChildCount; i++)
				{
					var child = group.GetChildAt(i);
					var top = SearchWebView(child);
					if (top != null) return top;
				}
			}
			return null;
		}


		/// <summary>
		/// Sets the shared gesture listener on the view and recursively on every descendant, so
		/// touches on any of them are first offered to the gesture detector.
		/// </summary>
		void DisableAllClicksOnSubviews(View view)
		{
			if (view != null)
			{
				view.SetOnTouchListener(listener);
			}
			if (view is ViewGroup)
			{
				var group = view as ViewGroup;
				for (var i = 0; i < group.ChildCount; i++)
				{
					var child = group.GetChildAt(i);
					DisableAllClicksOnSubviews(child);
				}
			}
		}

		#region implemented abstract members of IAdResponseHandler

		/// <summary>
		/// The labels are hidden inside a post to the UI thread, and View is checked again there
		/// because the view can be destroyed before the post runs.
		/// </summary>
		public void AdLoadingCompleted(Com.Galrelio.Android.Library.Model.SASAdElement p0)
		{
			if (View != null)
			{
				view.Post(delegate
				{
					if (View != null)
						TopLabel.Visibility = BottomLabel.Visibility = ViewStates.Gone;
				});
			}
		}

		/// <summary>
		/// With nothing done here, a failed ad leaves the default labels from LoadDefaultBannerText
		/// visible.
		/// </summary>
		public void AdLoadingFailed(Java.Lang.Exception p0)
		{
		}

		#endregion

		/// <summary>
		/// Handlers are attached here and removed in Pause, so a paused fragment gets no rotation,
		/// click or animation-end callbacks; adding the OnNext handler subscribes the throttled
		/// sequence and sets RotationSwipeObserver.
		/// </summary>
		protected override void Resume()
		{
			RotationSwipeEvent.OnNext += HandleRotationAnimationTimed;
			// When an in-animation ends, LoadCurrentPict loads pictures for the newly displayed
			// child.
			InFromRightAnim.AnimationEnd += HandleAnimationEnd;
			InFromLeftAnim.AnimationEnd += HandleAnimationEnd;
			RightArrowButton.Click += HandleRightArrowClick;
			LeftArrowButton.Click += HandleLeftArrowClick;
			RefreshBanner();
			Refresh();
			// force start of animation
			View.Post(delegate
			{
				StartAnimation();
			});
		}

		public override void TrackPageVisit()
		{
			// page tracking is not needed here
		}

		void RefreshBanner()
		{
			var settings = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings();
			// int.Parse throws FormatException if siteId or formatId is not numeric; the result
			// comes back through AdLoadingCompleted or AdLoadingFailed.
			BannerView.LoadAd(int.Parse(settings.GetString("siteId")), settings.GetString("pageId"), int.Parse(settings.GetString("formatId")), true, "", this);
		}

		void HandleAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
		{
			LoadCurrentPict();
		}

		/// <summary>
		/// Only the displayed child and the one before it fall in [minIndex, maxIndex), because
		/// maxIndex is exclusive. Example: child 2 of 5 gives minIndex 1 and maxIndex 3, so
		/// children 1 and 2 load while 0, 3 and 4 return to the placeholder. Slides without a
		/// ViewHolder, such as the banner, are skipped.
		/// </summary>
		void LoadCurrentPict()
		{
			int index = viewFlipper.DisplayedChild;
			var maxIndex = Math.Min(index + 1, viewFlipper.ChildCount);
			var minIndex = Math.Max(index - 1, 0);
			for (var k = 0; k < viewFlipper.ChildCount; k++)
			{
				var child = viewFlipper.GetChildAt(k);
				var imgHolder = child.Tag as ViewHolder;
				if (imgHolder != null)
					using (var image = imgHolder.GetView<ImageView>(Resource.Id.image))
					{
						if (k >= minIndex && k < maxIndex)
						{
							// ViewHolder.OnSuccess sets CurrentImgUrl, so a picture already shown
							// is not requested again.
							if (imgHolder.ImgUrl == imgHolder.CurrentImgUrl)
							{
								continue;
							}
							Squareup.Picasso.PicExt.Default().Load(imgHolder.ImgUrl).Placeholder(Resource.Mipmap.default_image).Fit().CenterCrop().Into(image, imgHolder);
						}
						else
						{
							using (var d = image.Drawable)
							{
								if (d != null)
								{
									// Clearing CurrentImgUrl makes the picture load again when
									// this slide comes back into range; the old drawable's
									// callback is detached.
									image.SetImageResource(Resource.Mipmap.default_image);
									d.SetCallback(null);
									imgHolder.CurrentImgUrl = null;
								}
							}
						}
					}
			}
		}

		/// <summary>
		/// The post and the View check cover a view lost before the post runs; stopping and then
		/// starting resets the rotation wait.
		/// </summary>
		void HandleLeftArrowClick(object sender, EventArgs e)
		{
			View.Post(delegate
			{

				if (this.View != null)
				{
					StopAnimation();
					SwipeRight();
					StartAnimation();
				}
			});
		}
		void HandleRightArrowClick(object sender, EventArgs e)
		{
			View.Post(delegate
			{
				if (this.View != null)
				{
					StopAnimation();
					SwipeLeft();
					StartAnimation();
				}
			});
		}

		/// <summary>
		/// Detaches what Resume attached, then pushes false through StopAnimation.
		/// </summary>
		protected override void Pause()
		{
			RotationSwipeEvent.OnNext -= HandleRotationAnimationTimed;
			RightArrowButton.Click -= HandleRightArrowClick;
			LeftArrowButton.Click -= HandleLeftArrowClick;
			InFromRightAnim.AnimationEnd -= HandleAnimationEnd;
			InFromLeftAnim.AnimationEnd -= HandleAnimationEnd;
			StopAnimation();
		}

		public override void Refresh()
		{
			LoadLiveEvents();
		}

		/// <summary>
		/// Keeps events starting from local midnight today up to, but not including, midnight two
		/// days later, which covers today and tomorrow. Nothing changes when the loader is missing,
		/// the result is null or empty, or the view is gone after the await.
		/// </summary>
		async void LoadLiveEvents()
		{
			var liveLoader = AppLogic.Instance.GetModule<LiveLoader>(AppLogic.MODULE.LIVE_LOADER);
			if (liveLoader != null)
			{
				var result = await liveLoader.GetLiveEventsAsync(false);
				if (View != null && result != null && result.Count > 0)
				{
					var now = DateTime.Now;
					var today = new DateTime(now.Year, now.Month, now.Day);
					var dayAfterTomorrow = today.AddDays(2);
					var currentEvents = result.Where(ev => ev.StartDate >= today && ev.StartDate < dayAfterTomorrow).ToList();
					CreateUpdateViews(currentEvents);

				}
			}
		}

		/// <summary>
		/// The banner is removed so the child count equals the number of event slides; surplus
		/// slides are cut from the end, missing ones are inflated, and each slide is refilled by
		/// position. Example: 3 events and 5 children leave 4, one is cut at index 3, and the
		/// banner returns at index 1, giving event, banner, event, event. An empty list leaves the
		/// flipper untouched.
		/// </summary>
		void CreateUpdateViews(List<LiveEvent> currentEvents)
		{
			if (currentEvents != null && currentEvents.Count > 0 && View != null)
			{
				viewFlipper.RemoveView(BannerViewContainer);
				if (viewFlipper.ChildCount > currentEvents.Count)
				{
					var max = viewFlipper.ChildCount;
					viewFlipper.RemoveViews(currentEvents.Count, max - currentEvents.Count);
				}
				else if (viewFlipper.ChildCount < currentEvents.Count)
				{
					var startIndex = viewFlipper.ChildCount;
					var c = currentEvents.Count - viewFlipper.ChildCount;
					while (c-- > 0)
					{
						var view = View.Inflate(this.View.Context, Resource.Layout.LiveGlimpseItem, null);
						var top = view.FindViewById<TextView>(Resource.Id.dfp_top_text);
						var bottom = view.FindViewById<TextView>(Resource.Id.dfp_bottom_text);
						bottom.Typeface = top.Typeface = Raldano.Common.UI.GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
						bottom.SetTextSize(ComplexUnitType.Dip, 16);
						top.SetTextSize(ComplexUnitType.Dip, 16);
						view.Tag = new ViewHolder(view, startIndex++);
						viewFlipper.AddView(view);
					}
				}
				for (var i = 0; i < currentEvents.Count; i++)
				{
					var liveEvent = currentEvents[i];
					var view = viewFlipper.GetChildAt(i);
					var holder = view.Tag as ViewHolder;
					using (var titleView = holder.GetView<TextView>(Resource.Id.dfp_top_text))
					{
						titleView.Text = liveEvent.Title;
					}
					using (var dateView = holder.GetView<TextView>(Resource.Id.dfp_bottom_text))
					{
						// Shows the start day.month.two-digit year and hour:minute, a dash, the
						// end hour:minute and the literal Uhr.
						dateView.Text = liveEvent.StartDate.ToString(@"dd.MM.yy, H:mm") + " - " + liveEvent.EndDate.ToString(@"H:mm") + " Uhr";
					}
					if (liveEvent.Pictures != null && liveEvent.Pictures.Count > 0)
					{
						// Picks the widest picture, and the later one wins on equal widths; widths
						// 320, 640, 640 choose the last.
						holder.ImgUrl = liveEvent.Pictures.Aggregate((i1, i2) => { return i1.Width > i2.Width ? i1 : i2; }).ImageURL;
					}
					else
					{
						holder.ImgUrl = null;
					}
					holder.LiveEvent = liveEvent;
				}
				viewFlipper.AddView(BannerViewContainer, 1);
				// LoadCurrentPict is called here because picture loads otherwise happen only after
				// an animation ends.
				viewFlipper.ClearAnimation();
				viewFlipper.SetAnimateFirstView(false);
				LoadCurrentPict();
				if (currentEvents.Count > 0)
				{
					StartAnimation();
				}
				else StopAnimation();
			}
		}

		void SetAnimationDirection(bool directionInverse = false)
		{
			viewFlipper.InAnimation = directionInverse ? InFromLeftAnim : InFromRightAnim;
			viewFlipper.OutAnimation = directionInverse ? OutToRightAnim : OutToLeftAnim;
		}

		void StopAnimation()
		{
			viewFlipper.ClearAnimation();
			if (RotationSwipeObserver != null)
			{
				RotationSwipeObserver.OnNext(false);
			}
		}

		/// <summary>
		/// Throttle delivers on a scheduler thread, so the step is posted to the UI thread. A true
		/// with more than one child advances one slide and pushes IsResumed again, which schedules
		/// the next step five seconds later; a false or a single slide ends the loop.
		/// </summary>
		void HandleRotationAnimationTimed(bool keepRotating)
		{
			if (keepRotating && viewFlipper.ChildCount > 1)
			{
				View.Post(delegate
				{
					if (this.View != null)
					{
						SetAnimationDirection(false);
						viewFlipper.ShowNext();
						if (RotationSwipeObserver != null)
							RotationSwipeObserver.OnNext(IsResumed);
					}
				});
			}
		}

		/// <summary>
		/// After disposal the fields are nulled, so the null checks in the async and posted
		/// callbacks see the view as gone.
		/// </summary>
		public override void OnDestroyView()
		{
			base.OnDestroyView();

			Raldano.Common.UI.UIUtils 
				.ClearAndDispose(RightArrowButton, LeftArrowButton, viewFlipper, 
								 GestureDetector, listener, view, OutToLeftAnim, 
				                 OutToRightAnim, InFromLeftAnim, InFromRightAnim, 
				                 viewOverlay, TopLabel, BottomLabel, BannerView,
				                 BannerViewContainer);
			view = null;
			viewFlipper = null;
			GestureDetector = null;
			listener = null;
			RightArrowButton = LeftArrowButton = null;
			InFromRightAnim = InFromLeftAnim = OutToRightAnim = OutToLeftAnim = null;
			viewOverlay = null;
			TopLabel = BottomLabel = null;
			BannerView = null;
			BannerViewContainer = null;
		}

		#region ViewHolder
		/// <summary>
		/// Holds the slide's view, its event, and the requested and last loaded picture URLs, and
		/// receives Picasso's load result.
		/// </summary>
		private class ViewHolder : Java.Lang.Object, ICallback
		{
			View view;
			public string ImgUrl { get; set; }

			public int Index { get; private set; }

			public LiveEvent LiveEvent { get; set; }

			public string CurrentImgUrl { get; set; }

			public ViewHolder(View view, int index)
			{
				this.view = view;
			}

			/// <summary>
			/// Returns null when the holder has no view, which OnError and OnSuccess check for.
			/// </summary>
			public T GetView<T>(int resourceId) where T : View
			{
				if (view == null)
				{
					return null;
				}
				return view.FindViewById<T>(resourceId);
			}

			#region ICallback implementation
			/// <summary>
			/// A failed load hides the image and leaves CurrentImgUrl as it was.
			/// </summary>
			public void OnError()
			{
				using (var image = this.GetView<Android.Widget.ImageView>(Resource.Id.image))
				{
					if (image != null)
						image.Visibility = ViewStates.Invisible;
				}
			}

			/// <summary>
			/// Recording the URL lets LoadCurrentPict skip this slide until ImgUrl changes or the
			/// slide leaves the loaded range.
			/// </summary>
			public void OnSuccess()
			{
				using (var image = this.GetView<Android.Widget.ImageView>(Resource.Id.image))
				{
					if (image != null)
					{
						image.Visibility = ViewStates.Visible;
						CurrentImgUrl = ImgUrl;
					}
				}
			}
			#endregion
		}
		#endregion


		public class SimpleOnTouchListener : Java.Lang.Object, View.IOnTouchListener
		{
			GestureDetector detector;
			public SimpleOnTouchListener(GestureDetector detector)
			{
				this.detector = detector;
			}

			/// <summary>
			/// Forwards only while the view is shown, and returns the detector's result to consume
			/// the event; because OnDown returns true, the rest of a gesture after the press
			/// reaches the detector.
			/// </summary>
			public bool OnTouch(View v, MotionEvent e)
			{
				if (v.IsShown && detector.OnTouchEvent(e))
					return true;
				else
					return false;
			}
		}
	}
}
