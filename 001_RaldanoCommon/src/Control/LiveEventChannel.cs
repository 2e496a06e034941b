/*
 * Channel data: code, image URL and a write-only name.
 */
namespace Raldano.Common.Control
{
	public class LiveEventChannel
	{
		private string name;

		public string Name {
			set{ this.name = value; }
		}

		public string ImageUrl { get; set; }
		public string Code {get;set;}
	}
}
