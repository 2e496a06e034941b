using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.Graphics;
using Android.Views;
using Raldano.Common.UI;

namespace SolviRia
{
	/// <summary>
	/// Watches the layout of View and reports on every layout pass whether the soft keyboard is
	/// shown: the window's visible frame is then clearly shorter than the root view.
	/// </summary>
	public class KeyboardLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
	{
		/// <summary>
		/// The view whose window is measured; while it is null nothing is reported.
		/// </summary>
		public View View { get; set; }

		private IObserver<bool> KeyboardObserver { get; set; }

		/// <summary>
		/// True while the keyboard is shown, once per layout pass.
		/// </summary>
		public IObservable<bool> Create ()
		{
			return Observable.Create<bool> (observer => {
				KeyboardObserver = observer;
				return Disposable.Empty;
			});
		}

		public void OnGlobalLayout ()
		{
			if (View == null || KeyboardObserver == null)
				return;

			using (var frame = new Rect ()) {
				View.GetWindowVisibleDisplayFrame (frame);
				// More than 100 dp of the window hidden can only be the keyboard.
				KeyboardObserver.OnNext (View.RootView.Height - frame.Height () > UIUtils.ToDip (100, View));
			}
		}
	}
}
