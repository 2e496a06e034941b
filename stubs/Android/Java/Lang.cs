// Stand-in for Mono.Android's Java.Lang peers: a managed object stands for the Java object.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject, IDisposable
	{
		public Object () { }

		public Object (IntPtr handle, JniHandleOwnership transfer) { }

		public IntPtr Handle { get; protected set; }

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing) { }
	}

	public sealed class String : Object
	{
		readonly string value;

		public String (string value)
		{
			this.value = value;
		}

		public override string ToString ()
		{
			return value;
		}
	}

	public sealed class Boolean : Object
	{
		public static readonly Boolean True = new Boolean (true);
		public static readonly Boolean False = new Boolean (false);

		readonly bool value;

		public Boolean (bool value)
		{
			this.value = value;
		}

		public override string ToString ()
		{
			return value ? "true" : "false";
		}
	}
}
