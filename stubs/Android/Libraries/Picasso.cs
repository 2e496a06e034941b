// Stand-in for Square's Picasso (Xamarin binding): an image request fetches its URL from the web stand-in
// as ModernHttpClient's stand-in does, off the main thread, and answers on the main looper. No picture
// is decoded: a loaded image is a blank bitmap that keeps its URL.
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;

namespace Squareup.Picasso
{
	public interface ICallback : Android.Runtime.IJavaObject
	{
		void OnSuccess ();

		void OnError ();
	}

	public interface ITarget : Android.Runtime.IJavaObject
	{
		void OnBitmapLoaded (Bitmap bitmap, Picasso.LoadedFrom from);

		void OnBitmapFailed (Drawable errorDrawable);

		void OnPrepareLoad (Drawable placeHolderDrawable);
	}

	public sealed class Picasso : Java.Lang.Object
	{
		static Picasso instance;
		static readonly HttpClient http = new HttpClient (new ModernHttpClient.NativeMessageHandler ());

		// The request each image view or target waits for: a newer one replaces it.
		readonly ConditionalWeakTable<object, RequestCreator> current = new ConditionalWeakTable<object, RequestCreator> ();

		Picasso () { }

		/// <summary>The shared instance.</summary>
		public static Picasso With (Context context)
		{
			return instance ?? (instance = new Picasso ());
		}

		/// <summary>A request for the image at the URL; a null URL shows only the placeholder.</summary>
		public RequestCreator Load (string path)
		{
			if (path != null && path.Trim ().Length == 0)
				throw new ArgumentException ("Path must not be empty.");
			return new RequestCreator (this, path, 0);
		}

		/// <summary>A request for a drawable resource of the app.</summary>
		public RequestCreator Load (int resourceId)
		{
			if (resourceId == 0)
				throw new ArgumentException ("Resource ID must not be zero.");
			return new RequestCreator (this, null, resourceId);
		}

		/// <summary>
		/// For the device driver: the URL of the image the view shows from a Picasso load, or null when it
		/// shows none (a resource, a placeholder, nothing).
		/// </summary>
		internal static string ImageUrl (ImageView view)
		{
			var drawable = view.Drawable as PicassoDrawable;
			return drawable == null ? null : drawable.Url;
		}

		internal void Attach (object target, RequestCreator request)
		{
			current.AddOrUpdate (target, request);
		}

		internal bool IsCurrent (object target, RequestCreator request)
		{
			RequestCreator waiting;
			return current.TryGetValue (target, out waiting) && waiting == request;
		}

		/// <summary>Drops the request the target waits for, if any.</summary>
		internal void Cancel (object target)
		{
			current.Remove (target);
		}

		/// <summary>Fetches the URL through the web stand-in; true for a 2xx answer.</summary>
		internal static async Task<bool> FetchAsync (string url)
		{
			if (Android.Net.ConnectivityManager.Offline)
				return false;
			try {
				using (var response = await http.GetAsync (url).ConfigureAwait (false))
					return response.IsSuccessStatusCode;
			} catch (Exception) {
				// No web stand-in, a URL it cannot take, or a timeout: the load fails.
				return false;
			}
		}

		/// <summary>The bitmap of a loaded image: nothing is decoded, so it is blank.</summary>
		internal static Bitmap BlankBitmap ()
		{
			return new Bitmap ();
		}

		public enum LoadedFrom
		{
			Memory,
			Disk,
			Network
		}
	}

	/// <summary>The blank bitmap of a loaded image, with the URL it came from.</summary>
	public sealed class PicassoDrawable : BitmapDrawable
	{
		internal PicassoDrawable (Bitmap bitmap, string url) : base (bitmap)
		{
			Url = url;
		}

		public string Url { get; private set; }
	}

	/// <summary>
	/// One image request. Into starts it: the placeholder shows at once, the URL is fetched off the main
	/// thread, and on the main looper a success shows the image and tells the callback or target, a
	/// failure tells them it failed. Only the last request for an image view or target is delivered.
	/// </summary>
	public sealed class RequestCreator : Java.Lang.Object
	{
		readonly Picasso picasso;
		readonly string url;
		readonly int resourceId;
		int placeholderResId;
		Drawable placeholderDrawable;

		internal RequestCreator (Picasso picasso, string url, int resourceId)
		{
			this.picasso = picasso;
			this.url = url;
			this.resourceId = resourceId;
		}

		public RequestCreator Placeholder (int placeholderResId)
		{
			this.placeholderResId = placeholderResId;
			return this;
		}

		public RequestCreator Placeholder (Drawable placeholderDrawable)
		{
			this.placeholderDrawable = placeholderDrawable;
			return this;
		}

		/// <summary>Scales the image to the view's size; nothing is drawn, so the request is unchanged.</summary>
		public RequestCreator Fit ()
		{
			return this;
		}

		public RequestCreator CenterCrop ()
		{
			return this;
		}

		public RequestCreator CenterInside ()
		{
			return this;
		}

		/// <summary>Scales the image to the size in pixels; 0 for one side keeps the aspect ratio.</summary>
		public RequestCreator Resize (int targetWidth, int targetHeight)
		{
			if (targetWidth < 0 || targetHeight < 0 || (targetWidth == 0 && targetHeight == 0))
				throw new ArgumentException ("At least one dimension has to be positive number.");
			return this;
		}

		public void Into (ImageView target)
		{
			Into (target, null);
		}

		public void Into (ImageView target, ICallback callback)
		{
			if (target == null)
				throw new ArgumentException ("Target must not be null.");
			picasso.Cancel (target);
			if (resourceId != 0) {
				target.SetImageResource (resourceId);
				if (callback != null)
					callback.OnSuccess ();
				return;
			}
			ShowPlaceholder (target);
			if (url == null)
				return;
			Fetch (target, loaded => {
				if (loaded)
					target.SetImageDrawable (new PicassoDrawable (Picasso.BlankBitmap (), url));
				if (callback == null)
					return;
				if (loaded)
					callback.OnSuccess ();
				else
					callback.OnError ();
			});
		}

		public void Into (ITarget target)
		{
			if (target == null)
				throw new ArgumentException ("Target must not be null.");
			picasso.Cancel (target);
			if (resourceId != 0) {
				target.OnBitmapLoaded (Picasso.BlankBitmap (), Picasso.LoadedFrom.Disk);
				return;
			}
			target.OnPrepareLoad (placeholderDrawable);
			if (url == null)
				return;
			Fetch (target, loaded => {
				if (loaded)
					target.OnBitmapLoaded (new Bitmap { Url = url }, Picasso.LoadedFrom.Network);
				else
					target.OnBitmapFailed (null);
			});
		}

		void ShowPlaceholder (ImageView target)
		{
			if (placeholderResId != 0)
				target.SetImageResource (placeholderResId);
			else
				target.SetImageDrawable (placeholderDrawable);
		}

		/// <summary>Fetches off the main thread and answers on the main looper, if still the target's last request.</summary>
		void Fetch (object target, Action<bool> answer)
		{
			picasso.Attach (target, this);
			Picasso.FetchAsync (url).ContinueWith (fetch => {
				Looper.MainLooper.Post (() => {
					if (!picasso.IsCurrent (target, this))
						return;
					picasso.Cancel (target);
					answer (fetch.Result);
				});
			}, TaskScheduler.Default);
		}
	}
}
