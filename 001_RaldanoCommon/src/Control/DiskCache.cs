using System.IO;
using Android.Content;

namespace Raldano.Common.Control
{
	/// <summary>
	/// A folder for cached files, one per name and version, so a new version starts empty.
	/// </summary>
	public class DiskCache
	{
		public string Folder { get; private set; }

		public static DiskCache CreateCache (Context context, string name, string version)
		{
			var folder = Path.Combine (AppLogic.PathToMyDocuments (), name, version);
			Directory.CreateDirectory (folder);
			return new DiskCache { Folder = folder };
		}
	}
}
