/*
 * Checks that reachability tracking first reports the network reachable, then unreachable once
 * STANDIN_OFFLINE is set, each within five seconds; the finally clears the variable and stops
 * tracking, so later tests run online.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Raldano.Common.Control;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class ReachabilityTests
	{
		[Fact]
		public async Task TrackingReportsTheNetworkGoingOff ()
		{
			await Host.StartAsync ();
			var reports = new BlockingCollection<bool> ();
			AppLogic.TrackNetworkReachability (reports.Add);
			try {
				bool reachable;
				Assert.True (reports.TryTake (out reachable, TimeSpan.FromSeconds (5)));
				Assert.True (reachable);

				Environment.SetEnvironmentVariable ("STANDIN_OFFLINE", "1");
				Assert.True (reports.TryTake (out reachable, TimeSpan.FromSeconds (5)));
				Assert.False (reachable);
			} finally {
				Environment.SetEnvironmentVariable ("STANDIN_OFFLINE", null);
				AppLogic.StopTrackingNetworkReachability ();
			}
		}
	}
}
