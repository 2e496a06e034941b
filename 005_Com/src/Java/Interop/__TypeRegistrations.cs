/*
 * Registers an empty package list with the type manager and resolves Java type names to managed
 * types.
 */
namespace Java.Interop {

	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[] {
			}, new System.Converter<string, System.Type> [0]);
		}

		static System.Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// No mapping gives null; otherwise Type.GetType resolves the name.
			if (managedType == null) {
				return null;
			}
			return System.Type.GetType (managedType);
		}
	}
}
