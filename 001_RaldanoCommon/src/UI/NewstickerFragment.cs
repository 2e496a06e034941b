/*
 * Runs a one-line breaking news ticker: the newsticker loader pushes title and text lists into
 * pending fields, and a chain of translate animations scrolls one text item across the view at a
 * time. At each animation end the code either swaps in the pending data or moves to the next
 * title, then posts the next Animate, so the chain continues only while isRunning is true. The
 * base class's Pause and Resume stop and restart that chain. Setup must supply the overlay image
 * ids before the view is created.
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

using CommonLibDroid;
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
	public class NewstickerFragment : ResumableFragment
	{

		private readonly string TAG = "NewstickerFragment";
		/// <summary>
		/// Milliseconds per character, before scaling by the configured animation speed; see
		/// Animate.
		/// </summary>
		private int TICKER_SPEED = 450;
				

		HorizontalScrollView scrollView;
		LinearLayout linearLayout;
		TextView newsTickerTitleLabel; 
		TextView[] tickerTextLabel;

		/// <summary>
		/// The updated* lists hold data from the last ticker event, while titles and newsText hold
		/// what is shown; UpdateTickerData copies the first pair into the second.
		/// </summary>
		List<string> updatedTitles;
		List<string> titles;
		List<string> updatedNewsText;
		List<string> newsText;

		/// <summary>
		/// Set when the pending lists differ from what is shown; read at each animation end.
		/// </summary>
		bool isUpdated = false;
		bool isRunning = false;//(stop when the phone goes in sleep)
		/// <summary>
		/// Used to index both titles and newsText, so the two lists are treated as parallel.
		/// </summary>
		int titleIndex = 0;
		Animation animation;
		LinearInterpolator interpolator;
		View view;

		/// <summary>
		/// Drawable ids for the overlay images; they stay -1 until Setup runs.
		/// </summary>
		private static int newsticker_overlay_start_id = -1;
		private static int newsticker_overlay_stop_id = -1;

		public NewstickerFragment() : base(false)
		{}

		private IEventSource<int> GlobalEvent{ get; set;}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// Subscribed here and removed in OnDestroy, so the handler lives as long as the
			// fragment, not its view.
			AppLogic.Instance.GetModule<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).TickerTextChanged += OnTickerTextChanged;
			// Starts a top news load with an empty callback; its result is not used here.
			AppLogic.Instance.GetModule<TopsLoader> (AppLogic.MODULE.TOPS_LOADER).AsyncLoadTopNews (a=>{}, true);
		}



		public override void OnDestroy ()
		{
			base.OnDestroy ();
			AppLogic.Instance.GetModule<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).TickerTextChanged -= OnTickerTextChanged;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.newsticker_fragment, container, false);
			this.scrollView = view.FindViewById<HorizontalScrollView> (Resource.Id.newsticker_scrollview);
			this.scrollView.Touch += (sender, e) =>
			{};
			this.linearLayout = view.FindViewById<LinearLayout> (Resource.Id.newsticker_layout);
			this.newsTickerTitleLabel = view.FindViewById<TextView> (Resource.Id.newsticker_title);
			// A single label; all indexing below uses element 0.
			this.tickerTextLabel = new TextView[1];
			this.tickerTextLabel [0] = view.FindViewById<TextView> (Resource.Id.newsticker_label1);
			this.tickerTextLabel.ForEach ((label) => label.Text = " ");

			view.FindViewById<ImageView>(Resource.Id.newsticker_overlay_start).SetImageResource(newsticker_overlay_start_id);
			view.FindViewById<ImageView>(Resource.Id.newsticker_overlay_end).SetImageResource(newsticker_overlay_stop_id);


			var font = GlobalConstants.Font.BERTHOLD_AKZIDENZ;
			var size = 17f;
			this.newsTickerTitleLabel.Typeface = font;
			this.newsTickerTitleLabel.SetTextColor(GlobalConstants.Color.BREAKING_NEWS_TITLE_COLOR);
			this.newsTickerTitleLabel.TextSize = size;

			foreach (var label in this.tickerTextLabel) {
				label.SetTextColor(GlobalConstants.Color.BREAKING_NEWS_TEXT_COLOR);
				label.Typeface = font;
				label.TextSize = size;
			}

			this.interpolator = new LinearInterpolator();

			return view;
		}

		public static void Setup(int newsticker_overlay_start, int newsticker_overlay_stop)
		{
			newsticker_overlay_start_id = newsticker_overlay_start;
			newsticker_overlay_stop_id = newsticker_overlay_stop;
		}




		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			// Releases the views and the animation, then drops every reference, the data lists
			// included; with updatedNewsText null, the next ticker event always counts as new.
			UIUtils.ClearAndDispose(scrollView, linearLayout,
				newsTickerTitleLabel, animation, interpolator, view);
			UIUtils.ClearAndDispose(tickerTextLabel);

			scrollView = null;
			linearLayout = null;
			newsTickerTitleLabel = null;
			tickerTextLabel = null;
			updatedTitles = null;
			titles = null;
			updatedNewsText = null;
			newsText = null;
			animation = null;
			interpolator = null;
			view = null;
		}

		//stop the anim if pause
		protected override void Pause()
		{
			// isRunning is cleared before Cancel so that an end callback from the cancelled
			// animation does not post another one.
			this.isRunning = false;
			// No animation yet, or the view is gone.
			if (this.animation != null)
				this.animation.Cancel();
		}

		//start again
		protected override void Resume()
		{
			// Restarts the chain from the current label text; new data waits for the next
			// animation end, unless a ticker event posts Animate first.
			isRunning = true;
			Animate();
		}

		public override void Refresh()
		{
			// Results come back through OnTickerTextChanged.
			AppLogic.Instance.GetModule<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).LoadNewstickerData (true);

		}

		public override void TrackPageVisit ()
		{}

		private void OnTickerTextChanged(object sender, TickerTextHasChangedEventArgs e)
		{
			// Texts are compared only when the counts match. If the counts match and any entry
			// differs, the new lists are stored and the method returns without restarting, so the
			// change shows at the next animation end. If all entries match, nothing happens. A
			// different count, or no earlier data, also stores the lists and then posts Animate.
			// Titles are never compared. Example: old [a, b], new [a, c] gives flagged but not
			// posted; new [a] gives flagged and posted.
			if (this.updatedNewsText != null && this.updatedNewsText.Count == e.Text.Count)
			{
				for (var i = 0; i < this.updatedNewsText.Count; i++)
				{
					if (!this.updatedNewsText[i].Equals(e.Text[i]))
					{
						this.updatedTitles = e.Title;
						this.updatedNewsText = e.Text;
						this.isUpdated = true;

						return;
					}
				}
				return;
			}
			else
			{
				this.updatedTitles = e.Title;
				this.updatedNewsText = e.Text;
				this.isUpdated = true;
			}

			if (this.View != null)
			{
				// Animate runs later on the view's queue, so the running state and the view are
				// checked again at that point.
				this.View.Post(() =>
					{
						if (this.isRunning && this.View != null)
							Animate();
					});
			}
		}

		//returns false if data is empty
		private bool UpdateTickerData()
		{
			// Relies on updatedTitles being non-null, which holds whenever isUpdated is set. An
			// empty list clears the flag so the current data keeps running.
			if (this.updatedTitles.Count < 1) {
				this.isUpdated = false;
				return false;
			}

			newsText = this.updatedNewsText;
			titles = this.updatedTitles;

			// Assumes newsText has at least as many entries as titles.
			if(titles.Count >= 1) {
				newsTickerTitleLabel.Text = titles[0];
				tickerTextLabel[0].Text = newsText[0];
			}

			this.isUpdated = false;
			// The new data plays from its first item.
			titleIndex = 0;

			return true;
		}

		private void Animate()
		{
			if (this.View == null)
				return;
			
			this.linearLayout.ClearAnimation();
			// Moves the layout from the label's left edge to minus its right edge, so the label
			// scrolls fully out to the left.
			this.animation = new TranslateAnimation(this.tickerTextLabel[0].Left, -this.tickerTextLabel[0].Right, 0, 0);
			this.animation.Interpolator = this.interpolator;
			// Duration grows with text length: 20 characters at speed 1.0 give 20 * 450 = 9000 ms.
			// Convert.ToInt64 rounds speed times TICKER_SPEED before the multiply, and Math.Max
			// keeps the result at least 10 ms.
			long animDuration = this.tickerTextLabel[0].Text.Length * Convert.ToInt64(AppLogic.Instance.
				GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetAnimationSpeed() * 
				this.TICKER_SPEED);
			// The fill settings hold the end position after the animation until the next one
			// starts.
			this.animation.FillEnabled = true;
			this.animation.FillAfter = true;
			this.animation.FillBefore = true;
			this.animation.Duration = Math.Max(animDuration, 10);
			this.animation.RepeatCount = 0;
			// Each Animate builds a new animation object, so these handlers are attached to that
			// object alone.
			this.animation.AnimationEnd += this.OnAnimationEnd;
			this.animation.AnimationStart += this.OnAnimationStart;
			this.linearLayout.StartAnimation(animation);
		}

		void OnAnimationStart (object sender, Android.Views.Animations.Animation.AnimationStartEventArgs e)
		{
			this.tickerTextLabel[0].Visibility = ViewStates.Visible;
		}

		private void OnAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
		{
			// Detached first so this animation's end is handled only once.
			this.animation.AnimationEnd -= this.OnAnimationEnd;
			//Hide the displayed (before animated) news, once animating is done (i don't want to see them)
			this.tickerTextLabel[0].Visibility = ViewStates.Invisible;

			// Nothing is scheduled while paused; Resume starts the chain again.
			if (this.isRunning) {
				// Pending data takes priority over advancing; if UpdateTickerData rejects an empty
				// list, the else branch keeps cycling through the old data.
				if(this.isUpdated && this.UpdateTickerData()) 
				{
					if (titles != null) {
						if(titles.Count != 1){
							// With more than one item, the label is padded by the scroll view's
							// width so each text enters from beyond the right edge.
							this.offset = scrollView.Right - scrollView.Left;
							this.tickerTextLabel [0].SetPadding(this.offset, 0, 0, 0);
						}
						this.View.Post(Animate);//Load new animation
					}


					return;
				}else{
					//otherwise update the next title and text (if some are there)
					if (titles != null && titles.Count >= 2) {
						// Wraps around: with 3 titles the index runs 0, 1, 2, 0.
						titleIndex = (titleIndex + 1) % titles.Count;
						this.newsTickerTitleLabel.Text = titles [titleIndex];
					}
					if (newsText != null) {
						// With a single title, titleIndex stays 0 and the same text repeats.
						this.tickerTextLabel [0].Text = newsText [titleIndex];
					}

					if (titles != null) {
						if(titles.Count != 1){
							this.offset = scrollView.Right - scrollView.Left;
							this.tickerTextLabel [0].SetPadding(this.offset, 0, 0, 0);
						}
						this.View.Post(Animate);//Load new animation
					}
				}


			}
		}
			
		/// <summary>
		/// Left padding in pixels applied to the label, taken from the scroll view's width.
		/// </summary>
		private int offset = 0;
	}
}
