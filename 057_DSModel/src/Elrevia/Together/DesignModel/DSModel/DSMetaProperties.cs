
namespace Elrevia.Together.DesignModel.DSModel {
	/// <summary> The group containing all MetaProperties </summary>
	public interface IDSMetaProperties {

		/// <summary> The name of the Group </summary>
		string Name {
			// The name is read-only, so a group keeps its name for its whole life.
			get;
		}

		/// <summary> The csv string of the property values </summary>
		string Value {
			// Setting this replaces the whole comma-separated set of values, so it stays in step
			// with Count and the indexer.
			get;
			set;
		}

		/// <summary> The count of the MetaProperties </summary>
		int Count {
			get;
		}

		/// <summary> Indexer </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")] // for VB.Net compatibility
		IDSMetaProperty this[int nIndex] {
			// The index runs from 0 to Count minus 1.
			get;
		}

		/// <summary> Checks if the property has one of the values in the given value </summary>
		/// <param name="sValue"> The value </param>
		/// <returns> True if the property has one of the given values, False otherwise </returns>
		bool HasValue(string sValue);
		
		/// <summary> Creates a new meta property with the given value </summary>
		/// <param name="sValue"> The value of the new property, not null and not empty </param>
		/// <returns> The new created property </returns>
		IDSMetaProperty Add(string sValue);
		
		/// <summary> Removes a MetaProperty from the collection </summary>
		/// <param name="objProperty"> The property to be removed </param>
		void Remove(IDSMetaProperty objProperty);

	}//end of IDSMetaProperties

	/// <summary> Represents a single meta property. The instances can be stored in a MetaProperties object or in a IDSElement </summary>
	public interface IDSMetaProperty {

		/// <summary> The name of the property </summary>
		string Name {
			get;
		}

		/// <summary> The value of property </summary>
		string Value {
			get;
			set;
		}

		/// <summary> The owner, if null the property is stored in an Element </summary>
		IDSMetaProperties Owner {
			// A null owner does not mean a detached property, because it marks one stored directly
			// in an element.
			get;
		}

	}//end of IDSMetaProperty
}
