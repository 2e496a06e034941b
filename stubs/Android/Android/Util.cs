// Stand-in for Android.Util: the attributes a layout gives a view.
namespace Android.Util
{
	public interface IAttributeSet
	{
		/// <summary>The value the layout gives the attribute with this resource id, or null.</summary>
		string GetAttributeValue (int attrResId);
	}
}
