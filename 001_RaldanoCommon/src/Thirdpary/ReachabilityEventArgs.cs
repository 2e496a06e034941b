using System;


using Raldano.Common.Control;

namespace Raldano.Common.Thirdpary
{
	public class ReachabilityEventArgs : EventArgs
	{
		NetworkStatus fo;//Flags
		public ReachabilityEventArgs(NetworkStatus flags)
		{
			fo = flags;
		}
		public NetworkStatus Flags
		{
			get { return fo; }
		}
	}
}
