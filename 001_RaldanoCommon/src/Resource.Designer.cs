#pragma warning disable 1591

namespace CommonLibDroid
{
	/// <summary>
	/// The library's resource ids. They are fields, not constants: the first use of any of them
	/// runs ResourceIdManager.UpdateIdValues, which sets them to the app's values, as Xamarin does.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Id
		{
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public static int background_image_view = 2131361792;
			public static int imageLogoView = 2131361793;
			public static int imagViewMap = 2131361794;
			public static int newsticker_label1 = 2131361795;
			public static int newsticker_layout = 2131361796;
			public static int newsticker_overlay_end = 2131361797;
			public static int newsticker_overlay_start = 2131361798;
			public static int newsticker_scrollview = 2131361799;
			public static int newsticker_title = 2131361800;
			public static int view = 2131361801;
		}

		public partial class Layout
		{
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public static int loading_screen = 2130903040;
			public static int newsticker_fragment = 2130903041;
		}

		public partial class Attribute
		{
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public static int typeface = 2130771968;
		}

		public partial class Styleable
		{
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public static int[] assetFont = new int[] {
					2130771968};
			public static int assetFont_typeface = 0;
		}
	}
}
