using System;

namespace Raldano.Common.Control.Tops
{
	/// <summary>
	/// A top news article; two entries with the same Id are the same article.
	/// </summary>
	public class TopEntry
	{
		public string Id { get; set; }
		public string CategoryID { get; set; }
		public DateTime PublishDate { get; set; }
		public DateTime ArticlePublishedDate { get; set; }
		public DateTime ArticleCreateDate { get; set; }

		public override bool Equals (object obj)
		{
			var other = obj as TopEntry;
			return other != null && other.Id == Id;
		}

		public override int GetHashCode ()
		{
			return Id == null ? 0 : Id.GetHashCode ();
		}
	}
}
