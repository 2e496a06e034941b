/*
 * Runs the app's main screen: a home fragment with navigation fragments stacked above it, a custom
 * action bar holding a back button, and a title bar laid over the window. OnCreate checks the
 * shared app logic first. If it is not running, the activity keeps its intent in a static field,
 * starts the package's launch activity and finishes, and the next instance takes that intent back.
 * The action-bar back button and the device back key both go through DoAnimatedStackBack, which
 * slides the top NavigationFragment away before popping it. While that runs, BackEnabled is false,
 * which also blocks menu callbacks. On each start, an "id" query parameter in the intent's data
 * opens a detail view.
 */
using System;
using System.Collections.Generic;


using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.OS;
using Android.Provider;

using Java.Lang;

using Raldano.Common.Control;
using Raldano.Common.UI;

using Xamarin.NineOldAndroids.Animations;
using Xamarin.NineOldAndroids.Views;


namespace SolviRia.UI
{
    [Activity(Label = "RenteTor", Theme = "@style/Theme.AppCompat", LaunchMode = LaunchMode.SingleTop)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "http", DataHost = "www.streaming-guide.example", DataPath = "/rentetor/rentetor.html")]
    public class MainActivity : ActionBarActivity
	{
		private const string HOME_FRAGMENT_TAG = "home_fragment";
		// Static so it outlives the finished instance; OnCreate of a later instance adopts it, and
		// HandleIntent clears it.
		private static Intent oldIntent;
		// When set, OnCreateOptionsMenu passes the menu through it and gives the base whatever
		// menu it returns.
		public Func<IMenu, IMenu> CreateMenu;
        // When set, receives the id of each selected item, but only while BackEnabled is true.
        public Func<int,bool> MenuOptionClick;

        private ObjectAnimator fadeAnim;
		private ScreenReceiver mReceiver;
		// Backs the IsDestroyed override; OnCreate sets it false and OnDestroy sets it true, and
		// HandleBackAnimationEnd's deferred work checks it.
		private bool destroyed;

		#region Life-Cycle
		public ImageButton BackButton { get; private set; }

		public HomeFragment HomeFragment  { get; set; }
		private AndroidLocationProvider AndroidLocationProvider { get; set; }

		// Reads false and ignores writes until OnCreate has built BackButton; hiding uses Gone, so
		// the button takes no space.
		public bool BackButtonShown
		{
			get { return this.BackButton != null && this.BackButton.Visibility == ViewStates.Visible; }

			set
			{
				if (this.BackButton != null)
					this.BackButton.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
			}
		}

        // Both constructors prepare HomeFragment, so it is set before OnCreate adds it or
        // HandleIntent uses it.
        public MainActivity()
            : base()
        {
            InitHomeFragment();
        }

        public MainActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) 
            : base(javaReference, transfer) 
        {
            InitHomeFragment();
        }

        void InitHomeFragment()
        {
            // Reuses a home fragment the manager already holds under the tag; one restored from
            // saved state is only there after base.OnCreate, so OnCreate takes it then.
            HomeFragment = this.SupportFragmentManager.FindFragmentByTag(HOME_FRAGMENT_TAG) as HomeFragment;
            if (HomeFragment == null)
            {
                HomeFragment = new HomeFragment();
            }
        }

        // The home fragment is released before the base disposes the activity itself.
        protected override void Dispose(bool disposing)
        {
            UIUtils.ClearAndDispose(HomeFragment);
            HomeFragment = null;

            base.Dispose(disposing);
        }

		public override bool OnCreateOptionsMenu(IMenu menu)
		{

			if (CreateMenu != null)
				return base.OnCreateOptionsMenu(CreateMenu(menu));

			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (MenuOptionClick != null)
			{
				// With a callback set, the item always counts as handled, even when the callback
				// is skipped during a back animation, so base handling never runs.
				if (BackEnabled)
					MenuOptionClick(item.ItemId);
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		// With SingleTop, a new view intent for the top instance lands here; it is only stored,
		// and HandleIntent reads it in OnStart.
		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);

			this.Intent = intent;

		}

		// For data with the query id=42, GetQueryParameter gives "42" and the detail opens; a
		// missing or empty id opens nothing, but the intent is still cleared once it has data.
		private void HandleIntent(Intent intent)
		{
			if (intent != null && intent.Data != null)
			{
				// open detail with ID
				var id = intent.Data.GetQueryParameter("id");
				if (id != null && id.Length > 0)
				{
                    HomeFragment.ShowDetailExternal(id);
				}

				//clear intent data to prevent replaying action after activity recreation, e.g. after theme change
				this.Intent = null;
			}

			// ensure old intent is cleared
			oldIntent = null;
		}

		#endregion

		#region menu handling

		// The animator is created once on TitleView and pulses alpha 1 → 0.3 → 1 every 1500 ms
		// forever; Cancel before Start restarts a running pulse from the beginning.
		public void StartNavBarAnimation()
		{
			if (fadeAnim == null)
			{
				fadeAnim = ObjectAnimator.OfFloat(TitleView, "alpha", new[] { 1f, 0.3f, 1f });
				fadeAnim.SetDuration(1500);
				fadeAnim.RepeatMode = ValueAnimator.RepeatModeRestart;
				fadeAnim.RepeatCount = ValueAnimator.Infinite;
			}

			fadeAnim.Cancel();
			fadeAnim.Start();

		}

		// End sets the last keyframe, alpha 1, so the title is fully visible after stopping.
		public void StopNavBarAnimation()
		{
			if (fadeAnim != null)
				fadeAnim.End();
		}

		#endregion

		#region back animation

		private ImageView TitleView { get; set; }

		public override bool IsDestroyed { get { return destroyed; } }
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
            System.Console.WriteLine("AppLogic.IsInstantiated=" + AppLogic.IsInstantiated.ToString());
            // Without running app logic, nothing below is set up; the launch intent restarts the
            // app, and the current intent waits in oldIntent for the next instance.
            if (!AppLogic.IsInstantiated || !AppLogic.Instance.IsRunning)
            {
                oldIntent = Intent;
                Intent i = AppLogic.Context.PackageManager.GetLaunchIntentForPackage(AppLogic.Context.PackageName);
                AppLogic.Context.StartActivity(i);
                Finish();
                return;
            }


            if (oldIntent != null)
            {
                Intent = oldIntent;
            }

			//initialize
			destroyed = false;
			// Content is inflated inside a wrapper that is returned here, so the title bar can be
			// added to it further down.
			var wrapper = SetContentViewWithWrapper(Resource.Layout.Main);

			Raldano.Common.Control.OmnitureHelper.Initialize(this.ApplicationContext);

			// The back button is built in code and becomes the action bar's custom view, 2 dip
			// from the left and vertically centred.
			BackButton = new ImageButton(this);
			BackButton.SetImageResource(SolviRia.Resource.Drawable.rentetor_back_arrow);
			BackButton.SetScaleType(ImageView.ScaleType.Center);
			BackButton.SetBackgroundColor(Android.Graphics.Color.Transparent);


			using(var wrapperView = new RelativeLayout(this))
			{
				using (var btnLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent))
				{
					btnLayoutParams.LeftMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 2, Resources.DisplayMetrics);
					btnLayoutParams.AddRule(LayoutRules.AlignParentLeft);
					btnLayoutParams.AddRule(LayoutRules.CenterVertical);
					wrapperView.AddView(BackButton, btnLayoutParams);
				}

				using (var wrapperParams = new global::Android.Support.V7.App.ActionBar.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent))
				{
					this.SupportActionBar.SetCustomView(wrapperView, wrapperParams);
				}

				// Background and title are removed from the action bar; the visible bar is the
				// title overlay added below.
				this.SupportActionBar.SetBackgroundDrawable(null);
				this.SupportActionBar.SetDisplayShowTitleEnabled(false);
			}

			// Starts hidden; other code shows it through BackButtonShown.
			BackButtonShown = false;
			BackButton.Click += HandleBackButtonClick;


			// An activity recreated from saved state (e.g. after rotation) has its home fragment
			// back under the tag from base.OnCreate; that one is kept and none is added.
			var restoredHomeFragment = this.SupportFragmentManager.FindFragmentByTag(HOME_FRAGMENT_TAG) as HomeFragment;
			if (restoredHomeFragment != null)
			{
				HomeFragment = restoredHomeFragment;
			}
			else
			{
				Android.Support.V4.App.FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();
				transaction.Add(SolviRia.Resource.Id.container, HomeFragment, HOME_FRAGMENT_TAG);
				transaction.CommitAllowingStateLoss();
			}

            // Back navigation is allowed only once the home fragment is in place.
            BackEnabled = true;
            
            AndroidLocationProvider = new AndroidLocationProvider(this);

            using (var titleWrapper = new FrameLayout(this) { })
            {
                titleWrapper.SetBackgroundResource(Resource.Drawable.action_bar_bg);

                TitleView = new ImageView(this);

                using (var titleIconLayoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent))
                {
                    TitleView.LayoutParameters = titleIconLayoutParams;
                }

                TitleView.SetScaleType(ImageView.ScaleType.Center);
                TitleView.SetImageResource(Resource.Drawable.rentetor_actionbar_rentetor_logo);


                titleWrapper.AddView(TitleView);

                // The overlay is 60 dip high and pushed down by the status bar height; added after
                // the content, it draws on top of it.
                using (var wrapperViewLayout = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, UIUtils.ToDip(60, this)))
                {
                    wrapperViewLayout.TopMargin = GetStatusBarHeight();
                    titleWrapper.LayoutParameters = wrapperViewLayout;
                }

                wrapper.AddView(titleWrapper);
            }

            // Registered for screen on and off; OnDestroy unregisters the same receiver.
            IntentFilter screenStateFilter = new IntentFilter(Intent.ActionScreenOn);
            screenStateFilter.AddAction(Intent.ActionScreenOff);
            mReceiver = new ScreenReceiver();
            RegisterReceiver(mReceiver, screenStateFilter);
		}

		// Asks the platform for its status_bar_height dimension; gives 0 when no such resource is
		// found.
		private int GetStatusBarHeight()
		{
			var result = 0;
			var resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");
			if (resourceId > 0)
			{
				result = Resources.GetDimensionPixelSize(resourceId);
			}
			return result;
		}

		private RelativeLayout SetContentViewWithWrapper(int resContent)
		{
			// Moves the decor's only content child under a new RelativeLayout. Views added to the
			// wrapper later, like the title bar, can then overlay the whole window.
			ViewGroup decor = (ViewGroup)this.Window.DecorView;
			View child = decor.GetChildAt(0);
			decor.RemoveAllViews();
			RelativeLayout wrapperView = new RelativeLayout(this);
            wrapperView.Id = Resource.Id.fragment;
			decor.AddView(wrapperView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			wrapperView.AddView(child, child.LayoutParameters);

			// The layout goes into the second child of the moved decor child, taken here as the
			// content area; a decor shaped differently makes these casts or indexes fail.
			this.LayoutInflater.Inflate(resContent, (ViewGroup)((ViewGroup)wrapperView.GetChildAt(0)).GetChildAt(1));

			return wrapperView;
		}

		// The route to the action bar view is chosen by API level: from Honeycomb up to before
		// JellyBeanMr2, from JellyBeanMr2 on, and below Honeycomb.
		private ViewGroup GetActionBarView(ViewGroup wrapperView)
		{
			if (Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.Honeycomb && Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.JellyBeanMr2)
			{
				return (ViewGroup)((LinearLayout)wrapperView.GetChildAt(0)).GetChildAt(1);
			}
			else if (Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.JellyBeanMr2)
			{
				return (ViewGroup)((ViewGroup)wrapperView.GetChildAt(0)).GetChildAt(0);
			}
			else
			{
				return (ViewGroup)((LinearLayout)((FrameLayout)wrapperView.GetChildAt(0)).GetChildAt(0)).GetChildAt(1);
			}
		}

		#endregion

		#region private interface

		private void HandleBackButtonClick(object sender, EventArgs e)
		{
			DoAnimatedStackBack();
		}

		private void DoAnimatedStackBack()
		{
			if (BackEnabled)
			{
				// The chained assignment gives BackEnabled and BackButton.Enabled the same value
				// and TitleView.Clickable the opposite one.
				if (this.SupportFragmentManager.BackStackEntryCount > 0)
				{

					// disable back button
					TitleView.Clickable = !(BackButton.Enabled = BackEnabled = false);

					Android.Support.V4.App.FragmentManager.IBackStackEntry backStackEntry = this.SupportFragmentManager.GetBackStackEntryAt(this.SupportFragmentManager.BackStackEntryCount - 1);
					// The top fragment is found by the back stack entry's name, so pushed
					// fragments must use that name as their tag.
					Android.Support.V4.App.Fragment fragment = this.SupportFragmentManager.FindFragmentByTag(backStackEntry.Name);

                    // A NavigationFragment slides right by its own width over 500 ms, and the pop
                    // waits for HandleBackAnimationEnd; without a view it pops at once. Other
                    // fragments go back through the base straight away.
                    if (fragment is NavigationFragment)
                    {
                        if (fragment.View != null)
                        {
                            Xamarin.NineOldAndroids.Views.ViewPropertyAnimator.Animate(fragment.View)
                                .TranslationXBy(fragment.View.Width)
                                .SetDuration(500)
                                .SetListener(new Com.FortySevenDeg.SwipeListView.AnimatorEndedListenerAdapterWrapper((animator) =>
                                {
                                    HandleBackAnimationEnd(null, null);
                                }));
                        }
                        else
                            HandleBackAnimationEnd(null, null);
                       
                    }
                    else
                    {
                        base.OnBackPressed();
                        // reenable back button
                        TitleView.Clickable = !(BackButton.Enabled = BackEnabled = true);
                    }
				}
				else
				{
					base.OnBackPressed();

					// reenable back button
					TitleView.Clickable = !(BackButton.Enabled = BackEnabled = true);
				}
			}
			else // dismiss alert on back-button
			{
				// While back is disabled, the back action only dismisses the current alert, if
				// there is one.
				var alert = AlertFragment.CurrentAlertFragment;
				if (alert != null)
					alert.Dismiss();
			}
		}

		public bool BackEnabled { get; set; }

		#endregion

		#region Abstract & Virtual Methods

		// After destroyed is set, a pending UI-thread action from HandleBackAnimationEnd skips its
		// work instead of touching the nulled TitleView.
		protected override void OnDestroy()
		{
			base.OnDestroy();

			if(mReceiver != null)
				UnregisterReceiver(mReceiver);

			if(BackButton != null)
				BackButton.Click -= HandleBackButtonClick;

			UIUtils.ClearAndDispose(AndroidLocationProvider, TitleView, fadeAnim, mReceiver);

			AndroidLocationProvider = null;
			TitleView = null;
			fadeAnim = null;
			BackButton = null;
			mReceiver = null;
			destroyed = true;
		}

		public override void OnBackPressed()
		{
			DoAnimatedStackBack();
		}


		// Pops the top entry and also removes its fragment, then executes pending transactions on
		// the UI thread so the count is current. With entries A and B, B goes, the count is 1 and
		// A becomes the top; with the count at 0, the home tag is used. A navigation fragment on
		// top gets OnResume, and back is enabled again.
		private void HandleBackAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
		{
			if (this.SupportFragmentManager.BackStackEntryCount > 0)
			{
				Android.Support.V4.App.FragmentManager.IBackStackEntry backStackEntry = this.SupportFragmentManager.GetBackStackEntryAt(this.SupportFragmentManager.BackStackEntryCount - 1);
				var frag = this.SupportFragmentManager.FindFragmentByTag(backStackEntry.Name);
				this.SupportFragmentManager.PopBackStack();
                if (frag != null)
                {
                    var trans = this.SupportFragmentManager.BeginTransaction();
                    trans.Remove(frag);
                    trans.CommitAllowingStateLoss();
                }
			}
			RunOnUiThread(() =>
			{
				if (!destroyed)
				{
					this.SupportFragmentManager.ExecutePendingTransactions();

					string fragTag = this.SupportFragmentManager.BackStackEntryCount == 0 ? HOME_FRAGMENT_TAG : this.SupportFragmentManager.GetBackStackEntryAt(this.SupportFragmentManager.BackStackEntryCount - 1).Name;
					var fragment = this.SupportFragmentManager.FindFragmentByTag(fragTag);

                    if (fragment is NavigationFragment || fragment is NavigationRootFragment)
					    (fragment as Raldano.Common.UI.ResumableFragment).OnResume();

					// reenable back button
					TitleView.Clickable = !(BackButton.Enabled = BackEnabled = true);
				}
			});
        }

        protected override void OnResume()
        {
            OmnitureHelper.CollectLifeCycleData();

            // The app logic gets this activity as current before base resume runs.
            AppLogic.Instance.CurrentActivity = this;
            base.OnResume();
        }

        protected override void OnPause()
        {
            OmnitureHelper.PauseCollectingLifeCycleData();
            base.OnPause();
        }

		// The location provider follows the activity's start and stop.
		protected override void OnStop()
		{
			AndroidLocationProvider.OnStop();

			base.OnStop();
		}

		protected override void OnStart()
		{
			base.OnStart();

			AndroidLocationProvider.OnStart();

			// Runs on every start, but the intent is nulled once handled, so a later start does
			// not open the detail again.
			HandleIntent(Intent);
		}

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The provider gets the result code first and the request code second.
            AndroidLocationProvider.OnActivityResult(resultCode, requestCode);
        }

		#endregion
	}
}
