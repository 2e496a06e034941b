/*
 * Category with value equality on Id and Name. The hash XORs the hashes of both parts, with null
 * counting as 0, so equal categories hash alike.
 */
using System;

namespace Raldano.Common.Control
{
	public class FilterCategory
	{
		public string Id { get; set;}
		public string Name { get; set;}

		public override int GetHashCode ()
		{
			return GetHashCodeOfElement(Id) ^ GetHashCodeOfElement(Name);
		}

		public override bool Equals (object obj)
		{
			// check if it is the reference on itself
			if (obj == this) {
				return true;

			} else if (obj == null) {
				return false;
			}

			// check of values are equal
			if(obj is FilterCategory)
			{
				FilterCategory other = obj as FilterCategory;
				return other.Id == this.Id && other.Name == this.Name;
			}

			// An object that is not a FilterCategory falls to object's reference equality, which
			// is false here because the same-reference case already returned above.
			return base.Equals (obj);
		}
		protected int GetHashCodeOfElement(object elem)
		{
			if (elem == null) {
				return 0;
			}
			return elem.GetHashCode ();
		}
	}
}
