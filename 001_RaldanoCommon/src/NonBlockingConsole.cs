/*
 * Queues console lines on a scheduler that allows one task at a time, so callers return at once
 * and writes never overlap.
 */
using System;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;

namespace Raldano.Common
{
	public static class NonBlockingConsole
	{
		private static LimitedConcurrencyLevelTaskScheduler tasker = new LimitedConcurrencyLevelTaskScheduler(1);
		private static TaskFactory taskFact = new TaskFactory(tasker);

		public static void WriteLine(string format, params object[] objects)
		{
			taskFact.StartNew(() => Console.WriteLine(format, objects));
		}
	}
}
