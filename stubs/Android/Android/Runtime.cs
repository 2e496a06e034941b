// Stand-in for Mono.Android's Android.Runtime: the binding attributes and handle ownership.
using System;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}
}

namespace Android.Runtime
{
	/// <summary>
	/// Calls the app's designer UpdateIdValues, which gives the libraries' resource ids the app's values.
	/// </summary>
	public static class ResourceIdManager
	{
		static bool updated;

		public static void UpdateIdValues ()
		{
			if (updated)
				return;
			updated = true;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				var attribute = (ResourceDesignerAttribute)Attribute.GetCustomAttribute (assembly, typeof (ResourceDesignerAttribute));
				if (attribute == null || !attribute.IsApplication)
					continue;
				var designer = assembly.GetType (attribute.FullName);
				var update = designer == null ? null : designer.GetMethod ("UpdateIdValues");
				if (update != null)
					update.Invoke (null, null);
			}
		}
	}

	[AttributeUsage (AttributeTargets.Assembly)]
	public sealed class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute (string fullName)
		{
			FullName = fullName;
		}

		public string FullName { get; private set; }

		public bool IsApplication { get; set; }
	}
}
