/*
 * Type descriptor for properties. It has five shared instances for fixed kinds, and it can also
 * describe string enumerations, which carry their allowed values.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
    public sealed class PropertyType
	{
		public static readonly PropertyType STRING_TYPE = new PropertyType("String");
		public static readonly PropertyType BOOLEAN_TYPE = new PropertyType("Boolean");
		public static readonly PropertyType RUIN_TYPE = new PropertyType("RuntimeReference");
		public static readonly PropertyType PUIN_TYPE = new PropertyType("PersistentReference");
		public static readonly PropertyType CROSSMODEL_PUIN_TYPE = new PropertyType("CrossmodelPersistentReference");

		/// <summary>
		/// Sorts the passed array in place and keeps that same array, so the caller also sees the
		/// new order; a null array makes Array.Sort throw ArgumentNullException.
		/// </summary>
		public PropertyType(string[] values)
		{
			this.typeName = "StringEnumeration";
			this.possibleValues = values;
			Array.Sort(this.possibleValues);
		}

		private PropertyType(string typeName)
		{
			this.typeName = typeName;
			this.possibleValues = null;
		}

		public string getTypeName()
		{
			return typeName;
		}

		public string[] getValues()
		{
			// Null for the five fixed kinds.
			return possibleValues;
		}

		private readonly string typeName;
		private readonly string[] possibleValues; 
		}
}
