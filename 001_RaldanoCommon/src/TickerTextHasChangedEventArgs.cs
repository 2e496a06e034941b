using System;
using System.Collections.Generic;

namespace Raldano.Common
{
	/// <summary>
	/// Both lists are kept by reference, so later changes to them show through.
	/// </summary>
	public class TickerTextHasChangedEventArgs : EventArgs
	{
		public readonly List<string> Type;
		public readonly List<string> Text;

		public TickerTextHasChangedEventArgs (List<string> type, List<string> text) {
			Type = type;
			Text = text;
		}
	}
}
