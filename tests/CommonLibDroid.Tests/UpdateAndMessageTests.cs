/*
 * Checks when a customer message is active: each case restarts the app, sets the upper release and
 * a start and end time in hours around now, then asks CheckForMessage. Only the first case,
 * release 3.0 with a window around now, expects true; the second differs only in the release, and
 * the last two only in a window wholly before or after now.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Raldano.Common.Control;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class UpdateAndMessageTests
	{
		/// <summary>
		/// Quoted separators keep the slashes and colon whatever the culture, e.g. 2026/03/01
		/// 18:30.
		/// </summary>
		static string Clock (DateTime time)
		{
			return time.ToString ("yyyy'/'MM'/'dd HH':'mm");
		}

		[Fact]
		public async Task CustomerMessageNeedsAnOlderAppVersionAndTheTimeWindow ()
		{
			var cases = new [] {
				new { Upper = "3.0", Start = -1, End = 1, Active = true },
				new { Upper = "2.1.0", Start = -1, End = 1, Active = false },
				new { Upper = "3.0", Start = -3, End = -2, Active = false },
				new { Upper = "3.0", Start = 2, End = 3, Active = false },
			};
			foreach (var c in cases) {
				await Host.StartAsync ();
				Host.Module<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ().UpdateStrings (new Dictionary<string, string> {
					{ "labelUpperRelease", c.Upper },
					{ "labelStartTime", Clock (DateTime.Now.AddHours (c.Start)) },
					{ "labelEndTime", Clock (DateTime.Now.AddHours (c.End)) },
				});
				Assert.Equal (c.Active, new CustomerCommunications ("de").CheckForMessage ());
			}
		}
	}
}
