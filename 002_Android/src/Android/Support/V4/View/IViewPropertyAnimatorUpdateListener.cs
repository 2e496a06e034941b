/*
 * Binds the Java per-frame animation update listener to C#, with one callback that receives the
 * animated View; the Register attributes tie the interface and method to their Java names and
 * invoker.
 */
using System;

namespace Android.Support.V4.View {

	[global::Android.Runtime.Register ("android/support/v4/view/ViewPropertyAnimatorUpdateListener", "", "Android.Support.V4.View.IViewPropertyAnimatorUpdateListenerInvoker")]
	public interface IViewPropertyAnimatorUpdateListener : global::Android.Runtime.IJavaObject, IDisposable
	{
		[global::Android.Runtime.Register ("onAnimationUpdate", "(Landroid/view/View;)V", "GetOnAnimationUpdate_Landroid_view_View_Handler:Android.Support.V4.View.IViewPropertyAnimatorUpdateListenerInvoker, Xamarin.Android.Support.v4")]
		void OnAnimationUpdate (global::Android.Views.View view);
	}
}
