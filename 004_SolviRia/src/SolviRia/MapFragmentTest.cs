/*
 * Navigation fragment that hosts a SupportMapFragment inside a FrameLayout built in code.
 * OnCreateView gives the layout a generated id and adds the map fragment to it. Resume turns on
 * the my-location layer after a two-second delay. OnDestroyView removes the map fragment, disposes
 * its map and drops the view. Pause, Refresh and TrackPageVisit do nothing.
 */
using System.Collections.Generic;
using Raldano.Common.UI;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android;
using RenteTor;
using Raldano.Common.Control;
using Android.Runtime;
using Android.Graphics;
using Android.Gms.Maps;
using Android.Support.V4.App;

namespace SolviRia
{
    public class MapFragmentTest : NavigationFragment
    {
        View view;

        protected override void Pause()
        {
            
        }

        public override void Refresh()
        {
           
        }

        public override void TrackPageVisit()
        {
            
        }


        public POI.TYPE selectedFilter { get; set; }
        SupportMapFragment InnerMapFragment { get; set; }
        
        /// <summary>
        /// The inner map fragment is created once per instance and re-added on each OnCreateView.
        /// </summary>
        public MapFragmentTest () : base(true) { 
            InnerMapFragment = SupportMapFragment.NewInstance();
            DisableKillDrawables = true;
        }

       public override void OnCreate(Bundle savedInstanceState)
        {
            
            base.OnCreate(savedInstanceState);
           
        }

       public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = new FrameLayout(Activity);
            // The generated id gives the transaction a container to add the map fragment into.
            view.Id = UIUtils.GenerateViewId();
            FragmentTransaction trans = FragmentManager.BeginTransaction();
            trans.Add(view.Id, InnerMapFragment);
            trans.CommitAllowingStateLoss();
            
            return view;
        }

       protected override void Resume()
        {
            // The map is read only after two seconds, and the null checks skip the step if the
            // fragment or its map is not ready by then.
            View.PostDelayed(()=>
                {
                    if(InnerMapFragment != null && InnerMapFragment.Map != null)
                        InnerMapFragment.Map.MyLocationEnabled = true;
                },2000);
           
        }

       public override void OnDestroyView()
        {
            FragmentTransaction trans = FragmentManager.BeginTransaction();
            trans.Remove(InnerMapFragment);
            trans.CommitAllowingStateLoss();
            // The map is disposed after the remove transaction has been committed but before the
            // base teardown; it is still null when the view goes before the map has loaded.
            if (InnerMapFragment.Map != null)
                InnerMapFragment.Map.Dispose();            
            base.OnDestroyView();

            view = null;
            
        }

       protected override void Dispose(bool disposing)
        {
            
            base.Dispose(disposing);
            // The inner fragment reference is dropped only after base disposal has run.
            InnerMapFragment = null;
        }


        
    }
}
