// Stand-in for Android.OS: the main looper (one thread with a queue), Handler, Bundle, IBinder and the platform version.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.OS
{
	public sealed class Looper
	{
		static readonly Lazy<Looper> main = new Lazy<Looper> (() => new Looper ());

		public static Looper MainLooper { get { return main.Value; } }

		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		readonly Thread thread;

		Looper ()
		{
			SynchronizationContext = new LooperSynchronizationContext (this);
			thread = new Thread (Loop) { IsBackground = true, Name = "main" };
			thread.Start ();
		}

		public SynchronizationContext SynchronizationContext { get; private set; }

		public bool IsCurrentThread { get { return Thread.CurrentThread == thread; } }

		volatile bool running;
		int soon;

		/// <summary>
		/// Nothing queued, running or posted to run within 600 ms (the app's short delays and animations; longer
		/// ones, such as repeating pulses and tickers, do not count): the device driver waits for this.
		/// </summary>
		internal bool Idle { get { return queue.Count == 0 && !running && soon == 0; } }

		public void Post (Action action)
		{
			queue.Add (action);
		}

		public void PostDelayed (Action action, long delayMillis)
		{
			if (delayMillis <= 0) {
				Post (action);
				return;
			}
			bool isSoon = delayMillis <= 600;
			if (isSoon)
				Interlocked.Increment (ref soon);
			Timer timer = null;
			timer = new Timer (_ => {
				timer.Dispose ();
				queue.Add (action);
				if (isSoon)
					Interlocked.Decrement (ref soon);
			}, null, delayMillis, Timeout.Infinite);
		}

		void Loop ()
		{
			SynchronizationContext.SetSynchronizationContext (SynchronizationContext);
			foreach (var action in queue.GetConsumingEnumerable ()) {
				running = true;
				try {
					action ();
				} catch (Exception e) {
					Console.Error.WriteLine ("main thread: {0}", e);
				}
				running = false;
			}
		}

		sealed class LooperSynchronizationContext : SynchronizationContext
		{
			readonly Looper looper;

			public LooperSynchronizationContext (Looper looper)
			{
				this.looper = looper;
			}

			public override void Post (SendOrPostCallback d, object state)
			{
				looper.Post (() => d (state));
			}

			public override void Send (SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread) {
					d (state);
					return;
				}
				using (var done = new ManualResetEventSlim ()) {
					looper.Post (() => {
						try {
							d (state);
						} finally {
							done.Set ();
						}
					});
					done.Wait ();
				}
			}

			public override SynchronizationContext CreateCopy ()
			{
				return this;
			}
		}
	}

	public class Handler : Java.Lang.Object
	{
		public Handler () { }

		public Handler (Looper looper) { }

		public bool Post (Action action)
		{
			Looper.MainLooper.Post (action);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			Looper.MainLooper.PostDelayed (action, delayMillis);
			return true;
		}
	}

	public class Bundle : Java.Lang.Object
	{
	}

	/// <summary>A handle the system gives out (a window's token); the stand-in's are plain objects.</summary>
	public interface IBinder : Android.Runtime.IJavaObject
	{
	}

	public enum BuildVersionCodes
	{
		Honeycomb = 11,
		JellyBeanMr2 = 18,
		Lollipop = 21,
	}

	public static class Build
	{
		/// <summary>The stand-in device runs Android 5.0.</summary>
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.Lollipop; } }
		}
	}
}
