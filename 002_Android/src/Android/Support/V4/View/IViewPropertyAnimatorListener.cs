/*
 * Binds the Java animator listener interface to C#, with callbacks for the start, end and cancel
 * of a view property animation. Each Register attribute names the Java method, its JNI signature
 * and the invoker handler that dispatches the call.
 */
using System;

namespace Android.Support.V4.View {

	[global::Android.Runtime.Register ("android/support/v4/view/ViewPropertyAnimatorListener", "", "Android.Support.V4.View.IViewPropertyAnimatorListenerInvoker")]
	public interface IViewPropertyAnimatorListener : global::Android.Runtime.IJavaObject, IDisposable
	{

		/// <summary>
		/// Each signature (Landroid/view/View;)V means one View argument and a void return.
		/// </summary>
		[global::Android.Runtime.Register ("onAnimationCancel", "(Landroid/view/View;)V", "GetOnAnimationCancel_Landroid_view_View_Handler:Android.Support.V4.View.IViewPropertyAnimatorListenerInvoker, Xamarin.Android.Support.v4")]
		void OnAnimationCancel (global::Android.Views.View view);

		[global::Android.Runtime.Register ("onAnimationEnd", "(Landroid/view/View;)V", "GetOnAnimationEnd_Landroid_view_View_Handler:Android.Support.V4.View.IViewPropertyAnimatorListenerInvoker, Xamarin.Android.Support.v4")]
		void OnAnimationEnd (global::Android.Views.View view);

		[global::Android.Runtime.Register ("onAnimationStart", "(Landroid/view/View;)V", "GetOnAnimationStart_Landroid_view_View_Handler:Android.Support.V4.View.IViewPropertyAnimatorListenerInvoker, Xamarin.Android.Support.v4")]
		void OnAnimationStart (global::Android.Views.View view);
	}
}
