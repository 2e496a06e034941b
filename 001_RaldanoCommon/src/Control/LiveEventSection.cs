using System;
using System.Collections.ObjectModel;

namespace Raldano.Common.Control
{
	/// <summary>
	/// This class holds sections of live events
	/// </summary>
	public class LiveEventSection
	{
		private DateTime date;

		public LiveEventSection(DateTime day, ReadOnlyCollection<LiveEvent> events, string name, TYPE type)
		{
			// set day
			this.Date = day;
			this.Events = events;
			this.Name = name;
			this.SectionType = type;
		}

		/// <summary>
		/// the day of this section 
		/// </summary>
		private DateTime Date {
			set{ this.date = value; }
		}

		/// <summary>
		/// Gets or sets the events.
		/// </summary>
		/// <value>The events.</value>
		public ReadOnlyCollection<LiveEvent> Events { get; set;}

		/// <summary>
		/// The name of the section.
		/// </summary>
		public string Name { get; private set;}

		/// <summary>
		/// What kind of section
		/// </summary>
		/// <value>The type of the section.</value>
		public TYPE SectionType { get; set;}

		/// <summary>
		/// The type of the section
		/// </summary>
		public enum TYPE
		{
			/// <summary>
			/// As a filter, ALL keeps every section; no section is created with this type.
			/// </summary>
			ALL, //this results in getting events by all
			NOW,
			TODAY,
			THIS_WEEK,
			/// <summary>
			/// LiveLoader uses this type for events starting from next week onward, not for a
			/// calendar month.
			/// </summary>
			THIS_MONTH
		}
	}
}
