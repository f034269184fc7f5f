using System;
using strange.framework.api;
using System.Collections.Generic;

namespace strange.framework.impl
{
	/// <summary>
	/// Holds one value or a list of values, depending on constraint; values live in an array that
	/// is replaced rather than resized.
	/// </summary>
	public class SemiBinding : IManagedList, ISemiBinding
	{
		protected object[] objectValue;

		public SemiBinding ()
		{
			constraint = BindingConstraintType.ONE;
			uniqueValues = true;
		}
			
		/// <summary>
		/// The number of variants.  Can only be ONE or MANY.
		/// </summary>
		public BindingConstraintType constraint {get; set;}

		/// <summary>
		/// Indicates whether to prevent duplicates in a many-to-one binding.
		/// This would prevent the same item being bound twice.
		/// </summary>
		public bool uniqueValues {get; set;}

		/// <summary>
		/// Adds a object value to my list of values
		/// </summary>
		/// <param name="o">Value.</param>
		public IManagedList Add(object o)
		{
			// Under ONE, every Add throws away the old array, so only the latest value is kept.
			if (objectValue == null || constraint == BindingConstraintType.ONE)
			{
				objectValue = new object[1];
			}
			else
			{
				// Duplicates are found with Equals; a duplicate leaves the list unchanged.
				if (uniqueValues)
				{
					int aa = objectValue.Length;
					for (int a = 0; a < aa; a++)
					{
						object aObj = objectValue[a];
						if (aObj.Equals(o))
							return this;
					}
				}

				object[] temp = objectValue;
				int aLen = temp.Length;
				// The array grows by exactly one slot per Add, so adding n values copies about
				// n*n/2 items.
				objectValue = new object[aLen + 1];
				temp.CopyTo(objectValue, 0);
			}

			// New values always go into the last slot, so insertion order is kept.
			objectValue[objectValue.Length - 1] = o;
			return this;
		}

		/// <summary>
		/// Adds a list of items to the Value List
		/// </summary>
		/// <param name="list">List.</param>
		public IManagedList Add(object[] list)
		{
			foreach (object o in list)
				Add(o);
			return this;
		}       

		/// <summary>
		/// Removes an item from the value list.
		/// </summary>
		/// <returns>The remove.</returns>
		/// <param name="o">O.</param>
		public IManagedList Remove(object o)
		{        
			// With nothing held, the list simply stays empty.
			if (o.Equals(objectValue) || objectValue == null)
			{
				objectValue = null;
				return this;
			}

			int aLen = objectValue.Length;
			for (int a = 0; a < aLen; a++)
			{
				object aObj = objectValue[a];
				// Only the first equal item is removed.
				if (o.Equals(aObj))
				{
					spliceValueAt(a);
					return this;
				}
			}

			return this;
		}

		/// <summary>
		/// Remove all items in the passed list from the value list
		/// </summary>
		/// <param name="list">The list of items to remove.</param>
		public IManagedList Remove(object[] list)
		{
			foreach (object o in list)
				Remove(o);
			return this;
		}

		/// <summary>
		/// A single value or an IList of values (based on IBinding.constraint)
		/// </summary>
		/// <value>The value.</value>
		public virtual object value
		{
			get 
			{
				// Under ONE, this returns the first element or null; otherwise it returns the
				// stored array itself.
				if (constraint.Equals(BindingConstraintType.ONE))
					return (objectValue == null ? null : objectValue[0]);
				else
					return objectValue;
			}
		}
		#region internal methods

		/// <summary>
		/// Remove value at the target index
		/// </summary>
		/// <param name="splicePos">Position to splice at.</param>
		protected void spliceValueAt(int splicePos)
		{
			//Remove the value at the splicePos
			object[] temp = new object[objectValue.Length - 1];
			int tempAt = 0;
			int valLen = objectValue.Length;
			for (int a = 0; a < valLen; a++)
			{
				if (a == splicePos)
				{
					// Items after the removed slot shift down one; removing index 1 of [a,b,c]
					// gives [a,c].
					tempAt = -1;
				}
				else
				{
					temp[a + tempAt] = objectValue[a];
				}
			}
			// An emptied list becomes null, so value reads null and the next Add starts a fresh
			// array.
			objectValue = (temp.Length == 0 ? null : temp);
		}

		#endregion
	}
}
