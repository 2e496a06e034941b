/*
 * Serializable data classes for posts: an Item holds its text, story, picture, creation time and a
 * From that carries only the author's name, while Paging, Datum3 and Datum4 declare no members.
 */
using System;

namespace Raldano.Common.Control.Facebook
{
    /// <summary>
    /// Lowercase names mirror the Graph API's JSON keys, as in FacebookDotNet.cs.
    /// </summary>
    [Serializable()]
    public class Item
    {
        /// <summary>
        /// The author is a nested object, so a null from leaves the post without a name.
        /// </summary>
        public From from { get; set; }
        public string message { get; set; }
        public string story { get; set; }
        public DateTime created_time { get; set; }
        public string picture { get; set; }
    }

    [Serializable()]
    public class From
    {
        public string name { get; set; }
    }

    [Serializable()]
    public class Paging
    {
    }

    [Serializable()]
    public class Datum3
    {
    }

    [Serializable()]
    public class Datum4
    {
    }
}
