using System;
using System.Collections.Generic;
using Android.Runtime;

namespace RenteTor
{
    /// <summary>
    /// The fan clubs of one country, as the clubs list sends them.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Clubs
    {
        public List<Club> clubs { get; set; }
    }

    [Preserve(AllMembers = true)]
    public class Club
    {
        public string name { get; set; }
        public string img { get; set; }
    }
}
