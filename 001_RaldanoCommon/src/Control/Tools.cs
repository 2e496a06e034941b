using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Raldano.Common.Control
{
	public static class Tools
	{
		/// <summary>
		/// Encrypts with AES; key and IV are derived from the shared secret, the result is Base64.
		/// </summary>
		public static string EncryptStringAES (string plainText, string sharedSecret)
		{
			using (var aes = Aes.Create ()) {
				var key = Rfc2898DeriveBytes.Pbkdf2 (sharedSecret, Encoding.UTF8.GetBytes ("Raldano.Common"), 1000, HashAlgorithmName.SHA256, 48);
				aes.Key = key.AsSpan (0, 32).ToArray ();
				aes.IV = key.AsSpan (32, 16).ToArray ();
				var bytes = Encoding.UTF8.GetBytes (plainText);
				return Convert.ToBase64String (aes.EncryptCbc (bytes, aes.IV));
			}
		}

		public static bool EqualsIgnoreCase (this string a, string b)
		{
			return string.Equals (a, b, StringComparison.OrdinalIgnoreCase);
		}

		public static bool ContainsIgnoreCase (string source, string value)
		{
			return source != null && value != null && source.IndexOf (value, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// The address of a file bundled with the app in its assets, as WebRequestorNew reads it.
		/// </summary>
		public static string GetBundledFile (string name)
		{
			return "file:///android_asset/" + name;
		}
	}
}
