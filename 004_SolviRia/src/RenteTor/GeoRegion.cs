/*
 * Latitude/longitude box with containment, radius and equality checks. Containment treats TopLeft
 * as the minimum and BottomRight as the maximum latitude and longitude, which is how the cast from
 * a map's VisibleRegion fills them.
 */
using System;
using Android.Gms.Maps.Model;


namespace RenteTor
{
    public class GeoRegion
    {
        #region Props

        public GeoCoordinate TopLeft { get; private set; }
        public GeoCoordinate BottomRight { get; private set; }


        #endregion

        #region Construktor/Cast/Equals...

        /// <summary>
        /// TopLeft receives the southwest corner and BottomRight the northeast, matching the
        /// min/max reading in Contains.
        /// </summary>
        public static implicit operator GeoRegion(VisibleRegion region)
        {
            LatLngBounds bounds = region.LatLngBounds;

            var topRight = bounds.Northeast;
            var bottomLeft = bounds.Southwest;

            return new GeoRegion(bottomLeft.Latitude, bottomLeft.Longitude, topRight.Latitude, topRight.Longitude);
        }

        public GeoRegion(GeoRegion region)
        {
            TopLeft = region.TopLeft;
            BottomRight = region.BottomRight;
        }

        public GeoRegion(GeoCoordinate topLeft, GeoCoordinate bottomRight) { this.TopLeft = topLeft; this.BottomRight = bottomRight; }
        public GeoRegion(double lat1, double lon1, double lat2, double lon2) : this(new GeoCoordinate(lat1, lon1), new GeoCoordinate(lat2, lon2)) { }

        /// <summary>
        /// Inclusive on all four edges; ContainsStrict is the exclusive form, so a point exactly on
        /// an edge is contained only by this one.
        /// </summary>
        public bool Contains(GeoCoordinate coord)
        {
            return coord.Lat >= TopLeft.Lat && coord.Lat <= BottomRight.Lat && coord.Lon >= TopLeft.Lon && coord.Lon <= BottomRight.Lon;
        }

        public bool ContainsStrict(GeoCoordinate coord)
        {
            return coord.Lat > TopLeft.Lat && coord.Lat < BottomRight.Lat && coord.Lon > TopLeft.Lon && coord.Lon < BottomRight.Lon;
        }

        /// <summary>
        /// A region counts as inside when both of its corners are.
        /// </summary>
        public bool Contains(GeoRegion region)
        {
            return Contains(region.TopLeft) && Contains(region.BottomRight);
        }

        public bool ContainsStrict(GeoRegion region)
        {
            return ContainsStrict(region.TopLeft) && ContainsStrict(region.BottomRight);

        }

        /// <summary>
        /// Half of the corner-to-corner great-circle distance, in the chosen unit.
        /// </summary>
        public float Radius(GeoCoordinate.UNIT unit)
        {
            return (float)BottomRight.Distance(TopLeft, unit) / 2;
        }

        public override string ToString()
        {
            return string.Format("[GeoRegion: TopLeft={0}, BottomRight={1}]", TopLeft, BottomRight);
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is GeoRegion)) return false;

            var p = obj as GeoRegion;
            // Equality relies on GeoCoordinate's exact comparison of both corners, and GetHashCode
            // XORs their hashes so equal regions hash alike.
            return p.TopLeft.Equals(TopLeft) && p.BottomRight.Equals(BottomRight);
        }

        public override int GetHashCode()
        {
            return TopLeft.GetHashCode() ^ BottomRight.GetHashCode();
        }

        #endregion
    }
}
