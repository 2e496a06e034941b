/*
 * AppLogic is a lazily created singleton that builds the app's service modules and runs the
 * startup sequence. It decides which modules to create from a flag set stored by SetupModules.
 * Start checks that the backend host is reachable and loads the global config. It then loads local
 * settings, UI customs, the token loader and push. After that it either forces an update, shows a
 * customer message, or goes straight to ContinueStartup. ContinueStartup creates the remaining
 * loaders, caches the legal texts and calls FinishedLoadingCallback. Local settings live in a
 * plist written by SaveData, and static methods report network reachability through an event with
 * a timer as backup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Json;
using System.Threading;
using Raldano.Common.Thirdpary;
using Raldano.Common.Control.Newsticker;
using Raldano.Common.Control.SocialMedia;
using Raldano.Common.Control;
using ModernHttpClient;
using Com.Conviva;
using Xamarin.Auth;

namespace Raldano.Common.Control
{
	public sealed class AppLogic
	{
		/// <summary>
		/// Each module value carries the bits of the modules it needs, so enabling one enables its
		/// dependencies. For example, SOCIAL_MEDIA is 0x8 plus CONFIG_GLOBAL (0x800 | CACHE 0x1 |
		/// WEB 0x40000), which is 0x40809. Checks of the form (enabledModules &amp; X) == X require
		/// all of those bits. All sets every bit.
		/// </summary>
		[Flags]
		public enum MODULE {
			NONE = 0x0,
			CACHE = 0x1,
			IMAGES_STORE = 0x2,
			NEWSTICKER_LOADER = 0x4 | WEB,
			SOCIAL_MEDIA = 0x8 | CONFIG_GLOBAL,
			VIDEO_AUDIO = 0x10 | CONFIG_GLOBAL,
			SUBSCRIPTION = 0x20 | CONFIG_GLOBAL,
			CUSTOM_COMM = 0x40 | CONFIG_GLOBAL,
			UI_CUSTOMS = 0x80 | CONFIG_GLOBAL,
			TOPS_LOADER = 0x100 | WEB,
			IMAGE_LOADER = 0x200 | WEB,
			PUSH = 0x400 | CONFIG_GLOBAL,
			CONFIG_GLOBAL = 0x800 | CACHE | WEB,
			CONFIG_LOCAL = 0x1000,
			LIVE_LOADER = 0x2000 | WEB,
			TOKEN_LOADER = 0x4000 | CONFIG_GLOBAL,
			TOPICS = 0x8000 | CONFIG_GLOBAL,
			ACCOUNT_STORE = 0x10000,
			ERROR_MESSAGES = 0x20000 | CONFIG_GLOBAL,
			WEB = 0x40000,
			All = Int32.MaxValue,
		}
		/// <summary>
		/// Format string whose {0} is replaced by the device type in LoadConfigFileAsync.
		/// </summary>
		public static string CONFIG_FILE_URL { get; set; }
		static string push_host;
		public static string ENV_HOST {
			set {
				push_host = value;
			}
		}
		static string push_id;
		/// <summary>
		/// Passed to AndroidPushManager when the PUSH module starts.
		/// </summary>
		public static string PUSH_PROD_ID {
			get {
				return AppLogic.push_id;
			}
			set {
				push_id = value;
			}
		}
		public static bool USE_TEST { get; set; }
		static AppLogic instance;

		// Generic function to return a module
		public T GetModule<T>(MODULE module){
			// Each comparison is an exact equality, so only a single named value matches. NONE,
			// All or a hand-combined value such as CACHE | WEB falls through to default(T). T must
			// be the type of the chosen property, or the cast fails for a non-null module.
			if(module == MODULE.WEB) return (T)(object)WebRequestHandler;
			if(module == MODULE.CACHE) return (T)(object)GlobalCache;
			if(module == MODULE.IMAGES_STORE) return (T)(object)PersistentImageStore;
			if(module == MODULE.NEWSTICKER_LOADER) return (T)(object)NewstickerLoader;
			if(module == MODULE.SOCIAL_MEDIA) return (T)(object)SocialMedia;
			if(module == MODULE.VIDEO_AUDIO) return (T)(object)AudioVideoPlayerController;
			if(module == MODULE.SUBSCRIPTION) return (T)(object)Subscription;
			if(module == MODULE.CUSTOM_COMM) return (T)(object)CustomerCommunications;
			if(module == MODULE.UI_CUSTOMS) return (T)(object)UICustoms;
			if(module == MODULE.TOPS_LOADER) return (T)(object)TopNewsClipsLoader;
			if(module == MODULE.IMAGE_LOADER) return (T)(object)ImageLoader;
			if(module == MODULE.PUSH) return (T)(object)PushNotifications;
			if(module == MODULE.CONFIG_GLOBAL) return (T)(object)GlobalConfig;
			if(module == MODULE.CONFIG_LOCAL) return (T)(object)LocalProperties;
			if(module == MODULE.LIVE_LOADER) return (T)(object)LiveEventsLoader;
			if(module == MODULE.TOKEN_LOADER) return (T)(object)TokenLoader;
			if(module == MODULE.TOPICS) return (T)(object)TopicsArray;
			if(module == MODULE.ACCOUNT_STORE) return (T)(object)AccountStore;
			if(module == MODULE.ERROR_MESSAGES) return (T)(object)ErrorMessager;
			return default(T);
		}


		/// <summary>
		/// This is read once by the constructor and again during Start. SetupModules must therefore
		/// run before the first access to Instance, or the cache, web and other constructor-built
		/// modules are skipped.
		/// </summary>
		static MODULE enabledModules { get; set; }

		public static void SetupModules(MODULE modules){
			enabledModules  = modules;
		}
		#region public values
		public bool isFromPlayer = false;
		public bool isFromContactForm = false;
		bool isSubcribed = false;
		#endregion

		#region Customer Communications
		public Action<bool> OfflineEvent; // true - reachable configfile load , false - no reachable  
		AccountStore accountStore = null;
		IImageStorage imageStore = null;

		Action maintenanceCb = null;
		#endregion
		#region other
		private Dictionary<string, string> ContactFormDictionary { set { this.contactFormDictionary = value; } }
		private Dictionary<string, string> ContactFormErrorsDictionary { set { this.contactFormErrorsDictionary = value; } }
		Dictionary<string, string> contactFormDictionary;
		Dictionary<string, string> contactFormErrorsDictionary;
		public string CountryCode { get; set; }
		#endregion
		#region Exposed Properties
		
		WebRequestorNew WebRequestHandler { get; set; }
		ICache GlobalCache { get; set; }
		public AccountStore AccountStore { get { return accountStore ; } }

		IImageStorage PersistentImageStore { get { return imageStore ; } }

		NewstickerLoader NewstickerLoader { get; set; }
		SocialMediaWrapper SocialMedia { get; set; }

		AudioVideoPlayerController AudioVideoPlayerController { get; set; }
		SubscriptionManager Subscription { get; set; }
		CustomerCommunications CustomerCommunications { get; set; }
		PlistParser UICustoms { get; set; }
		TopsLoader TopNewsClipsLoader { get; set; }
		ImageLoader ImageLoader { get; set; }
		IPushNotifications PushNotifications { get; set;}
		
		ConfigParser GlobalConfig { get; set; }
		LiveLoader LiveEventsLoader { get; set; }

		TokenLoader TokenLoader { get; set; }
		List<string> TopicsArray { get; set; }
		GenericHashTable<string, string> ErrorMessager { get; set; }

		public Action FinishedLoadingCallback { get; set; }
		public Action MaintenanceCallback { get { return maintenanceCb; } }

		PlistParser LocalProperties { get; set; }
		/// <summary>
		/// A missing key means the app has never recorded a boot, so this returns true. The setter
		/// saves straight away. LocalProperties is only assigned by LoadLocalProperties when
		/// CONFIG_LOCAL is enabled.
		/// </summary>
		public bool FirstTimeBootUp {
			get {
				if (!LocalProperties.ContainsKey("first_time_bootup")) return true;

				return (bool)LocalProperties["first_time_bootup"];
				}
			set {
				LocalProperties["first_time_bootup"] = value;
				SaveData();
			}
		}
		/// <summary>
		/// The setter does not call SaveData, so the value reaches disk only when a later SaveData
		/// runs. This is also the case for CommMessageShownLastMsg.
		/// </summary>
		public DateTime CommMessageShownLastTime {
			get {
				if (!LocalProperties.ContainsKey("comm_msg_time")) return DateTime.MinValue;
				return (DateTime)LocalProperties["comm_msg_time"];
				}
			set {
				LocalProperties["comm_msg_time"] = value;
			}
		}
		public int CommMessageShownLastMsg {
			get {
				if (!LocalProperties.ContainsKey("comm_msg")) return 0;
				return (int)LocalProperties["comm_msg"];
				}
			set {
				LocalProperties["comm_msg"] = value;
			}
		}
		public bool IsTrackingDisabledByUser {
			get {
				if (!LocalProperties.ContainsKey("tracking_disabled")) return false;
				return (bool)LocalProperties["tracking_disabled"];
			}
			set {
				LocalProperties["tracking_disabled"] = value;
				SaveData();
			}
		}
		/// <summary>
		/// Returns the stored value without decrypting it, or an empty string when no receipt is
		/// stored. It is used while migrating the old settings file.
		/// </summary>
		string GetUnencodedReceiptID() {
			if (!LocalProperties.ContainsKey("receipt_id")) return "";
			return (string)LocalProperties["receipt_id"];
		}
		/// <summary>
		/// Tabs and newlines are stripped, then the value is AES-encrypted with the device UUID as
		/// key and saved at once. There is no getter.
		/// </summary>
		public string ReceiptId {
			set {
				LocalProperties["receipt_id"] = Tools.EncryptStringAES(value.Replace("\t", "").Replace("\n", ""), Device.UUID);
				SaveData();
			}
		}

		public bool IsSubscribed {
			get {
				return isSubcribed;
			}
		}

		public ErrorHandler GlobalErrorHandler { get; private set; }


		/// <summary>
		/// Setting true also invokes MaintenanceCallback when one is present; setting false only
		/// stores the flag.
		/// </summary>
		public bool IsMaintenance {
			set
			{
				maintenance = value;
				if (value && MaintenanceCallback != null) MaintenanceCallback();
			}
		}
		#endregion

		#region private values
		/// <summary>
		/// Allows one LoadSettingsStringsAsync run at a time, so overlapping startups do not write
		/// the cache concurrently.
		/// </summary>
		private SemaphoreSlim mutex = new SemaphoreSlim(1);
		#endregion
		#region Singleton Object


		/// <summary>
		/// Used to build the push manager and to initialise Conviva; it must be set before Start.
		/// </summary>
		public static Android.Content.Context Context { get; set; }
		/// <summary>
		/// All dialogs attach to this activity and finish it, so it must be current when they are
		/// posted.
		/// </summary>
		public Android.Support.V4.App.FragmentActivity CurrentActivity { get; set; }

			
		static EventHandler ReachabilityHandler { get; set; }
		static Timer NetworkTimer { get; set; }


		/// <summary>
		/// The locale is lowercased, and anything other than "de" or "at" becomes "de" (for
		/// example, "ch" becomes "de"). The player controller is created whatever the flags say;
		/// the other modules here depend on their bits.
		/// </summary>
		AppLogic()
		{
			CountryCode = Device.GetCurrentLocale().ToLower();
			if (!CountryCode.Equals("de") && !CountryCode.Equals("at")) // Set App Logic Country Code
			{
				CountryCode = "de";
			}
			// For crash handling
			GlobalErrorHandler = new ErrorHandler();
			// Init modules that are part of the default flags.
			if ((enabledModules & MODULE.CACHE) == MODULE.CACHE)
				GlobalCache = new InMemoryCache();

			if ((enabledModules & MODULE.WEB) == MODULE.WEB)
				WebRequestHandler = new WebRequestorNew();

			AudioVideoPlayerController = new AudioVideoPlayerController(new AndroidVideoAudioPlayer());

			if((enabledModules & MODULE.SOCIAL_MEDIA) == MODULE.SOCIAL_MEDIA)
				SocialMedia = new SocialMediaWrapper();

			if ((enabledModules & MODULE.TOPS_LOADER) == MODULE.TOPS_LOADER) 
				TopNewsClipsLoader = new TopsLoader();

			if ((enabledModules & MODULE.IMAGE_LOADER) == MODULE.IMAGE_LOADER)
				ImageLoader = new ImageLoader();

			if ((enabledModules & MODULE.TOPICS) == MODULE.TOPICS) 
				TopicsArray = new List<string>();

			if ((enabledModules & MODULE.CUSTOM_COMM) == MODULE.CUSTOM_COMM)
				CustomerCommunications = new CustomerCommunications(CountryCode);
		}

		/// <summary>
		/// The first access constructs the object using whatever enabledModules holds at that
		/// moment.
		/// </summary>
		public static AppLogic Instance
		{
			get
			{
				if(instance == null){
						instance = new AppLogic();
				}
				return instance;
			}
		}

		public static bool IsInstantiated {
			get { return instance != null; }
		}

		public bool IsRunning { get; set; }

		#region NoBackend
		/// <summary>
		/// The dialog is posted to the UI thread and cannot be cancelled, so OK, which finishes the
		/// current activity, is the only way out. It needs a loaded global config for its text.
		/// </summary>
		public void ShowNoBackEndMessage()
		{
			Android.App.Application.SynchronizationContext.Post((object _) => {
				Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder( instance.CurrentActivity );
				builder.SetMessage( instance.GetModule<ConfigParser>(MODULE.CONFIG_GLOBAL).GetStrings().GetString("noBackendError") );
				builder.SetPositiveButton("ok", (object obj, Android.Content.DialogClickEventArgs events) => {
					instance.CurrentActivity.Finish();
				});
				builder.SetCancelable(false);
				builder.Create().Show();
			}, null);
		}
		#endregion
		#region Start +  Stop

		public void Stop()
		{
			if (NewstickerLoader != null)
				NewstickerLoader.Stop();

			IsRunning = false;
		}

		/// <summary>
		/// Being async void, callers cannot await it, and results arrive through OfflineEvent, the
		/// dialogs or FinishedLoadingCallback. With LOCAL_CONFIG_ONLY set the host check is
		/// skipped.
		/// </summary>
		public async void Start()
		{
			var deviceType = Device.GetDeviceType();

			if (!LOCAL_CONFIG_ONLY && ! Reachability.IsHostReachable("www.streaming-portal.example")) {
				if(OfflineEvent != null) OfflineEvent(false); // cancel loading of config file
				return;
			}

			IsRunning = true;

			// Without CONFIG_GLOBAL there is no config to load, so startup proceeds as successful.
			bool success;
			if ((enabledModules & MODULE.CONFIG_GLOBAL) == MODULE.CONFIG_GLOBAL)
			{
				success = await LoadConfigFileAsync(deviceType);
			} else
			{
				success = true;
			}
			// When the config fails to load, nothing further happens and FinishedLoadingCallback
			// is never called.
			if (success) {
				LoadLocalProperties(); 
				if ((enabledModules & MODULE.UI_CUSTOMS) == MODULE.UI_CUSTOMS)
					UICustoms = await GlobalConfig.LoadUICustomsAsync();

				if ((enabledModules & MODULE.TOKEN_LOADER) == MODULE.TOKEN_LOADER)
					TokenLoader = new TokenLoader (GlobalConfig.GetTokenUrl ());

				if ((enabledModules & MODULE.PUSH) == MODULE.PUSH)
					PushNotifications = new AndroidPushManager(Context, GlobalConfig.GetPushServiceUrl(), PUSH_PROD_ID, true);
				
				// The forced-update settings are read only when the global config module exists;
				// otherwise null skips the update path.
				var newUpdateSettings = enabledModules.HasFlag(MODULE.CONFIG_GLOBAL) ? Instance.GetModule<ConfigParser>(MODULE.CONFIG_GLOBAL).GetForcedUpdate() : null;
				if (newUpdateSettings != null && newUpdateSettings.NeedsUpdate)
				{
					EnforceUpdate(newUpdateSettings);
				}
				else
				{
					// check if maintenance
					IsMaintenance = success = CheckIfMaintenance();
					// CheckIfMaintenance returns true only when it has shown a message dialog. In
					// that case ContinueStartup is deferred to the dialog's positive button or to
					// cancelling it.
					if (!success) {
						ContinueStartup();
					}
				}
			}

		}

		/// <summary>
		/// Reached either from Start or from the customer message dialog. LoadSettingsStringsAsync
		/// is not awaited, so FinishedLoadingCallback can fire before the legal texts are cached.
		/// </summary>
		async void ContinueStartup()
		{
			if ((enabledModules & MODULE.LIVE_LOADER) == MODULE.LIVE_LOADER)
			{
				var liveplanner_url = GlobalConfig.GetLivePlannerURL();
				var livechannels_url = GlobalConfig.GetLivePlannerChannelURL();
				LiveEventsLoader = new LiveLoader(liveplanner_url, livechannels_url);
			}

			if ((enabledModules & MODULE.NEWSTICKER_LOADER) == MODULE.NEWSTICKER_LOADER)
				NewstickerLoader = new NewstickerLoader(new JsonNewstickerParser());

			if ((enabledModules & MODULE.SUBSCRIPTION) == MODULE.SUBSCRIPTION)
				Subscription = new SubscriptionManager();

			SwitchMediaTracking();
			LoadSettingsStringsAsync ();
			if (FinishedLoadingCallback != null)
				FinishedLoadingCallback ();
			
		}

		/// <summary>
		/// Conviva is initialised on the UI thread, and only when the config marks it active.
		/// </summary>
		void SwitchMediaTracking ()
		{
			//Video Analytics
			if (GlobalConfig != null && GlobalConfig.IsConvivaActive ()) {
				Android.App.Application.SynchronizationContext.Post ((object _) => {
					LivePass.Init (GlobalConfig.GetConvivaKey (), Context.ApplicationContext);
				}, null);
			}
		}

		/// <summary>
		/// The dialog cannot be cancelled and startup does not continue. The link key comes from
		/// the uppercased country code, so "de" reads "buttonForcedUpdateLink_DE". An empty link
		/// falls back to the fixed market URL, and the activity is finished after launching it.
		/// </summary>
		void EnforceUpdate(UpdateSettings updateSettings)
		{
			Android.App.Application.SynchronizationContext.Post((object _) => {
				var strings = Instance.GetModule<ConfigParser>(MODULE.CONFIG_GLOBAL).GetStrings();
				Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Instance.CurrentActivity);
				builder.SetMessage(strings.GetString("labelForcedUpdate"));
				builder.SetPositiveButton(strings.GetString("buttonGotoAppStore"), (object obj, Android.Content.DialogClickEventArgs events) =>
				{
					string url = strings.GetString(string.Format("buttonForcedUpdateLink_{0}", this.CountryCode.ToUpper()));

					Instance.CurrentActivity.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(url.Length == 0 ? "market://details?id=com.google.earth" : url)));
					Instance.CurrentActivity.Finish();
				});
				builder.SetCancelable(false);
				builder.Create().Show();
			}, null);
		}

		/// <summary>
		/// Keeps the last message dialog so CancelCommMsg can dismiss it while it is showing.
		/// </summary>
		Android.App.AlertDialog commDialog = null;
		public void CancelCommMsg(){
			if (commDialog != null && commDialog.IsShowing)
				commDialog.Dismiss ();
		}
		/// <summary>
		/// ActionButton_2 becomes the positive button and ActionButton_1 the negative. Positive
		/// either exits, when its settings contain "Exit", or resumes startup. Negative opens
		/// CustomerCommunications.Link, then finishes and stops. With both labels empty there are
		/// no buttons, and cancelling is the only way to continue.
		/// </summary>
		void ShowCommMsg()
		{
			Android.App.Application.SynchronizationContext.Post((object _) => {
				Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder( Instance.CurrentActivity );
				var onButtonClick = new EventHandler<Android.Content.DialogClickEventArgs>(  (object obj, Android.Content.DialogClickEventArgs events) => {
					if(events.Which == (int)Android.Content.DialogButtonType.Positive ){
						if (CustomerCommunications.ActionButton_2_Settings.Contains("Exit")) {
							Instance.CurrentActivity.Finish();
							Instance.Stop();
						} else {
							ContinueStartup ();
						}
					}
					if(events.Which == (int)Android.Content.DialogButtonType.Negative ){
						Instance.CurrentActivity.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse( CustomerCommunications.Link )));
						Instance.CurrentActivity.Finish();
						Instance.Stop();
					}
				});
				builder.SetTitle(CustomerCommunications.Title).SetMessage(CustomerCommunications.Message);
				if (CustomerCommunications.ActionButton_1.Length > 0 && CustomerCommunications.ActionButton_2.Length > 0) {
					builder.SetPositiveButton(CustomerCommunications.ActionButton_2, onButtonClick);
					builder.SetNegativeButton(CustomerCommunications.ActionButton_1, onButtonClick);
				}
				else if (CustomerCommunications.ActionButton_1.Length > 0 && CustomerCommunications.ActionButton_2.Length <= 0)
					builder.SetNegativeButton(CustomerCommunications.ActionButton_1, onButtonClick); 
				else if (CustomerCommunications.ActionButton_1.Length <= 0 && CustomerCommunications.ActionButton_2.Length > 0)
					builder.SetPositiveButton(CustomerCommunications.ActionButton_2, onButtonClick);
				builder.SetCancelable(true);
				// Closing the message with back or a tap beside it counts as its positive button.
				(commDialog=builder.Create()).CancelEvent += (sender, e) => onButtonClick (sender, new Android.Content.DialogClickEventArgs ((int)Android.Content.DialogButtonType.Positive));
				commDialog.Show();
			}, null);
		}
		/// <summary>
		/// Returns true only when a message dialog was shown, which tells Start to wait for it.
		/// ALLWAYS shows it on every start. NO shows it once per message hash. DAILY shows it when
		/// the hash changed or more than a day has passed. For example, a message shown at 10:00 is
		/// skipped at 09:00 the next day (23 hours) but shown again at 10:01. The hash and time are
		/// written without SaveData.
		/// </summary>
		bool CheckIfMaintenance()
		{
			if (CustomerCommunications != null)
			{
				//ignore if no message available
				if (CustomerCommunications.CheckForMessage()) {
					bool isOk = false;
					if (CustomerCommunications.Repeat == CustomerCommunications.REPEAT.ALLWAYS) {
						ShowCommMsg();
						isOk = true;
					}
					else if (CustomerCommunications.Repeat == CustomerCommunications.REPEAT.NO && CommMessageShownLastMsg != CustomerCommunications.GetHashCode ()) {
						CommMessageShownLastMsg = CustomerCommunications.GetHashCode ();
						ShowCommMsg();
						isOk = true;
					}
					else if (CustomerCommunications.Repeat == CustomerCommunications.REPEAT.DAILY) { 
						if (CommMessageShownLastMsg != CustomerCommunications.GetHashCode () || DateTime.Now.Subtract (CommMessageShownLastTime) > TimeSpan.FromDays (1)) {
							CommMessageShownLastMsg = CustomerCommunications.GetHashCode ();
							CommMessageShownLastTime = DateTime.Now;
							ShowCommMsg ();
							isOk = true;
						}
					}
					return isOk;
				}
			}
			return false;
		}
		#endregion
		#region network
		/// <summary>
		/// The previous handler is removed before the new one is added, so repeated calls do not
		/// stack subscriptions. The old timer is disposed and replaced; the new timer first fires
		/// after 0.5 s, then every 23 s.
		/// </summary>
		public static void TrackNetworkReachability(Action<bool> handler)
		{
			Reachability.ReachabilityChanged -= ReachabilityHandler;
			ReachabilityHandler = (object sender, EventArgs e) => {
				HandleReachCheck(handler, e);
			};
			Reachability.ReachabilityChanged += ReachabilityHandler;
			if (NetworkTimer != null) NetworkTimer.Dispose();
			NetworkTimer = new Timer((object obj) => { // if reachability handler doesn't work, we use fallback
				HandleTimedCheck(obj, handler);
			}, null, TimeSpan.FromSeconds(0.5), TimeSpan.FromSeconds(23));
		}
		/// <summary>
		/// Reads the status on the timer thread and forwards it on the UI thread. Because firstTime
		/// is a fresh local on each tick, every tick forwards one result.
		/// </summary>
		static void HandleTimedCheck (object state, Action<bool> handler)
		{
			bool firstTime = true;
			var status = Reachability.RemoteHostStatus ();
			Android.App.Application.SynchronizationContext.Post((object _) => {
				if(firstTime){
					firstTime = false;
					TreatReachability (status != NetworkStatus.NotReachable, handler);
				}
			}, null);
		}
		/// <summary>
		/// Expects the event arguments to be ReachabilityEventArgs, and maps any status other than
		/// NotReachable to true.
		/// </summary>
		static void HandleReachCheck(Action<bool> handler, EventArgs e)
		{
			TreatReachability ((e as ReachabilityEventArgs).Flags != NetworkStatus.NotReachable, handler);
		}
		/// <summary>
		/// A null handler means nobody is listening, so the value is dropped.
		/// </summary>
		static void TreatReachability (bool reachable, Action<bool> handler)
		{
			// forward values
			if (handler != null)
				handler (reachable);
		}
		/// <summary>
		/// Disposes the timer, dismisses OfflineAlert when one exists and unsubscribes the event,
		/// undoing TrackNetworkReachability.
		/// </summary>
		public static void StopTrackingNetworkReachability()
		{
			if (NetworkTimer != null) NetworkTimer.Dispose();
			if (OfflineAlert != null) OfflineAlert.Dismiss();
			Reachability.ReachabilityChanged -= ReachabilityHandler;
		}
		static Android.App.AlertDialog OfflineAlert = null;
		#endregion
		bool maintenance = false;


		#region Local Settings
		/// <summary>
		/// This migrates the old settings file. If settings_new.plist is empty, settings.plist is
		/// loaded instead. A non-empty old file has its receipt ID re-stored through ReceiptId,
		/// which encrypts it. The data is then saved under the new name and the old file is deleted
		/// from MyDocuments. If neither file has entries, LocalProperties stays empty.
		/// </summary>
		public void LoadLocalProperties() {
			if ((enabledModules & MODULE.CONFIG_LOCAL) == MODULE.CONFIG_LOCAL)
			{
				LocalProperties = PlistParser.LoadFromFile ("settings_new.plist");
				if (LocalProperties.Count == 0) {
					// load old one
					LocalProperties = PlistParser.LoadFromFile("settings.plist");
					if (LocalProperties.Count > 0) {
						var receiptId = GetUnencodedReceiptID (); // use encoder
						if(receiptId != null && receiptId.Length > 0)
							ReceiptId = receiptId;
						SaveData ();
						System.IO.File.Delete(System.IO.Path.Combine(PathToMyDocuments (),"settings.plist"));
					}
				}
			}
		}
		public static string PathToMyDocuments()
		{
			return System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
		}


		#endregion
		/// <summary>
		/// When true, Start skips the host check, and the flag is passed to ConfigParser.Init.
		/// </summary>
		public static bool LOCAL_CONFIG_ONLY { get; set; }
		/// <summary>
		/// Fills the device type into CONFIG_FILE_URL and initialises a parser. It returns true
		/// only when both config and strings came back. LoadStringTableAsync is not awaited.
		/// Contact-form texts load only with TOPICS, and error texts only with ERROR_MESSAGES.
		/// </summary>
		async Task<bool> LoadConfigFileAsync(string device)
		{
			string configFileUrl = string.Format(AppLogic.CONFIG_FILE_URL, device);

			ConfigParser confParser = new ConfigParser(device, CountryCode);
			await confParser.Init(configFileUrl, LOCAL_CONFIG_ONLY);
		
			if(confParser.config != null && confParser.Strings != null) {
				if ((enabledModules & MODULE.CONFIG_GLOBAL) == MODULE.CONFIG_GLOBAL) {
					GlobalConfig = confParser;

					confParser.LoadStringTableAsync ();
					if ((MODULE.TOPICS & enabledModules) == MODULE.TOPICS) {
						ContactFormDictionary = await confParser.LoadContactAndFeedbackAsync();
					}
					if ((enabledModules & MODULE.ERROR_MESSAGES) == MODULE.ERROR_MESSAGES) {
						ContactFormErrorsDictionary = await confParser.ErrorMessagesContactAndFeedbackFormAsync();
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The 100 ms delay runs before the mutex is taken. ConfigureAwait(false) lets the
		/// remainder run off the UI thread. GlobalCache exists here because GlobalConfig is only
		/// assigned under CONFIG_GLOBAL, whose bits include CACHE.
		/// </summary>
		async void LoadSettingsStringsAsync()
		{
			if (GlobalConfig != null){
				await Task.Delay(100);
				await mutex.WaitAsync().ConfigureAwait(false);

				try {
					var eula = await GlobalConfig.GetEulaAsync();
					var faq = await GlobalConfig.GetFAQAsync(this.CountryCode);
					var tac = GlobalConfig.GetTermsAndConditions();
					var imprint = await GlobalConfig.GetImprintAsync();
					var privacy = await GlobalConfig.GetPrivacyAsync();

					// EULA and error messages are stored unconditionally. The other texts are
					// stored only when they are non-null, so a missing one keeps any earlier
					// cached value.
					GlobalCache.SetEULA(eula);
					this.ErrorMessager = await GlobalConfig.LoadErrorMessagesAsync();
					if(faq != null)
						GlobalCache.SetFAQ(faq);
					if(tac != null)
						GlobalCache.SetTAC(tac);
					if(imprint != null) GlobalCache.SetImprint(imprint);
					if(privacy != null) GlobalCache.SetPrivacy(privacy);
				} finally{
					// Released in finally so a failing fetch does not block later runs.
					mutex.Release();
				}
			}
		}

		/// <summary>
		/// Does nothing before LoadLocalProperties has assigned LocalProperties. It always writes
		/// to the new file name.
		/// </summary>
		public void SaveData()
		{
			if (LocalProperties != null)
				LocalProperties.Save("settings_new.plist");
		}
		#endregion
		
	}
}
