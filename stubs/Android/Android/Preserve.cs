// Stand-in for Mono.Android's Android.Runtime.PreserveAttribute: keeps members from the linker; here it only marks them.
using System;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }
	}
}
