/*
 * Base for fragments whose life-cycle filter is fixed when the fragment is constructed. Init, run
 * by both constructors, sets FilterLifeCycleStates to always return true if IsFirstCycle holds at
 * that moment, and otherwise false. TriggerResume clears IsFirstCycle but does not re-run Init, so
 * an existing filter keeps its value.
 */
using System;
using Android.Content;
using Raldano.Common.Control;
using Android.Views;
using Raldano.Common.UI;
using Android.OS;
using RenteTor;
using Android.Support.V4.App;
using Android.Widget;
using Android.Content.PM;
using Android.Support.V4.View;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Locations;

namespace SolviRia
{
	public abstract class EmbeddedFragment: ResumableFragment
	{
		public EmbeddedFragment( IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer ) : base( javaReference, transfer)
		{
			Init();
		}

		public EmbeddedFragment() : base(false)
		{
			Init();
		}

		private void Init()
		{
			if(IsFirstCycle)
				FilterLifeCycleStates = () => { return true; };
			else
				FilterLifeCycleStates = () => { return false; };
		}

		public override void TriggerResume()
		{
			IsFirstCycle = false;
			base.TriggerResume();
		}
	}
}
