using System;
using System.Threading.Tasks;
using Raldano.Common;
using Raldano.Common.Control;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class StartupTests
	{
		[Fact]
		public async Task StartLoadsConfigStringsAndSettings_AndOfflineLoadsNothing ()
		{
			Environment.SetEnvironmentVariable ("STANDIN_OFFLINE", "1");
			try {
				var offline = new TaskCompletionSource<bool> ();
				bool finished = false;
				Host.App.OfflineEvent = reachable => offline.TrySetResult (reachable);
				Host.App.FinishedLoadingCallback = () => finished = true;
				Host.Start ();
				Assert.False (await Host.Within (offline.Task));
				Assert.False (Host.App.IsRunning);
				Assert.False (finished);
			} finally {
				Environment.SetEnvironmentVariable ("STANDIN_OFFLINE", null);
			}

			await Host.StartAsync ();
			var config = Host.Module<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL);
			Assert.Equal ("http://live.streaming-portal.example/navigation.xml", config.GetLivePlannerURL ());
			Assert.Equal ("JETZT LIVE", config.GetStrings ().GetString ("labelNow"));
			Assert.NotNull (Host.Module<PlistParser> (AppLogic.MODULE.CONFIG_LOCAL));
			Assert.NotNull (Host.Module<LiveLoader> (AppLogic.MODULE.LIVE_LOADER));
			// The settings texts follow into the cache.
			var cache = Host.Module<ICache> (AppLogic.MODULE.CACHE);
			Host.Until (() => cache.GetPrivacy () != null);
			Assert.Equal ("Mit der Nutzung der App stimmen Sie diesen Bedingungen zu.", cache.GetEULA ().Body);
			Assert.Equal ("http://www.streaming-portal.example/impressum", cache.GetImprint ().uri);
		}
	}
}
