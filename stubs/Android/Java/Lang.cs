// Stand-in for Mono.Android's Java.Lang peers: a managed object stands for the Java object.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject, IDisposable
	{
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		IntPtr handle;

		// Set on the bindings' path: the Java object comes from SetHandle, not from this object.
		readonly bool bound;

		public Object () { }

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			bound = true;
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		/// <summary>A handle to the Java object; a plain managed object is its own Java object.</summary>
		public IntPtr Handle {
			get {
				if (handle == IntPtr.Zero && !bound)
					handle = JNIEnv.NewRef (this);
				return handle;
			}
		}

		public virtual Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return JniPeerMembers.JniPeerType.PeerReference.Handle; }
		}

		protected virtual Type ThresholdType {
			get { return JniPeerMembers.ManagedPeerType; }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = JNIEnv.Bind (value, this, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T)JNIEnv.GetObject (handle, transfer, typeof (T));
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		/// <summary>An int stands as a java.lang.Integer where a Java object is wanted (a view's tag).</summary>
		public static implicit operator Object (int value)
		{
			return new Integer (value);
		}

		public static explicit operator int (Object value)
		{
			if (value == null)
				throw new InvalidCastException ("null is no Integer.");
			return ((Integer)value).IntValue ();
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing) { }
	}

	public interface IRunnable : IJavaObject
	{
	}

	public interface ICharSequence : IJavaObject
	{
		string ToString ();
	}

	public class Exception : Object
	{
		public Exception (string message)
		{
			Message = message;
		}

		public string Message { get; private set; }
	}

	/// <summary>Thrown by the host when a call comes at the wrong time (a fragment added twice).</summary>
	public class IllegalStateException : System.Exception
	{
		public IllegalStateException (string message) : base (message) { }
	}

	public sealed class String : Object, ICharSequence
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

	public sealed class Integer : Object
	{
		readonly int value;

		public Integer (int value)
		{
			this.value = value;
		}

		public int IntValue ()
		{
			return value;
		}

		public override string ToString ()
		{
			return value.ToString (System.Globalization.CultureInfo.InvariantCulture);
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
