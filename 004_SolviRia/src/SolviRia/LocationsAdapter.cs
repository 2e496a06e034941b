/*
 * Array adapter that renders each item as a single TextView. The text comes from a caller-supplied
 * function, and every word of LastSearchQuery found in that text is set in bold Helvetica. Rows
 * are inflated through the fragment's activity inflater unless a convertView is recycled.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using Android.Text.Style;
using Android.Text;

namespace SolviRia
{
    class LocationsAdapter<T> : ArrayAdapter<T>
    {
        /// <summary>
        /// This field is overwritten on every GetView call and holds only the most recently
        /// rendered row.
        /// </summary>
        TextView textView;

        private SolviRia.UI.MapFragment fragment { get; set; }
        public string LastSearchQuery { get; set; }

        int cellResourceId;
        Func<T, string> ToStringFunc;

        public LocationsAdapter(Context Context, int cellResourceId,
            int textViewResourceId, SolviRia.UI.MapFragment fragment, Func<T, string> ToStringFunc
            )
            : base(Context, cellResourceId, textViewResourceId)
        {
            this.fragment = fragment;
            this.cellResourceId = cellResourceId;
            this.ToStringFunc = ToStringFunc;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = GetItem(position);

            if (convertView == null)
            {
                convertView = this.fragment.Activity.LayoutInflater.Inflate(cellResourceId, parent, false);
            }

            // The cell layout's root must itself be a TextView; otherwise this cast yields null
            // and the next line throws.
            textView = convertView as TextView;
            textView.Typeface = Raldano.Common.UI.GlobalConstants.Font.HELVETICA_FONT;
            textView.SetTextSize(Android.Util.ComplexUnitType.Dip, 17);
            
            string itemString = ToStringFunc(item);
            // LastSearchQuery must be set before rows are drawn. Splitting "Main St." on space,
            // dot and comma gives "Main", "St" and "", and the empty part is skipped below.
            var parts = LastSearchQuery.Split(' ', '.', ',');

            SpannableStringBuilder builder = new SpannableStringBuilder(itemString);

            foreach (var part in parts)
            {
                if (part.Length > 0)
                {
                    // Only the first match of each part is bolded, compared case-insensitively in
                    // the current culture. For example, "main" in "Main Street, Main" bolds
                    // characters 0 to 4 only.
                    int index = itemString.IndexOf(part, StringComparison.CurrentCultureIgnoreCase);
                    if (index >= 0)
                        builder.SetSpan(new CustomTypefaceSpan("Helvetica", Raldano.Common.UI.GlobalConstants.Font.HELVETICA_BOLD),
                            index, index + part.Length, SpanTypes.InclusiveExclusive);
                }
            }

            textView.SetText(builder, TextView.BufferType.Spannable);

            return convertView;
        }
    }
}
