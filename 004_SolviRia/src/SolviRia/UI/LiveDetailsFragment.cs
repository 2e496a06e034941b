/*
 * Shows one live event: title, category icon, time range, the widest picture, the channel icon and
 * a styled subtitle and description, plus share and favourite actions in the host MainActivity's
 * menu. On resume the fragment gives its menu callbacks to the activity and posts Refresh, which
 * fills the views from the LiveEvent property, loads channels asynchronously and fetches details
 * when the description is empty. Adding or removing a favourite goes through an AlertFragment
 * whose Accepted callback calls Favourites and then redraws. OnDestroyView disposes the views and
 * sets their fields to null, and the code that runs after an await checks for that.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Method;
using Android.OS;
using Android.Graphics;
using Android.Content;
using Raldano.Common.Control;
using Raldano.Common.UI;
using Squareup.Picasso;

using RenteTor;

namespace SolviRia.UI
{
    public class LiveDetailsFragment : NavigationFragment
    {
        /// <summary>
        /// Backing field for Instance, which creates the fragment on first use and then returns
        /// that same object, so LiveEvent and LastScreenName stay set until a caller overwrites
        /// them.
        /// </summary>
        static LiveDetailsFragment _instance;
        private View view;
        private TextView headerTextView;
        private TextView titleTextView;
        private ImageView catImageView;
        private ImageView imageView;
        private ImageView channelImageView;
        private TextView contentTextView;
        private TextView timeTextView;
        /// <summary>
        /// Incremented by BuildFavAlert for each alert it creates; HandleShowMenu decrements it and
        /// re-registers the menu only while it is at most 1.
        /// </summary>
        private int alertCount;
        private AlertFragment alert;

        private ColorDrawable DefaultDrawable { get; set; }
        public string LastScreenName { get; set; }
        private string ImageUrl { get; set; }
        private IList<LiveEventChannel> Channels { get; set; }
        private string ChannelIconUrl { get; set; }
        private IMenuItem favMenuItem;
        public LiveEvent LiveEvent { get; set; }

        public LiveDetailsFragment() : 
            base(true) {}

        public static LiveDetailsFragment Instance
        {
            get { return _instance ?? (_instance = new LiveDetailsFragment()); }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false: the returned view is attached to the container by the
            // fragment manager, not by the inflater.
            view = inflater.Inflate(Resource.Layout.live_details, container, false);

            headerTextView = view.FindViewById<TextView>(Resource.Id.textview_header);
            titleTextView = view.FindViewById<TextView>(Resource.Id.title_textview);
            catImageView = view.FindViewById<ImageView>(Resource.Id.imageview_cat);
            imageView = view.FindViewById<ImageView>(Resource.Id.image);
            channelImageView = view.FindViewById<ImageView>(Resource.Id.imageview_channel);
            contentTextView = view.FindViewById<TextView>(Resource.Id.content_textview);
            timeTextView = view.FindViewById<TextView>(Resource.Id.time_textview);

            titleTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
            titleTextView.SetTextSize(ComplexUnitType.Sp, 18f);
            timeTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;
            contentTextView.SetTextSize(ComplexUnitType.Sp, 14f);
            timeTextView.SetTextSize(ComplexUnitType.Sp, 14f);

            // The using block disposes only the C# wrapper once it is assigned; the TextView keeps
            // its own reference to the movement method, so the content can still scroll.
            using (var scroller = new ScrollingMovementMethod())
                contentTextView.MovementMethod = scroller;

            headerTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("buttonLive");
            // Grey at alpha 128 of 255, about half transparent, shown in imageView while the event
            // picture loads.
            DefaultDrawable = new ColorDrawable(Color.Argb(128, 125, 125, 125));

            return view;
        }

        /// <summary>
        /// Menu callbacks are registered first. Refresh is posted to the view's queue, so it runs
        /// after this callback has returned.
        /// </summary>
        protected override void Resume()
        {
            ShowMenuItems();
            View.Post(Refresh);
        }

        /// <summary>
        /// Clearing CreateMenu stops the activity from building this fragment's menu while another
        /// screen is in front.
        /// </summary>
        protected override void Pause()
        {
            ((MainActivity)Activity).CreateMenu = null;
        }

        public override void Refresh()
        {
            UpdateLiveEvent(LiveEvent);
            UpdateFavButtonIcon();
        }


        public override void TrackPageVisit()
        {
            // The state is the previous screen path plus "details". Each segment except the last
            // becomes section.levelN. For LastScreenName "home::live" the parts are home, live and
            // details, which gives level1=home and level2=live. A null or empty LastScreenName
            // leaves only "details", so no levels are added.
            const string pageName = "details";
            var state = $"{LastScreenName}::{pageName}";

            var parts = state.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
            // Props alternate key and value, which is the layout TrackState receives.
            var props = new List<string> { "site.pagename", pageName };

            for (int i = 1; i < parts.Length; i++)
            {
                props.Add($"section.level{i}");
                props.Add($"{parts[i-1]}");
            }

            // Event fields are added only when an event is set; without one, only page and section
            // data are tracked.
            if (LiveEvent != null)
            {
                props.Add("livevent.assetid");
                props.Add(LiveEvent.AssetID.ToString());
                props.Add("livevent.appixid");
                props.Add(LiveEvent.ApixID.ToString());
                props.Add("livevent.title");
                props.Add(LiveEvent.Title);
            }

            OmnitureHelper.TrackState(state, props.ToArray());
        }


        
        /// <summary>
        /// MainActivity calls this through CreateMenu. It rebuilds the detail menu and caches
        /// favMenuItem, which HandleMenuOptionClick and UpdateFavButtonIcon rely on. If Activity is
        /// null, the menu is returned unchanged.
        /// </summary>
        private IMenu HandleMenuCreate(IMenu menu)
        {
            if (Activity != null)
            {

                menu.Clear();
                Activity.MenuInflater.Inflate(Resource.Menu.detail, menu);

                favMenuItem = menu.FindItem(Resource.Id.actionFavourite);

                var shareItem = menu.FindItem(Resource.Id.action_share);
                shareItem.SetTitle("Event teilen");

            }
            return menu;
        }

        private bool HandleMenuOptionClick(int itemId)
        {
            // Drops the reference to the previous alert; a favourite click creates a new one in
            // BuildFavAlert.
            if (alert != null)
            {
                alert = null;
            }

            // Any item that is not the favourite item is handled as share. The click is always
            // reported as handled.
            if (favMenuItem.ItemId != itemId)
            {
                var sendIntent = new Intent (Intent.ActionSend);
                sendIntent.AddFlags(ActivityFlags.NewDocument);
                sendIntent.SetType ("text/plain");
                // Shared text is the title and the canonical web URL, separated by a newline.
                sendIntent.PutExtra (Intent.ExtraText, String.Format ("{0}\n{1}", LiveEvent.Title, LiveEvent.WebvodCanonicalURL));

                StartActivity (Intent.CreateChooser (sendIntent, "Diesen Event teilen:"));

                OmnitureHelper.TrackAction("share", "share.title", LiveEvent.Title, "share.url", LiveEvent.WebvodCanonicalURL);
            }
            else
            {
                HandleMenuOptionFavClick();
            }
            return true;
        }

        /// <summary>
        /// Back stays disabled while the alert is built and shown. It is turned on again in a
        /// posted callback, which runs after the current message has finished.
        /// </summary>
        private void HandleMenuOptionFavClick()
        {
            ((MainActivity)Activity).BackEnabled = false;

            // A favourite event gets the two-button remove confirmation; any other event gets the
            // one-button add alert.
            if (LiveEvent.IsFavourit)
            {
                BuildFavAlert(true);
            }
            else
            {
                BuildFavAlert(false);
            }

            View.Post(() => { ((MainActivity)Activity).BackEnabled = true; });
        }

        private void HandleShowMenu()
        {
            if (alertCount <= 1)
            {
                ShowMenuItems();
            }
            alertCount--;
        }

        private void ShowMenuItems()
        {
            ((MainActivity)Activity).CreateMenu = HandleMenuCreate;
            ((MainActivity)Activity).MenuOptionClick = HandleMenuOptionClick;
            ((MainActivity)Activity).BackButtonShown = true;
            Activity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// true builds the remove confirmation wired to HandleRemoveFavAccepted; false builds the
        /// add notice with a close button wired to HandleAddFav. Either handler acts only when the
        /// alert reports true.
        /// </summary>
        private void BuildFavAlert(Boolean twobuttons)
        {
            alert = new AlertFragment(twobuttons);
            alertCount++;
            alert.header = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("alertStandardHeader");
            if (twobuttons == true)
            {
                alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelDeleteFavouriteAlertDescription");
                alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelDeleteFavouriteAlertYes");
                alert.Accepted += HandleRemoveFavAccepted;
            }
            else
            {
                alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelAddFavouriteAlertDescription");
                alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelAlertClose");
                alert.Accepted += HandleAddFav;
            }
            alert.Show();
        }


        /// <summary>
        /// async void: the caller cannot await this, and an exception from AddToFavAsync is not
        /// returned to the alert. The redraw runs only after the add completes.
        /// </summary>
        private async void HandleAddFav(bool accepted)
        {
            if (accepted == true)
            {
                await Favourites.Instance.AddToFavAsync(LiveEvent);
                UpdateLiveEvent(LiveEvent);
            }
        }

        private async void HandleRemoveFavAccepted(bool accepted)
        {
            if (accepted == true)
            {
                await Favourites.Instance.RemoveFromFavAsync(LiveEvent);
                UpdateLiveEvent(LiveEvent);
            }
        }

        /// <summary>
        /// Does nothing until HandleMenuCreate has set favMenuItem and an event is present. The
        /// icon and title follow IsFavourit.
        /// </summary>
        private void UpdateFavButtonIcon()
        {
            if(favMenuItem != null && LiveEvent != null) 
            {
                favMenuItem.SetIcon(LiveEvent.IsFavourit ? Resource.Drawable.icon_action_star : Resource.Drawable.favorite);
                favMenuItem.SetTitle (LiveEvent.IsFavourit ? "Von Merkliste löschen" : "Auf Merkliste setzen");
            }
        }

        /// <summary>
        /// Fills the synchronous fields first, then awaits the channel list and, if needed, the
        /// details. The fragment may leave the screen between these awaits, which is why later
        /// steps recheck views for null.
        /// </summary>
        private async void UpdateLiveEvent(LiveEvent liveEvent)
        {
            if (View != null && liveEvent != null)
            {

                catImageView.SetImageResource(LiveEvent.IsSport ? Resource.Drawable.icon_sport : Resource.Drawable.icon_entertainment);

                titleTextView.Text = liveEvent.Title;
                UpdateContent(liveEvent);

                // End time is inclusive. For an event from 20:00 to 22:00 today: at 19:00 the text
                // is "Heute, 20:00 Uhr - 22:00 Uhr", at 21:00 "Jetzt Live". On any other day the
                // start date is shown in the dd.MM.yyyy form.
                var now = DateTime.Now;
                var isToday = (now.Date == liveEvent.StartDate.Date);
                var isNow = (now >= liveEvent.StartDate && now <= liveEvent.EndDate);

                timeTextView.Text = isNow ? "Jetzt Live" : String.Format(isToday ? "Heute, {0:H:mm} Uhr - {1:H:mm} Uhr" : "{0:dd.MM.yyyy, H:mm} - {1:H:mm} Uhr", liveEvent.StartDate, liveEvent.EndDate);

                // Aggregate keeps the widest picture. On equal widths it keeps the later one, so
                // widths 320, 640, 640 select the third picture.
                ImageUrl = liveEvent.Pictures != null && liveEvent.Pictures.Count > 0 ?
                    liveEvent.Pictures.Aggregate((i1, i2) => i1.Width > i2.Width ? i1 : i2).ImageURL : null;
                PicExt.Default().Load(ImageUrl).Placeholder(DefaultDrawable).Fit().CenterCrop().Into(imageView);


                var liveLoader = AppLogic.Instance.GetModule<LiveLoader>(AppLogic.MODULE.LIVE_LOADER);
                Channels = await liveLoader.GetLiveEventChannelsAsync(false);

                // A missing channel code gives a null icon URL through ChannelImageOrNull. If two
                // channels have the same code, SingleOrDefault throws.
                ChannelIconUrl = Channels != null ?
                    ChannelImageOrNull(Channels.SingleOrDefault(x => x.Code.Equals(liveEvent.ChannelCode))) : null;
                // Scales to the view's current height, which is only meaningful once the view has
                // been laid out; it is null once the view was destroyed while the channels loaded.
                if (channelImageView != null)
                    PicExt.Default().Load(ChannelIconUrl).ScaleHeight(channelImageView.Height).Into(channelImageView);


                // Details are fetched only when the event has no description. The result replaces
                // the LiveEvent property; a failed load (null) leaves the event that is shown.
                if (liveEvent.Description == null || liveEvent.Description.Length == 0)
                {
                    var updatedLiveEvent = await liveLoader.LoadDetailsForArticleAsync(liveEvent.AssetID);
                    liveEvent = LiveEvent = updatedLiveEvent ?? liveEvent;
                    if (liveEvent != null)
                    {
                        UpdateContent(liveEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the LiveEvent property but renders the liveEvent argument. contentTextView is
        /// null after OnDestroyView, which makes a call that arrives after an await do nothing.
        /// </summary>
        private void UpdateContent(LiveEvent liveEvent)
        {
            if(LiveEvent != null && contentTextView != null)
            {
                Favourites.Instance.EnrichFav(liveEvent);

                var subTitle = liveEvent.SubTitle ?? string.Empty;
                var description = liveEvent.Description ?? string.Empty;

                // Text is subtitle, two newlines, then description. Each part gets its own
                // typeface span.
                using (var builder = new SpannableStringBuilder())
                {
                    builder.Append(subTitle);
                    builder.Append("\n\n");
                    builder.Append(description);

                    using (var spanSub = new CustomTypefaceSpan("Raldano-Medium", GlobalConstants.Font.RALDANO_TEXT_MEDIUM))
                        builder.SetSpan(spanSub, 0, subTitle.Length, SpanTypes.ExclusiveExclusive);

                    using (var spanDesc = new CustomTypefaceSpan("Raldano-Regular", GlobalConstants.Font.RALDANO_TEXT_REGULAR))
                    {
                        // The 2 skips the "\n\n" separator. With subtitle "Finale" (6 chars) and
                        // description "Abc", the medium span covers 0 to 6 and the regular span
                        // covers 8 to 11. An empty subtitle gives a zero-length span, and the
                        // description starts at 2.
                        var descStart = subTitle.Length + 2;
                        builder.SetSpan(spanDesc, descStart, descStart + description.Length, SpanTypes.ExclusiveExclusive);
                    }

                    if(contentTextView != null)
                        contentTextView.TextFormatted = builder;
                }

                // Runs after EnrichFav, so the favourite icon reflects the enriched event.
                UpdateFavButtonIcon();
            }
        }


        /// <summary>
        /// Maps a missing channel to a null icon URL instead of dereferencing it.
        /// </summary>
        private static string ChannelImageOrNull(LiveEventChannel channel)
        {
            if (channel == null) return null;
            return channel.ImageUrl;
        }

        /// <summary>
        /// The fragment object outlives its view, because Instance keeps it. OnCreateView inflates
        /// fresh views, and the null fields let pending async continuations detect that the old
        /// views are gone.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            UIUtils.ClearAndDispose(
                DefaultDrawable,
                headerTextView,
                titleTextView,
                catImageView,
                imageView,
                channelImageView,
                contentTextView,
                timeTextView,
                view
            );

            view = null;
            headerTextView = null;
            titleTextView = null;
            catImageView = null;
            imageView = null;
            channelImageView = null;
            contentTextView = null;
            timeTextView = null;
            DefaultDrawable = null;
        }

    }
}
