using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
	/// <summary>
	/// Class for defining category-value pairs. For each actions-related service
	/// there may be a define a descriptor class that collects the predefined/standart
	/// categories and their values. For instance Property-related service may be 
	/// defined to host name category to accept property names for generically designed
	/// property-related services. 
	/// </summary>
	public class PerformerDescriptor
	{
		/// <summary>
		/// Inner structure (class) for representing
		/// n (n > 0) - reserved category names 
		/// 0 - user categories. Implementors are free to use any values they wish.
		/// </summary>
		public struct Category
		{
			#region Self categories
			/// <summary>
			/// Given element
			/// </summary>
			public const int SELF = 2;

			#endregion
			#region Link category
			/// <summary>
			/// Self category alias for property name category for Property-related performers
			/// </summary>
			public const int PROPERTY_NAME = 1;

			/// <summary>
			/// The first participant of a link element
			/// </summary>
			public const int LINK_CLIENT = 3;

			/// <summary>
			/// The second participant of a link element
			/// </summary>
			public const int LINK_SUPPLIER = 4;
			#endregion

			#region Containment category
			/// <summary>
			/// Chidl's parent category
			/// </summary>
			public const int PARENT = 5;
			#endregion

			#region Diagram category
			/// <summary>
			/// Diagram element -- where the element is being created
			/// </summary>
			public const int DIAGRAM = 6;
			#endregion

			#region Element category
			/// <summary>
			/// Element
			/// </summary>
			public const int ELEMENT = 7;
			#endregion
		};

		/// <summary>
		/// Maps the integer category to its metaclass name. At most one value is held per category.
		/// </summary>
		private Hashtable ht = new Hashtable();

		/// <summary>
		/// Both bounds start at 0, so a descriptor holding only negative categories still reports 0
		/// as its maximum.
		/// </summary>
		private int myMaxCategory = 0;
		private int myMinCategory = 0;

		/// <summary>
		/// Creates new empty PerformerDescriptor
		/// </summary>
		public PerformerDescriptor()
		{
		}

		/// <summary>
		/// Creates new PerformerDescriptor. The ctgToMeta argument describes
		/// the category definition pairs. Each pair is a 2 element array of object,
		/// of which the first element is the category at hand, and the second is the
		/// metaclass to be attached to that category.
		/// </summary>
		/// <param name="ctgToMeta">array of pairs category - value.</param>
		public PerformerDescriptor(object[][] ctgToMeta)
		{
			// Each pair must hold a boxed int and then a string. Anything else throws
			// InvalidCastException. A later pair with the same category overwrites an earlier one.
			for (int i = 0; i < ctgToMeta.Length; i++)
			{
				int    iCategory = (int) ctgToMeta[i][0];
				string sValue    = (string) ctgToMeta[i][1];

				setByCategory(iCategory, sValue);
			}
		}

		/// <summary>
		/// Returns a enumeration of category values for iteraation purposes.
		/// If an predefined category that has not been assigned a value is found,
		/// the returned value for that category is null.
		/// </summary>
		public IEnumerator CategoryEnumerator
		{
			get
			{
				return ht.Keys.GetEnumerator();
			}
		}
		
		#region Construction/Destruction
		#endregion

		#region Methods
		/// <summary>
		/// Adds directly given value for given category. If the category was not hosted by this
		/// PerformerDescriptor, it is directly inserted. If it was already hosted, the previous value
		/// alongside with the its information (if any) are overwritten with the given ones.
		/// </summary>
		/// <param name="category">The category of the value</param>
		/// <param name="categValue">The name of the metaclass.</param>
		public void setByCategory(int category, string categValue)
		{
			if (ht.ContainsKey(category))
			{
				ht[category] = categValue;
			}
			else
			{
				ht.Add(category, categValue);
			}

			if (MaximumCategory < category)
			{
				myMaxCategory = category;
			}
			// Categories of 0 or below never affect the minimum, because 0 marks user categories.
			if (category > 0 && (MinimumCategory == 0 || MinimumCategory > category))
			{
				myMinCategory = category;
			}
		}

		/// <summary>
		/// Retrieves the value of the passed category
		/// </summary>
		/// <param name="category">The category name of our interest</param>
		/// <returns>The name of the metaclass of the passed category.</returns>
		public string getValue(int category)
		{
			// Returns null both for an absent category and for a category stored with a null
			// value.
			return ht[category] as string;
		}

		/// <summary>
		/// Retrieves the number of the categories currently contained.
		/// </summary>
		public int CategoryCount
		{
			get
			{
				return ht.Count;
			}
		}

		/// <summary>
		/// Retrieves the maximum category number contained.
		/// </summary>
		public int MaximumCategory
		{
			get
			{
				return myMaxCategory;
			}
		}
		/// <summary>
		/// Retrieves the minimum considerable category number currently contained.
		/// </summary>
		public int MinimumCategory
		{
			get
			{
				return myMinCategory;
			}
		}

		public override bool Equals(object o)
		{
			PerformerDescriptor other = o as PerformerDescriptor;
			if (other == null)
			{
				return false;
			}
			if (CategoryCount != other.CategoryCount)
			{
				return false;
			}
			foreach(DictionaryEntry de in ht)
			{
				if (!object.Equals(de.Value, other.ht[de.Key]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Sums the hashes of the values, so the result does not depend on order. Overflow wraps
		/// around in the default unchecked context.
		/// </summary>
		public override int GetHashCode()
		{
			int val = 0;
			foreach(string str in ht.Values)
			{
				if (str != null)
				{
					val += str.GetHashCode();
				}
			}
			return val;
		}
		#endregion
	}
}
