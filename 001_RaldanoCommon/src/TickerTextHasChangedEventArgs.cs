/*
 * Event data carrying the ticker title and text lists, stored by reference without copying.
 */
using System;
using System.Collections.Generic;

namespace Raldano.Common
{
	public class TickerTextHasChangedEventArgs : EventArgs
	{
		public readonly List<string> Title;
		public readonly List<string> Text;

		public TickerTextHasChangedEventArgs (List<string> title, List<string> text) {
			Title = title;
			Text = text;
		}
	}
}
