using System;
using System.Collections;
using System.Reflection;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Properties;

using Elrevia.Together.EcoBase;

namespace Elrevia.Together.InternalAPI.Util
{
	/// <summary>
	/// Helpers for the reserved model properties.
	/// </summary>
	public abstract class PropertyUtils
	{
		private static Hashset reservedProperties;
		/// <summary>
		/// These hold the qualifier property names with their first character, the '@' or '$'
		/// prefix, removed.
		/// </summary>
		private static string qualifierClient = PropertySet.CLIENT_QUALIFIER.Substring(1, PropertySet.CLIENT_QUALIFIER.Length - 1);
		private static string qualifierSupplier = PropertySet.SUPPLIER_QUALIFIER.Substring(1, PropertySet.SUPPLIER_QUALIFIER.Length - 1);
		private static string dsClientQualifier = "@__clientQualifier";
		private static string dsSupplierQualifier = "@__supplierQualifier";

		/// <summary>
		/// The reserved set is filled once from the public static string fields of these property
		/// classes.
		/// </summary>
		static PropertyUtils()
		{
			reservedProperties = new Hashset();
			AddAllFrom(typeof(PropertySet));
			AddAllFrom(typeof(EcoPropertySet));
			AddAllFrom(typeof(DSProperties));
			AddAllFrom(typeof(CoreProperty));			
		}

		private PropertyUtils() 
		{
		}

		public static void addReservedProperty(string propName) {
			reservedProperties.Add(propName);
		}

		public static void addReservedProperties(ICollection propNames) {
			reservedProperties.AddRange(propNames);
		}

		public static bool IsModelProperty(string propName) {
			// The name is trimmed before both the set lookup and the qualifier prefix check.
			return reservedProperties.Contains(propName.Trim()) || CheckRelationSetProperty(propName.Trim());
		}

		public static ICollection GetReservedProperties()
		{
			// A clone is returned so callers cannot change the reserved set.
			return reservedProperties.Clone();
		}

		//adds all properties defined in the given reflective class.
		//useful when model properties are scattered across the system in 
		//a variety of classes.
		private static void AddAllFrom(Type clz)
		{
			foreach (FieldInfo field in clz.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				// Every public static field is assumed to hold a string; any other type throws on
				// the cast.
				string propertyName = (string)field.GetValue(clz);
				
				if(propertyName.StartsWith("@") || propertyName.StartsWith("$")) {
					propertyName = propertyName.Substring(1);
				}

				// Each name is stored bare and with both prefixes, so "$x", "@x" and "x" are all
				// reserved.
				reservedProperties.Add(propertyName);
				reservedProperties.Add("@"+propertyName);
				reservedProperties.Add("$"+propertyName);
			}
		}

		/*
		 * Client/Supplier role qualifiers are annotated with a '@' when necessary, '$' when in a property set.
		 * They have the format '@__clientQualifier' and are created in various languages by various listeners.
		 * Since we don't have a reference to the language that created it, just that it was created,
		 * we go for broke here and flag it as a special MODELLING property.
		 * They're sneaky, so this case-sensitive check works across all cases.
		 */		
		private static bool CheckRelationSetProperty(string propName)
		{
			return propName.StartsWith(dsClientQualifier) || propName.StartsWith(dsSupplierQualifier) || propName.StartsWith(qualifierClient) || propName.StartsWith(qualifierSupplier);
		}
		/// <summary>
		/// This method changes a multivalued propert on the specified element.
		/// </summary>
		/// <param name="element">The element, where the property should be set.</param>
		/// <param name="propertyName">the name of property which should be changed.</param>
		/// <param name="values">the new values for the multival property.</param>
		public static void ChangeMultiProperty(Element element, string propertyName, string[] values)
		{
			// change properties to new values.
			int i = 0;
			PropertyEnumeration it = element.properties(propertyName);
			while (it.hasMoreElements() && i < values.Length)
			{
				Property prop = it.next();
				prop.setValue(values[i++]);
			}
			// remove redundant existing properties
			while (it.hasMoreElements())
			{
				Property prop = it.next();
				prop.setValue(null);
			}
			// add missing properties
			while (i < values.Length)
			{
				element.addProperty(propertyName, values[i++]);
			}
		}        
    }
}
