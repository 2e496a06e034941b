/*
 * Tells the Java interop type manager how to turn Java class names from four support-library
 * packages into managed types. RegisterPackages hands over the package names and their lookup
 * delegates. Later, each delegate fills its own mapping table on first use and passes that table,
 * with the requested class name, to Lookup. Lookup asks TypeManager for the managed name and loads
 * the Type. Only the Java classes listed in the tables resolve here.
 */
using System;
using Android.Runtime;


namespace Java.Interop {
	internal class __TypeRegistrations {

		/// <summary>
		/// Per-package mapping tables, each null until its lookup method first runs; entries are
		/// "java/name:Managed.Name" pairs.
		/// </summary>
		static string[] package_android_support_v4_app_mappings;
		static string[] package_android_support_v4_media_session_mappings;
		static string[] package_android_support_v4_net_mappings;
		static string[] package_android_support_v4_view_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the package at index i is served by the converter at
			// index i, so both must keep the same order and length.
			TypeManager.RegisterPackages (
				new string[]{"android/support/v4/app", "android/support/v4/media/session", "android/support/v4/net", "android/support/v4/view"}, 
				new Converter<string, System.Type> []{lookup_android_support_v4_app_package, lookup_android_support_v4_media_session_package, lookup_android_support_v4_net_package, lookup_android_support_v4_view_package});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			// Returns null when the Java name is not in the table; Type.GetType also yields null
			// if the managed name cannot be loaded, so callers must handle a null Type.
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			return managedType == null ? null : Type.GetType (managedType);
		}

		static Type lookup_android_support_v4_app_package (string klass)
		{
			// Built lazily on the first lookup for this package and reused after that.
			if (package_android_support_v4_app_mappings == null) {
				package_android_support_v4_app_mappings = new string[]{
					"android/support/v4/app/INotificationSideChannel$Stub:Android.Support.V4.App.NotificationSideChannelStub",
					"android/support/v4/app/INotificationSideChannel$Stub$Proxy:Android.Support.V4.App.NotificationSideChannelStub/Proxy"
				};
			}
			return Lookup (package_android_support_v4_app_mappings, klass);
		}

		static Type lookup_android_support_v4_media_session_package (string klass)
		{
			if (package_android_support_v4_media_session_mappings == null) {
				package_android_support_v4_media_session_mappings = new string[]{
					"android/support/v4/media/session/IMediaControllerCallback$Stub:Android.Support.V4.Media.Session.MediaControllerCallbackStub",
					"android/support/v4/media/session/IMediaControllerCallback$Stub$Proxy:Android.Support.V4.Media.Session.MediaControllerCallbackStub/Proxy",
					"android/support/v4/media/session/IMediaSession$Stub:Android.Support.V4.Media.Session.MediaSessionStub",
					"android/support/v4/media/session/IMediaSession$Stub$Proxy:Android.Support.V4.Media.Session.MediaSessionStub/Proxy",
					"android/support/v4/media/session/MediaSessionCompat$MediaSessionImplBase$MediaSessionStub:Android.Support.V4.Media.Session.MediaSessionCompat/MediaSessionStub",
					"android/support/v4/media/session/MediaSessionCompat$MediaSessionImplBase$MessageHandler:Android.Support.V4.Media.Session.MediaSessionCompat/MessageHandler"
				};
			}
			return Lookup (package_android_support_v4_media_session_mappings, klass);
		}

		static Type lookup_android_support_v4_net_package (string klass)
		{
			if (package_android_support_v4_net_mappings == null) {
				// This package maps a single Java class; its name uses the JNI form, with $
				// between the enclosing and nested class names.
				package_android_support_v4_net_mappings = new string[]{
					"android/support/v4/net/TrafficStatsCompat$BaseTrafficStatsCompatImpl$SocketTags:Android.Support.V4.Net.TrafficStatsCompat/SocketTags"
				};
			}
			return Lookup (package_android_support_v4_net_mappings, klass);
		}

		static Type lookup_android_support_v4_view_package (string klass)
		{
			if (package_android_support_v4_view_mappings == null) {
				package_android_support_v4_view_mappings = new string[]{
					"android/support/v4/view/GestureDetectorCompat$GestureDetectorCompatImplBase$GestureHandler:Android.Support.V4.View.GestureDetectorCompat/GestureHandler",
					"android/support/v4/view/ViewPropertyAnimatorCompat$BaseViewPropertyAnimatorCompatImpl$Starter:Android.Support.V4.View.ViewPropertyAnimatorCompat/Starter",
					"android/support/v4/view/ViewPropertyAnimatorCompat$ICSViewPropertyAnimatorCompatImpl$MyVpaListener:Android.Support.V4.View.ViewPropertyAnimatorCompat/MyVpaListener"
				};
			}
			return Lookup (package_android_support_v4_view_mappings, klass);
		}
	}
}
