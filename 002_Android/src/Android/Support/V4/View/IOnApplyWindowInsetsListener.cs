/*
 * Binds the Java window-insets listener interface to C#; the Register attribute ties it to its
 * Java name and to the invoker type that wraps Java-side implementations.
 */
using System;

namespace Android.Support.V4.View {

	[global::Android.Runtime.Register ("android/support/v4/view/OnApplyWindowInsetsListener", "", "Android.Support.V4.View.IOnApplyWindowInsetsListenerInvoker")]
	public interface IOnApplyWindowInsetsListener : global::Android.Runtime.IJavaObject, IDisposable
	{
		/// <summary>
		/// The JNI signature takes a View and a WindowInsetsCompat and returns a
		/// WindowInsetsCompat.
		/// </summary>
		[global::Android.Runtime.Register ("onApplyWindowInsets", "(Landroid/view/View;Landroid/support/v4/view/WindowInsetsCompat;)Landroid/support/v4/view/WindowInsetsCompat;", "GetOnApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_Handler:Android.Support.V4.View.IOnApplyWindowInsetsListenerInvoker, Xamarin.Android.Support.v4")]
		WindowInsetsCompat OnApplyWindowInsets (global::Android.Views.View v, WindowInsetsCompat insets);
	}
}
