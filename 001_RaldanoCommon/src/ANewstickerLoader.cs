/*
 * Abstract base for ticker data loaders: subclasses implement LoadNewstickerData and call
 * OnTickerTextChanged to notify any TickerTextChanged subscribers.
 */
using System;
using Raldano.Common.Control;

namespace Raldano.Common
{
	public abstract class ANewstickerLoader
	{
		public abstract void LoadNewstickerData(bool force = false);
		public event EventHandler<TickerTextHasChangedEventArgs> TickerTextChanged;
		
		protected virtual void OnTickerTextChanged(TickerTextHasChangedEventArgs e){
			if (TickerTextChanged != null)
				TickerTextChanged (this, e);
		}
	}
}
