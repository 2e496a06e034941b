using System.Collections.Generic;
using Android.Graphics;

namespace Raldano.Common.UI
{
	/// <summary>
	/// Images kept in memory by url; screens empty it when they pause.
	/// </summary>
	public sealed class ImageCache
	{
		public static readonly ImageCache INSTANCE = new ImageCache ();

		readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap> ();

		/// <summary>
		/// The number of images at which the cache stops taking more; screens with many images set it.
		/// </summary>
		int stopCacheSize = int.MaxValue;

		ImageCache ()
		{
		}

		public void SetStopCacheSize (int size)
		{
			stopCacheSize = size;
		}

		public void Clear ()
		{
			lock (images) {
				foreach (var image in images.Values)
					image.Dispose ();
				images.Clear ();
			}
		}
	}
}
