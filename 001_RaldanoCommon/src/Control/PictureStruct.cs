/*
 * Describes one picture as a struct, so each assignment copies it; unset strings are null and
 * sizes zero.
 */
namespace Raldano.Common.Control
{
	public struct PictureStruct
	{
		public string Type { get; set; }
		public string ContentType { get; set; }
		public string Path { get; set; }
		public string File { get; set; }
		public string ImageURL { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
	}
}
