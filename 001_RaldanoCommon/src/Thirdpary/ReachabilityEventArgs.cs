using System;


using Raldano.Common.Control;

namespace Raldano.Common.Thirdpary
{
	/// <summary>
	/// Flags is only readable; nothing shown assigns its value.
	/// </summary>
	public class ReachabilityEventArgs : EventArgs
	{
		NetworkStatus fo;//Flags
		public NetworkStatus Flags
		{
			get { return fo; }
		}
	}
}
