/*
 * Plain serializable data classes with no logic or shared state, whose lowercase, underscored
 * property names must stay exactly as written for any name-matching serializer to fill them.
 * FacebookFeed and Comments each pair a data list with a Paging object, From2 nests a CategoryList
 * list, and FacebookProfileImage wraps one ImageData.
 */
using System;
using System.Collections.Generic;

namespace Raldano.Common.Control.Facebook
{
    [Serializable()]
    public class CategoryList
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    [Serializable()]
    public class From2
    {
        public string name { get; set; }
        public string id { get; set; }
        public string category { get; set; }
        public List<CategoryList> category_list { get; set; }
    }

    [Serializable()]
    public class Comments    
    {
        /// <summary>
        /// Keep this public parameterless constructor, because adding any other constructor would
        /// remove the implicit one that property-setting serializers need.
        /// </summary>
        public Comments()
        {
        }

        public List<Datum3> data { get; set; }

        public Paging paging { get; set; }
    }

    [Serializable()]
    public class CategoryList2
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    [Serializable()]
    public class To
    {
        public List<Datum4> data { get; set; }
    }

    [Serializable()]
    public class Property
    {
        public string name { get; set; }
        public string text { get; set; }
    }

    [Serializable()]
    public class FacebookFeed
    {
        public FacebookFeed()
        {
        }

        public List<Item> data { get; set; }

        public Paging paging { get; set; }
    }

    [Serializable()]
    public class ImageData
    {
        public string url { get; set; }
        /// <summary>
        /// If the value is never set, it defaults to false.
        /// </summary>
        public bool is_silhouette { get; set; }
    }

    [Serializable()]
    public class FacebookProfileImage
    {
        public FacebookProfileImage()
        {
        }

        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public ImageData data { get; set; }
    }
}
