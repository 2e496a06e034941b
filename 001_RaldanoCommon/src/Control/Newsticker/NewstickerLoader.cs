using System;
using System.Linq;
using System.Threading;

namespace Raldano.Common.Control.Newsticker
{
	/// <summary>
	/// Loads the newsticker feed named in the config and raises TickerTextChanged with its titles and
	/// texts. While resumed it reloads once a minute.
	/// </summary>
	public class NewstickerLoader : ANewstickerLoader
	{
		static readonly TimeSpan INTERVAL = TimeSpan.FromMinutes (1);

		readonly JsonNewstickerParser parser;
		Timer timer;
		DateTime lastUpdate;

		public NewstickerLoader (JsonNewstickerParser parser)
		{
			this.parser = parser;
		}

		/// <summary>
		/// Without force, a load within a minute of the last successful one is skipped.
		/// </summary>
		public override async void LoadNewstickerData (bool force = false)
		{
			if (!force && DateTime.Now.Subtract (lastUpdate) < INTERVAL)
				return;
			var url = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetNewstickerUrl ();
			var json = await AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).LoadStringFromURLAsync (url);
			if (string.IsNullOrEmpty (json))
				return;
			var entries = parser.Parse (json);
			lastUpdate = DateTime.Now;
			OnTickerTextChanged (new TickerTextHasChangedEventArgs (entries.Select (e => e.Title).ToList (), entries.Select (e => e.Text).ToList ()));
		}

		public void Resume ()
		{
			Pause ();
			timer = new Timer (_ => LoadNewstickerData (), null, TimeSpan.Zero, INTERVAL);
		}

		public void Pause ()
		{
			if (timer != null)
				timer.Dispose ();
			timer = null;
		}

		/// <summary>
		/// Stops reloading; the next load reads the feed again whatever its age.
		/// </summary>
		public void Stop ()
		{
			Pause ();
			lastUpdate = DateTime.MinValue;
		}
	}
}
