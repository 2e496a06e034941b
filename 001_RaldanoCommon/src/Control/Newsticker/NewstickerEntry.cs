/*
 * One entry of the newsticker feed, filled by JsonNewstickerParser from each item's title and
 * text.
 */
namespace Raldano.Common.Control.Newsticker
{
	public class NewstickerEntry
	{
		public string Title { get; set; }
		public string Text { get; set; }
	}
}
