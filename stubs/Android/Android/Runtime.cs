// Stand-in for Mono.Android's Android.Runtime: the binding attributes and handle ownership.
using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo ("Device")]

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

	/// <summary>Names the Java class, method or field that a binding member stands for.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; private set; }

		public string Signature { get; set; }

		/// <summary>"GetXHandler[:Type, Assembly]": the method that gives the delegate Java calls.</summary>
		public string Connector { get; set; }

		public bool DoNotGenerateAcw { get; set; }
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	/// <summary>A JNI argument of the old GetMethodID/Call*Method form; laid out as JniArgumentValue.</summary>
	public struct JValue
	{
		internal Java.Interop.JniArgumentValue Value;

		public JValue (IntPtr handle)
		{
			Value = new Java.Interop.JniArgumentValue (handle);
		}

		public JValue (IJavaObject value) : this (value == null ? IntPtr.Zero : value.Handle)
		{
		}

		public JValue (bool value)
		{
			Value = new Java.Interop.JniArgumentValue (value);
		}

		public JValue (int value)
		{
			Value = new Java.Interop.JniArgumentValue (value);
		}
	}

	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}

	/// <summary>A java.util.ArrayList; in the stand-in its Java object is a managed list.</summary>
	public static class JavaList<T>
	{
		public static IntPtr ToLocalJniHandle (System.Collections.Generic.IList<T> items)
		{
			return items == null ? IntPtr.Zero : JNIEnv.NewRef (new System.Collections.Generic.List<T> (items));
		}

		public static System.Collections.Generic.IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return (System.Collections.Generic.IList<T>)JNIEnv.Take (handle, transfer);
		}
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
