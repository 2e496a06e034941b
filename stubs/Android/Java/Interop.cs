// Stand-in for Java.Interop: the member tables the bindings call through. Each call goes to JNIEnv,
// which sends it to the managed replacement of the Java class (see JNIEnv.cs).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; private set; }
	}

	/// <summary>One JNI argument (a jvalue): the signature tells which field holds it.</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		/// <summary>
		/// This stub has no sbyte, char or short constructors, unlike Java.Interop, and it stores a
		/// bool in the int slot.
		/// </summary>
		public JniArgumentValue (bool value) : this ()
		{
			i = value ? 1 : 0;
		}

		public JniArgumentValue (int value) : this ()
		{
			i = value;
		}

		public JniArgumentValue (long value) : this ()
		{
			j = value;
		}

		public JniArgumentValue (float value) : this ()
		{
			f = value;
		}

		public JniArgumentValue (double value) : this ()
		{
			d = value;
		}

		public JniArgumentValue (IntPtr value) : this ()
		{
			l = value;
		}

		/// <summary>The value as the Java side sees it: a boxed primitive, or the Java object the handle names.</summary>
		internal object Get (string type)
		{
			switch (type [0]) {
			case 'Z': return i != 0;
			case 'I': return i;
			case 'J': return j;
			case 'F': return f;
			case 'D': return d;
			case 'L':
			case '[': return JNIEnv.Deref (l);
			}
			throw new NotSupportedException ("JNI type " + type);
		}
	}

	public sealed class JniType
	{
		internal JniType (string name)
		{
			PeerReference = new JniObjectReference (JNIEnv.ClassRef (name));
		}

		public JniObjectReference PeerReference { get; private set; }
	}

	/// <summary>The members of one Java class, called by "name.(signature)" on its replacement.</summary>
	public class JniPeerMembers
	{
		JniType type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields ();
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; private set; }

		public Type ManagedPeerType { get; private set; }

		public JniType JniPeerType {
			get { return type ?? (type = new JniType (JniPeerTypeName)); }
		}

		public JniInstanceMethods InstanceMethods { get; private set; }

		public JniStaticMethods StaticMethods { get; private set; }

		public JniInstanceFields InstanceFields { get; private set; }

		public JniStaticFields StaticFields { get; private set; }

		public sealed unsafe class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			/// <summary>Allocates the Java object; its constructor runs in FinishCreateInstance, once the peer holds the handle.</summary>
			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				// The constructorSignature, declaringType and parameters arguments are ignored:
				// the instance is always of the replacement for this table's Java class.
				// Java.Interop instead allocates the Java class it finds for declaringType, so a
				// derived managed type gets its own Java class.
				var type = JNIEnv.ReplacementOf (members.JniPeerTypeName);
				return new JniObjectReference (JNIEnv.NewRef (System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject (type)));
			}

			public void FinishCreateInstance (string constructorSignature, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				JNIEnv.Construct (JNIEnv.Deref (self.Handle), constructorSignature, parameters);
			}

			/// <summary>
			/// Only self and the member name reach JNIEnv.Invoke, so the call cannot be bound to
			/// this table's class. Java.Interop makes a nonvirtual call on this table's Java class
			/// when self's type is not ManagedPeerType.
			/// </summary>
			public void InvokeVirtualVoidMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				JNIEnv.Invoke (self, encodedMember, parameters);
			}

			public bool InvokeVirtualBooleanMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return (bool)JNIEnv.Invoke (self, encodedMember, parameters);
			}

			public int InvokeVirtualInt32Method (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return (int)JNIEnv.Invoke (self, encodedMember, parameters);
			}

			public long InvokeVirtualInt64Method (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return (long)JNIEnv.Invoke (self, encodedMember, parameters);
			}

			public float InvokeVirtualSingleMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return (float)JNIEnv.Invoke (self, encodedMember, parameters);
			}

			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return new JniObjectReference (JNIEnv.NewRef (JNIEnv.Invoke (self, encodedMember, parameters)));
			}

			public void InvokeAbstractVoidMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				InvokeVirtualVoidMethod (encodedMember, self, parameters);
			}

			public bool InvokeAbstractBooleanMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return InvokeVirtualBooleanMethod (encodedMember, self, parameters);
			}

			public int InvokeAbstractInt32Method (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return InvokeVirtualInt32Method (encodedMember, self, parameters);
			}

			public long InvokeAbstractInt64Method (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return InvokeVirtualInt64Method (encodedMember, self, parameters);
			}

			public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				return InvokeVirtualObjectMethod (encodedMember, self, parameters);
			}
		}

		public sealed unsafe class JniStaticMethods
		{
			readonly JniPeerMembers members;

			internal JniStaticMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			object Invoke (string encodedMember, JniArgumentValue* parameters)
			{
				return JNIEnv.InvokeStatic (JNIEnv.ReplacementOf (members.JniPeerTypeName), encodedMember, parameters);
			}

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
			{
				Invoke (encodedMember, parameters);
			}

			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return (bool)Invoke (encodedMember, parameters);
			}

			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters)
			{
				return (int)Invoke (encodedMember, parameters);
			}

			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return new JniObjectReference (JNIEnv.NewRef (Invoke (encodedMember, parameters)));
			}
		}

		public sealed class JniInstanceFields
		{
			public JniObjectReference GetObjectValue (string encodedMember, Java.Lang.Object self)
			{
				return new JniObjectReference (JNIEnv.NewRef (JNIEnv.GetField (JNIEnv.Deref (self.Handle), null, encodedMember)));
			}

			public bool GetBooleanValue (string encodedMember, Java.Lang.Object self)
			{
				return (bool)JNIEnv.GetField (JNIEnv.Deref (self.Handle), null, encodedMember);
			}

			public void SetValue (string encodedMember, Java.Lang.Object self, JniObjectReference value)
			{
				JNIEnv.SetField (JNIEnv.Deref (self.Handle), null, encodedMember, JNIEnv.Deref (value.Handle));
			}

			public void SetValue (string encodedMember, Java.Lang.Object self, bool value)
			{
				JNIEnv.SetField (JNIEnv.Deref (self.Handle), null, encodedMember, value);
			}
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers members;

			internal JniStaticFields (JniPeerMembers members)
			{
				this.members = members;
			}

			public JniObjectReference GetObjectValue (string encodedMember)
			{
				return new JniObjectReference (JNIEnv.NewRef (JNIEnv.GetField (null, JNIEnv.ReplacementOf (members.JniPeerTypeName), encodedMember)));
			}

			public void SetValue (string encodedMember, JniObjectReference value)
			{
				JNIEnv.SetField (null, JNIEnv.ReplacementOf (members.JniPeerTypeName), encodedMember, JNIEnv.Deref (value.Handle));
			}
		}
	}

	/// <summary>Maps Java class names to the managed binding types that wrap them.</summary>
	public static class TypeManager
	{
		static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>> ();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();
		static readonly HashSet<Assembly> registered = new HashSet<Assembly> ();

		/// <summary>
		/// A second lookup for the same package replaces the first here, while Mono.Android keeps
		/// every lookup given for a package. The two array lengths are not compared: a shorter
		/// lookups array throws IndexOutOfRangeException partway through, and a longer one has its
		/// extra entries ignored.
		/// </summary>
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			for (int i = 0; i < packages.Length; i++)
				TypeManager.packages [packages [i]] = lookups [i];
		}

		/// <summary>Finds "java/name:Managed.Name" for javaType; '/' in the managed name marks a nested type.</summary>
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (var mapping in mappings) {
				int colon = mapping.IndexOf (':');
				if (mapping.Substring (0, colon) == javaType)
					return mapping.Substring (colon + 1).Replace ('/', '+');
			}
			return null;
		}

		/// <summary>
		/// The binding type for a Java class: from the packages the bindings' __TypeRegistrations give
		/// (each assembly's is called once, as the runtime does at start), else the type whose
		/// [Register] names the class. Null when no binding wraps it.
		/// </summary>
		internal static Type GetJavaToManagedType (string jniName)
		{
			lock (types) {
				Type type;
				if (types.TryGetValue (jniName, out type))
					return type;
				var assemblies = JNIEnv.BindingAssemblies ();
				foreach (var assembly in assemblies) {
					var registrations = assembly.GetType ("Java.Interop.__TypeRegistrations");
					if (registrations != null && registered.Add (assembly))
						registrations.GetMethod ("RegisterPackages").Invoke (null, null);
				}
				Converter<string, Type> lookup;
				int slash = jniName.LastIndexOf ('/');
				if (slash > 0 && packages.TryGetValue (jniName.Substring (0, slash), out lookup))
					type = lookup (jniName);
				if (type == null)
					foreach (var assembly in assemblies)
						foreach (var candidate in assembly.GetTypes ()) {
							var register = (RegisterAttribute)Attribute.GetCustomAttribute (candidate, typeof (RegisterAttribute), false);
							if (register != null && register.DoNotGenerateAcw && register.Name == jniName && !candidate.Name.EndsWith ("Invoker"))
								type = candidate;
						}
				if (type != null)
					types [jniName] = type;
				return type;
			}
		}
	}
}
