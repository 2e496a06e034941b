// The app's Rx timers as the device sees them: a timer of Rx's default schedulers (Throttle, Delay, ...) due
// within two seconds is work the app is about to do, so the driver waits for it as it does for the main
// looper's short posts; the timers themselves run on Rx's own concurrency layer.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.PlatformServices;
using System.Threading;

namespace StandIn.Device
{
	sealed class RxTimers : IPlatformEnlightenmentProvider, IConcurrencyAbstractionLayer
	{
		static int pending;

		readonly IPlatformEnlightenmentProvider platform = new CurrentPlatformEnlightenmentProvider ();
		readonly IConcurrencyAbstractionLayer layer;

		RxTimers ()
		{
			layer = platform.GetService<IConcurrencyAbstractionLayer> ();
		}

		/// <summary>No short timer is waiting to fire.</summary>
		public static bool Idle { get { return pending == 0; } }

		/// <summary>Must run before the app first uses an Rx scheduler.</summary>
		public static void Watch ()
		{
			PlatformEnlightenmentProvider.Current = new RxTimers ();
		}

		public T GetService<T> (params object[] args) where T : class
		{
			return typeof (T) == typeof (IConcurrencyAbstractionLayer) ? (T)(object)this : platform.GetService<T> (args);
		}

		public IDisposable StartTimer (Action<object> action, object state, TimeSpan dueTime)
		{
			if (dueTime > TimeSpan.FromSeconds (2))
				return layer.StartTimer (action, state, dueTime);
			int done = 0;
			Action finish = () => {
				if (Interlocked.Exchange (ref done, 1) == 0)
					Interlocked.Decrement (ref pending);
			};
			Interlocked.Increment (ref pending);
			var timer = layer.StartTimer (s => {
				try {
					action (s);
				} finally {
					finish ();
				}
			}, state, dueTime);
			return Disposable.Create (() => {
				timer.Dispose ();
				finish ();
			});
		}

		public IDisposable StartPeriodicTimer (Action action, TimeSpan period)
		{
			return layer.StartPeriodicTimer (action, period);
		}

		public IDisposable QueueUserWorkItem (Action<object> action, object state)
		{
			return layer.QueueUserWorkItem (action, state);
		}

		public void Sleep (TimeSpan timeout)
		{
			layer.Sleep (timeout);
		}

		public IStopwatch StartStopwatch ()
		{
			return layer.StartStopwatch ();
		}

		public bool SupportsLongRunning { get { return layer.SupportsLongRunning; } }

		public void StartThread (Action<object> action, object state)
		{
			layer.StartThread (action, state);
		}
	}
}
