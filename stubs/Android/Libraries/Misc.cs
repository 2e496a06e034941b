// Stand-ins for Xamarin.Auth's account store, the PushSharp client (registrations are printed)
// and LimitedConcurrencyLevelTaskScheduler from the parallel extensions samples.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
	public abstract class AccountStore
	{
	}
}

namespace PushSharp.Client
{
	public static class PushClient
	{
		public static void Register (Android.Content.Context context, params string[] senderIds)
		{
			// Only prints the sender IDs; PushSharp's client registers the device with Google
			// Cloud Messaging.
			Console.WriteLine ("push: register {0}", string.Join (",", senderIds));
		}
	}
}

namespace System.Threading.Tasks.Schedulers
{
	/// <summary>Runs queued tasks on the thread pool, never more than the given number at once.</summary>
	public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
	{
		readonly LinkedList<Task> tasks = new LinkedList<Task> ();
		readonly int maxDegreeOfParallelism;
		int running;

		public LimitedConcurrencyLevelTaskScheduler (int maxDegreeOfParallelism)
		{
			this.maxDegreeOfParallelism = maxDegreeOfParallelism;
		}

		protected override void QueueTask (Task task)
		{
			lock (tasks) {
				tasks.AddLast (task);
				if (running < maxDegreeOfParallelism) {
					running++;
					ThreadPool.UnsafeQueueUserWorkItem (_ => Drain (), null);
				}
			}
		}

		void Drain ()
		{
			while (true) {
				Task next;
				lock (tasks) {
					if (tasks.Count == 0) {
						running--;
						return;
					}
					next = tasks.First.Value;
					tasks.RemoveFirst ();
				}
				TryExecuteTask (next);
			}
		}

		protected override bool TryExecuteTaskInline (Task task, bool taskWasPreviouslyQueued)
		{
			// Never inlines; the sample scheduler inlines on a thread already draining its queue.
			return false;
		}

		protected override IEnumerable<Task> GetScheduledTasks ()
		{
			lock (tasks)
				return tasks.ToArray ();
		}

		public override int MaximumConcurrencyLevel { get { return maxDegreeOfParallelism; } }
	}
}
