/*
 * Event arguments that carry a NetworkStatus value, set at construction and read only through
 * Flags.
 */
using System;


using Raldano.Common.Control;

namespace Raldano.Common.Thirdpary
{
	public class ReachabilityEventArgs : EventArgs
	{
		NetworkStatus flags;
		public ReachabilityEventArgs(NetworkStatus flags)
		{
			this.flags = flags;
		}
		public NetworkStatus Flags
		{
			get { return flags; }
		}
	}
}
