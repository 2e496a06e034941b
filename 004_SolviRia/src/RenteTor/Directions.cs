using System;
using System.Collections.Generic;
using Android.Runtime;

namespace RenteTor
{
    /// <summary>
    /// A directions answer: each route's overview line, encoded as a polyline.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Directions
    {
        public List<Route> routes { get; set; }

        [Preserve(AllMembers = true)]
        public class Route
        {
            public Polyline overview_polyline { get; set; }
        }

        [Preserve(AllMembers = true)]
        public class Polyline
        {
            public string points { get; set; }
        }
    }
}
