/*
 * Drives two bound library types with fixed inputs: a wrapper around the in-test expandable list
 * adapter, and a banner view that loads an ad through a response handler and then opens its click
 * URL. The adapter answers each call with a value that shows the arguments it got, so each assert
 * shows the wrapper passed the call through. The banner test waits at most five seconds for the
 * handler's callback and reads the opened intent from redirected console output. Parallel runs are
 * off for the assembly, so that redirect catches no other test's writes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Galrelio.Android.Library;
using Com.Galrelio.Android.Library.Model;
using Com.Galrelio.Android.Library.UI;
using Com.Quavalia.Fgelv.Lib;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Bindings.Tests
{
	public class BindingTests
	{
		/// <summary>
		/// One application context for every view built here; it is static so the adapter's static
		/// Text helper can reach it.
		/// </summary>
		static readonly Android.App.Application context = new Android.App.Application ();

		class Adapter : FloatingBaseExpandableListAdapter
		{
			/// <summary>
			/// Group 0 has two children and group 1 has one, so child (0, 1) is the last child of
			/// its group, "Club".
			/// </summary>
			readonly string[][] groups = { new[] { "Bar", "Club" }, new[] { "Hotel" } };

			static TextView Text (string text)
			{
				return new TextView (context) { Text = text };
			}

			public override int GroupCount { get { return groups.Length; } }

			public override bool HasStableIds { get { return true; } }

			public override Java.Lang.Object GetGroup (int groupPosition) { return new Java.Lang.String ("group " + groupPosition); }

			/// <summary>
			/// Offset by 100, so group 1 gives 101, which no position equals.
			/// </summary>
			public override long GetGroupId (int groupPosition) { return 100 + groupPosition; }

			public override View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
			{
				return Text ((isExpanded ? "open " : "closed ") + groupPosition);
			}

			public override View GetGroupViewFloatingHeader (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
			{
				// Naming the parent's id shows the parent argument reaches the adapter: a list
				// with id 7 gives "header 1 in 7".
				return Text ("header " + groupPosition + " in " + parent.Id);
			}

			public override int GetChildrenCount (int groupPosition) { return groups [groupPosition].Length; }

			public override Java.Lang.Object GetChild (int groupPosition, int childPosition) { return new Java.Lang.String (groups [groupPosition][childPosition]); }

			/// <summary>
			/// Child (1, 0) gives 10, while swapped arguments would give 1.
			/// </summary>
			public override long GetChildId (int groupPosition, int childPosition) { return groupPosition * 10 + childPosition; }

			public override View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
			{
				return Text (groups [groupPosition][childPosition] + (isLastChild ? " (last)" : ""));
			}

			public override bool IsChildSelectable (int groupPosition, int childPosition) { return childPosition == 0; }
		}

		/// <summary>
		/// SetResult throws once the task is complete, so each handler takes a single answer; the
		/// test uses a fresh handler for each load.
		/// </summary>
		class Handler : Java.Lang.Object, SASAdView.IAdResponseHandler
		{
			public readonly TaskCompletionSource<Java.Lang.Object> Answer = new TaskCompletionSource<Java.Lang.Object> ();

			public bool OnMainThread;

			public void AdLoadingCompleted (SASAdElement p0)
			{
				// Set before SetResult, so it already holds its value when the awaiting test
				// resumes.
				OnMainThread = Looper.MainLooper.IsCurrentThread;
				Answer.SetResult (p0);
			}

			public void AdLoadingFailed (Java.Lang.Exception p0)
			{
				OnMainThread = Looper.MainLooper.IsCurrentThread;
				Answer.SetResult (p0);
			}
		}

		static async Task<T> Within<T> (Task<T> task)
		{
			// WhenAny returns the first task to finish; if the five-second delay wins, Assert.Same
			// fails instead of the test hanging on a callback that never comes.
			Assert.Same (task, await Task.WhenAny (task, Task.Delay (5000)));
			return await task;
		}

		[Fact]
		public void WrapperShowsTheWrappedAdaptersGroupsChildrenViewsAndHeader ()
		{
			var adapter = new Adapter ();
			var wrapper = new WrapperExpandableListAdapter (adapter);

			Assert.Same (adapter, wrapper.WrappedAdapter);
			Assert.Equal (2, wrapper.GroupCount);
			Assert.True (wrapper.HasStableIds);
			Assert.Equal ("group 1", wrapper.GetGroup (1).ToString ());
			Assert.Equal (101, wrapper.GetGroupId (1));
			Assert.Equal ("open 0", ((TextView)wrapper.GetGroupView (0, true, null, null)).Text);
			Assert.Equal (2, wrapper.GetChildrenCount (0));
			Assert.Equal ("Club", wrapper.GetChild (0, 1).ToString ());
			Assert.Equal (10, wrapper.GetChildId (1, 0));
			Assert.Equal ("Club (last)", ((TextView)wrapper.GetChildView (0, 1, true, null, null)).Text);
			Assert.False (wrapper.IsChildSelectable (0, 1));
			var list = new LinearLayout (context) { Id = 7 };
			Assert.Equal ("header 1 in 7", ((TextView)wrapper.GetGroupViewFloatingHeader (1, false, null, list)).Text);
		}

		[Fact]
		public async Task BannerLoadsAnAdFromItsIdsOrFails_AndOpensItsUrl ()
		{
			var banner = new SASBannerView (context);
			var handler = new Handler ();
			banner.LoadAd (4711, "page 2", 815, true, "", handler);
			var element = (SASAdElement)await Within (handler.Answer.Task);
			Assert.True (handler.OnMainThread);
			// The click URL carries the site, page and format ids, with the space in the page
			// escaped as %20.
			Assert.Equal ("http://ad.galrelio.example/click?siteid=4711&pageid=page%202&formatid=815", element.ClickUrl);
			Assert.Equal (element.ClickUrl, banner.MAdElement.ClickUrl);

			var failing = new Handler ();
			// Site id 0 makes the load fail, with a message naming all three ids.
			banner.LoadAd (0, "page 2", 815, true, "", failing);
			var error = (Java.Lang.Exception)await Within (failing.Answer.Task);
			Assert.Equal ("No ad for site 0, page page 2, format 815.", error.Message);

			var output = new StringWriter ();
			var console = Console.Out;
			// The opened intent is read from console output; the finally puts the console back
			// even if Open throws.
			Console.SetOut (output);
			try {
				banner.Open (element.ClickUrl);
			} finally {
				Console.SetOut (console);
			}
			Assert.Equal ("intent: android.intent.action.VIEW " + element.ClickUrl + Environment.NewLine, output.ToString ());
		}
	}
}
