// Stand-in for Mono.Android's JNIEnv. There is no Java VM: a table maps each handle to a "Java object",
// which is an instance of the managed replacement of its Java class (stubs/Android/Libraries, in a
// namespace spelled as the Java package), a string, an array, a class, or a managed object that stands
// for its own Java object. A call the bindings make by "name.(signature)" runs the replacement's method
// of that name; Java's call to a method that a managed subclass overrides goes through the binding's
// [Register] connector, as a Java callable wrapper would. A class, method or field that the replacement
// lacks throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object> ();
		// The managed peer of each Java object that is not itself a managed Java.Lang.Object.
		static readonly Dictionary<object, Java.Lang.Object> peers = new Dictionary<object, Java.Lang.Object> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly List<string> methods = new List<string> ();
		static long last;

		sealed class JavaClass
		{
			public JavaClass (string name)
			{
				Name = name;
			}

			public string Name { get; private set; }
		}

		internal static IntPtr NewRef (object javaObject)
		{
			if (javaObject == null)
				return IntPtr.Zero;
			lock (refs) {
				var handle = new IntPtr (++last);
				refs [handle] = javaObject;
				return handle;
			}
		}

		internal static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (refs) {
				object javaObject;
				if (!refs.TryGetValue (handle, out javaObject))
					throw new ArgumentException ("No Java object has the handle " + handle + ".");
				return javaObject;
			}
		}

		internal static object Take (IntPtr handle, JniHandleOwnership transfer)
		{
			var javaObject = Deref (handle);
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef (handle);
			return javaObject;
		}

		static object JavaObjectOf (object value)
		{
			var peer = value as Java.Lang.Object;
			return peer == null ? value : Deref (peer.Handle);
		}

		internal static Java.Lang.Object PeerOf (object javaObject)
		{
			Java.Lang.Object peer;
			lock (refs)
				if (javaObject != null && peers.TryGetValue (javaObject, out peer))
					return peer;
			return javaObject as Java.Lang.Object;
		}

		/// <summary>Makes peer the managed peer of the Java object the handle names; returns the peer's own handle.</summary>
		internal static IntPtr Bind (IntPtr handle, Java.Lang.Object peer, JniHandleOwnership transfer)
		{
			var javaObject = Take (handle, transfer);
			lock (refs)
				if (javaObject != peer)
					peers [javaObject] = peer;
			return NewRef (javaObject);
		}

		/// <summary>
		/// The managed peer of a Java object. One that has none gets a new peer of the binding type
		/// mapped to its Java class (or of the asked type), its Invoker where that type is abstract.
		/// </summary>
		internal static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			var javaObject = Deref (handle);
			if (javaObject == null)
				return null;
			var peer = PeerOf (javaObject);
			if (peer == null) {
				Type mapped = null;
				for (var t = javaObject.GetType (); t != null && mapped == null; t = t.BaseType)
					if (IsReplacement (t))
						mapped = TypeManager.GetJavaToManagedType (JniName (t));
				if (mapped != null && type.IsAssignableFrom (mapped))
					type = mapped;
				if (type.IsInterface || type.IsAbstract)
					type = type.Assembly.GetType (type.FullName + "Invoker", true);
				peer = (Java.Lang.Object)Activator.CreateInstance (type, AnyInstance | BindingFlags.DoNotWrapExceptions, null, new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
			}
			Take (handle, transfer);
			return peer;
		}

		static bool IsReplacement (Type type)
		{
			return type.Assembly == typeof (JNIEnv).Assembly && type.Namespace != null && char.IsLower (type.Namespace [0]);
		}

		static string JniName (Type type)
		{
			var register = (RegisterAttribute)Attribute.GetCustomAttribute (type, typeof (RegisterAttribute), false);
			if (register != null)
				return register.Name;
			return IsReplacement (type) ? type.FullName.Replace ('.', '/').Replace ('+', '$') : null;
		}

		static string ClassName (object javaObject)
		{
			for (var t = javaObject.GetType (); t != null; t = t.BaseType)
				if (JniName (t) != null)
					return JniName (t);
			return javaObject.GetType ().FullName;
		}

		internal static IntPtr ClassRef (string name)
		{
			lock (classes) {
				IntPtr handle;
				if (!classes.TryGetValue (name, out handle))
					classes [name] = handle = NewRef (new JavaClass (name));
				return handle;
			}
		}

		internal static Type ReplacementOf (string jniName)
		{
			var type = typeof (JNIEnv).Assembly.GetType (jniName.Replace ('/', '.').Replace ('$', '+'));
			if (type == null)
				throw new TypeLoadException ("The stand-in has no replacement of the Java class " + jniName + ".");
			return type;
		}

		internal static List<Assembly> BindingAssemblies ()
		{
			var self = typeof (JNIEnv).Assembly;
			return AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => a == self || a.GetReferencedAssemblies ().Any (n => n.Name == self.GetName ().Name))
				.ToList ();
		}

		static List<string> ParameterTypes (string signature)
		{
			var types = new List<string> ();
			for (int i = 1; signature [i] != ')';) {
				int start = i;
				while (signature [i] == '[')
					i++;
				i = signature [i] == 'L' ? signature.IndexOf (';', i) + 1 : i + 1;
				types.Add (signature.Substring (start, i - start));
			}
			return types;
		}

		static bool IsObject (string type)
		{
			return type [0] == 'L' || type [0] == '[';
		}

		static unsafe object[] Arguments (string signature, JniArgumentValue* parameters)
		{
			var types = ParameterTypes (signature);
			var values = new object [types.Count];
			for (int i = 0; i < values.Length; i++)
				values [i] = parameters [i].Get (types [i]);
			return values;
		}

		/// <summary>The Java object, or its managed peer where the replacement's parameter asks for that.</summary>
		static object As (object javaObject, Type type)
		{
			if (javaObject == null || type.IsInstanceOfType (javaObject))
				return javaObject;
			var peer = PeerOf (javaObject);
			if (type.IsInstanceOfType (peer))
				return peer;
			throw new InvalidCastException ("Java object " + ClassName (javaObject) + " is not a " + type + ".");
		}

		static object[] Parameters (MethodBase method, object[] values)
		{
			var parameters = method.GetParameters ();
			var args = new object [values.Length];
			for (int i = 0; i < args.Length; i++)
				args [i] = As (values [i], parameters [i].ParameterType);
			return args;
		}

		internal static unsafe void Construct (object javaObject, string signature, JniArgumentValue* parameters)
		{
			var values = Arguments (signature, parameters);
			var constructor = javaObject.GetType ().GetConstructors ().FirstOrDefault (c => c.GetParameters ().Length == values.Length);
			if (constructor == null)
				throw new MissingMethodException (ClassName (javaObject), "<init>" + signature);
			constructor.Invoke (javaObject, BindingFlags.DoNotWrapExceptions, null, Parameters (constructor, values), null);
		}

		internal static unsafe object Invoke (Java.Lang.Object self, string encodedMember, JniArgumentValue* parameters)
		{
			var javaObject = Deref (self.Handle);
			int dot = encodedMember.IndexOf ('.');
			var signature = encodedMember.Substring (dot + 1);
			return Call (javaObject, javaObject.GetType (), encodedMember.Substring (0, dot), signature, Arguments (signature, parameters));
		}

		internal static unsafe object InvokeStatic (Type type, string encodedMember, JniArgumentValue* parameters)
		{
			int dot = encodedMember.IndexOf ('.');
			var signature = encodedMember.Substring (dot + 1);
			return Call (null, type, encodedMember.Substring (0, dot), signature, Arguments (signature, parameters));
		}

		/// <summary>Runs the replacement's method: an instance method of javaObject, or with none a static one of type.</summary>
		static object Call (object javaObject, Type type, string name, string signature, object[] values)
		{
			var flags = BindingFlags.Public | BindingFlags.FlattenHierarchy | (javaObject == null ? BindingFlags.Static : BindingFlags.Instance);
			var method = type.GetMethods (flags).FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == values.Length);
			if (method == null)
				throw new MissingMethodException (JniName (type) ?? type.FullName, name + signature);
			return JavaObjectOf (method.Invoke (javaObject, BindingFlags.DoNotWrapExceptions, null, Parameters (method, values), null));
		}

		static FieldInfo FindField (Type type, string encodedMember, bool isStatic)
		{
			var name = encodedMember.Substring (0, encodedMember.IndexOf ('.'));
			var flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			for (var t = type; t != null; t = t.BaseType)
				if (t.GetField (name, flags) != null)
					return t.GetField (name, flags);
			throw new MissingFieldException (JniName (type) ?? type.FullName, name);
		}

		internal static object GetField (object javaObject, Type type, string encodedMember)
		{
			return JavaObjectOf (FindField (type ?? javaObject.GetType (), encodedMember, javaObject == null).GetValue (javaObject));
		}

		internal static void SetField (object javaObject, Type type, string encodedMember, object value)
		{
			var field = FindField (type ?? javaObject.GetType (), encodedMember, javaObject == null);
			field.SetValue (javaObject, As (value, field.FieldType));
		}

		/// <summary>
		/// A call Java code makes on a Java object: when its managed peer overrides the method (the peer's
		/// type is no binding), the call goes through the [Register] connector to the managed code, with
		/// handles for objects; otherwise it runs the replacement's method.
		/// </summary>
		internal static object CallVirtual (object javaObject, string name, string signature, params object[] args)
		{
			var peer = PeerOf (javaObject);
			var connector = peer == null ? null : FindConnector (peer.GetType (), name, signature);
			if (connector == null)
				return Call (javaObject, javaObject.GetType (), name, signature, args);
			var types = ParameterTypes (signature);
			var values = new object [args.Length + 2];
			values [0] = IntPtr.Zero;
			values [1] = NewRef (javaObject);
			for (int i = 0; i < args.Length; i++)
				values [i + 2] = IsObject (types [i]) ? NewRef (JavaObjectOf (args [i])) : args [i];
			try {
				var result = connector.Method.Invoke (connector.Target, BindingFlags.DoNotWrapExceptions, null, values, null);
				return IsObject (signature.Substring (signature.IndexOf (')') + 1)) ? Take ((IntPtr)result, JniHandleOwnership.TransferLocalRef) : result;
			} finally {
				for (int i = 1; i < values.Length; i++)
					if (values [i] is IntPtr)
						DeleteLocalRef ((IntPtr)values [i]);
			}
		}

		static Delegate FindConnector (Type type, string name, string signature)
		{
			for (var t = type; t != null; t = t.BaseType)
				foreach (var method in t.GetMethods (AnyInstance | BindingFlags.DeclaredOnly)) {
					var register = Registered (method, name, signature);
					if (register == null)
						continue;
					var definition = method.GetBaseDefinition ();
					var implementation = type.GetMethods (AnyInstance).First (m => m.GetBaseDefinition ().HasSameMetadataDefinitionAs (definition));
					return IsBinding (implementation.DeclaringType) ? null : Connector (register.Connector, t);
				}
			foreach (var face in type.GetInterfaces ()) {
				var map = type.GetInterfaceMap (face);
				for (int i = 0; i < map.InterfaceMethods.Length; i++) {
					var register = Registered (map.InterfaceMethods [i], name, signature);
					if (register != null)
						return IsBinding (map.TargetMethods [i].DeclaringType) ? null : Connector (register.Connector, face);
				}
			}
			return null;
		}

		static RegisterAttribute Registered (MethodInfo method, string name, string signature)
		{
			var register = (RegisterAttribute)Attribute.GetCustomAttribute (method, typeof (RegisterAttribute), false);
			return register != null && register.Name == name && register.Signature == signature ? register : null;
		}

		static bool IsBinding (Type type)
		{
			var register = (RegisterAttribute)Attribute.GetCustomAttribute (type, typeof (RegisterAttribute), false);
			return register != null && register.DoNotGenerateAcw;
		}

		/// <summary>"GetXHandler[:Type, Assembly]": the handler method, on the named type or else the declaring one, gives the delegate.</summary>
		static Delegate Connector (string connector, Type declaringType)
		{
			var parts = connector.Split (new[] { ':' }, 2);
			var type = parts.Length == 2 ? Type.GetType (parts [1].Replace ('/', '+'), true) : declaringType;
			var handler = type.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (handler == null)
				throw new MissingMethodException (type.FullName, parts [0]);
			return (Delegate)handler.Invoke (null, null);
		}

		public static void DeleteLocalRef (IntPtr handle)
		{
			lock (refs)
				refs.Remove (handle);
		}

		public static void DeleteGlobalRef (IntPtr handle)
		{
			DeleteLocalRef (handle);
		}

		public static IntPtr NewGlobalRef (IntPtr handle)
		{
			return NewRef (Deref (handle));
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : NewRef (Deref (value.Handle));
		}

		public static IntPtr NewString (string text)
		{
			return NewRef (text);
		}

		public static string GetString (IntPtr handle, JniHandleOwnership transfer)
		{
			return (string)Take (handle, transfer);
		}

		public static IntPtr NewArray (Array array)
		{
			return array == null ? IntPtr.Zero : NewRef (array.Clone ());
		}

		/// <summary>
		/// The elementType argument is ignored here: the result is a copy of the stored array with
		/// that array's own element type, where Mono.Android builds an array of elementType.
		/// </summary>
		public static Array GetArray (IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			var array = (Array)Take (handle, transfer);
			return array == null ? null : (Array)array.Clone ();
		}

		public static void CopyArray (Array source, IntPtr destination)
		{
			Array.Copy (source, (Array)Deref (destination), source.Length);
		}

		public static void CopyArray (IntPtr source, Array destination)
		{
			Array.Copy ((Array)Deref (source), destination, destination.Length);
		}

		public static IntPtr GetObjectClass (IntPtr handle)
		{
			return NewGlobalRef (ClassRef (ClassName (Deref (handle))));
		}

		public static string GetClassNameFromInstance (IntPtr handle)
		{
			return ClassName (Deref (handle)).Replace ('/', '.');
		}

		/// <summary>
		/// A zero handle throws here, because Deref gives null and GetType is then called on it,
		/// while JNI's IsInstanceOf answers true for a null object.
		/// </summary>
		public static bool IsInstanceOf (IntPtr handle, IntPtr klass)
		{
			var name = ((JavaClass)Deref (klass)).Name;
			var type = Deref (handle).GetType ();
			if (type.GetInterfaces ().Any (i => JniName (i) == name))
				return true;
			for (var t = type; t != null; t = t.BaseType)
				if (JniName (t) == name)
					return true;
			return false;
		}

		/// <summary>
		/// The class is ignored and nothing is looked up here. Each distinct name and signature
		/// gets one id, its list position plus one, so the first is 1, and classes share it. A
		/// missing method fails only when called, while JNI's GetMethodID searches the class and
		/// fails at once.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr klass, string name, string signature)
		{
			lock (methods) {
				var method = name + "." + signature;
				if (!methods.Contains (method))
					methods.Add (method);
				return new IntPtr (methods.IndexOf (method) + 1);
			}
		}

		static unsafe object CallMethod (IntPtr handle, IntPtr methodID, JValue* parameters)
		{
			string method;
			lock (methods)
				method = methods [(int)methodID - 1];
			int dot = method.IndexOf ('.');
			var signature = method.Substring (dot + 1);
			return CallVirtual (Deref (handle), method.Substring (0, dot), signature, Arguments (signature, (JniArgumentValue*)parameters));
		}

		public static unsafe void CallVoidMethod (IntPtr handle, IntPtr methodID, JValue* parameters)
		{
			CallMethod (handle, methodID, parameters);
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr handle, IntPtr methodID, JValue* parameters)
		{
			return NewRef (CallMethod (handle, methodID, parameters));
		}
	}
}
