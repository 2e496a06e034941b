/*
 * Declares a Java interface with a single loadAd operation so that C# can call Java objects
 * implementing it through the invoker type named in the Register attribute. Managed classes can
 * also implement it and be handed to Java, which then calls LoadAd through that invoker's handler.
 */
using System;
using Android.Runtime;

namespace Com.Galrelio.Android.Library.Provider
{
	[global::Android.Runtime.Register ("com/galrelio/android/library/provider/SASAdElementProvider", "", "Com.Galrelio.Android.Library.Provider.ISASAdElementProviderInvoker")]
	public interface ISASAdElementProvider : IJavaObject, IDisposable
	{
		/// <summary>
		/// The connector names a handler on the invoker in assembly GalreLioDroid. Renaming either breaks
		/// managed implementations.
		/// </summary>
		[global::Android.Runtime.Register ("loadAd", "(ILjava/lang/String;ILjava/lang/String;ZLcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;ILorg/json/JSONObject;)V", "GetLoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Handler:Com.Galrelio.Android.Library.Provider.ISASAdElementProviderInvoker, GalreLioDroid")]
		void LoadAd (int p0, string p1, int p2, string p3, bool p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5, int p6, global::Org.Json.JSONObject p7);
	}
}
