/*
 * Holds image-loading state: pending bitmap callbacks grouped per string key, a disk cache named
 * "img_cache", and a task factory whose scheduler runs one task at a time.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using System.Collections.Generic;
using System.Threading.Tasks.Schedulers;
using Android.Content;
using System.Security.Cryptography;
using Android.Views;

namespace Raldano.Common.Control
{
	public class ImageLoader
	{
		private GenericHashTable<string, List<Action<Bitmap>>> openRequests = new GenericHashTable<string, List<Action<Bitmap>>>();

		private DiskCache bitmapCache = DiskCache.CreateCache(AppLogic.Context, "img_cache", "1.1");

		/// <summary>
		/// Static, so all ImageLoader instances share this one queue.
		/// </summary>
		private static LimitedConcurrencyLevelTaskScheduler tasker = new LimitedConcurrencyLevelTaskScheduler(1); // 1 task for image load at a time
		private static TaskFactory taskFact = new TaskFactory(tasker); // creates tasks, limited to the LimitedConcurrencyLevelTaskScheduler

		public ImageLoader() {

		}
	}
}
