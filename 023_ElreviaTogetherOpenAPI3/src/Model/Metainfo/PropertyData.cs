/*
 * Immutable description of one metaclass property: its name, its type, the read-only, derived and
 * multi-valued flags, and a default value kept as a string. The subclasses in the metaclass holder
 * files pass fixed values to the constructor.
 */
namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
    public class PropertyData
	{
		/// <summary>
		/// Arguments are stored as given; the holder classes pass the text "null" as the default,
		/// which is a string and not a null reference.
		/// </summary>
		public PropertyData(string myName, PropertyType myType, bool readOnly, bool derived, string myDefaultValue, bool isMultiValued)
		{
			name = myName;
			type = myType;
			isReadOnlyProperty = readOnly;
			isDerivedProperty = derived;
			defaultValue = myDefaultValue;
			isMultiValuedProperty = isMultiValued;
		}

		public string getName()
		{
			return name;
		}

		public PropertyType getType()
		{
			return type;
		}

		public bool isReadOnly()
		{
			return isReadOnlyProperty;
		}

		public bool isDerived()
		{
			return isDerivedProperty;
		}

		public string getDefaultValue()
		{
			return defaultValue;
		}

		public bool isMultiValued()
		{
			return isMultiValuedProperty;
		}

		private readonly string name;
		private readonly PropertyType type;
		private readonly bool isReadOnlyProperty;
		private readonly bool isDerivedProperty;
		private readonly string defaultValue;
		private readonly bool isMultiValuedProperty;
	}
}
