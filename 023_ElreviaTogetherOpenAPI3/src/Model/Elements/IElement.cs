/*
 * Declares the core interface shared by model objects, plus CoreProperty, the names of the
 * built-in properties, each starting with $. Element extends PropertyMap with identity, parent and
 * model access, deletion, object- and string-valued property access, cut state and metadata.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public struct CoreProperty
    {
        public const String METACLASS = "$metaclass";
        public const String IS_DEFAULT_DIAGRAM = "$default";
        public const String NAME = "$name";
        public const String TYPE = "$type";
		public const String READ_ONLY = "$read_only";
	}

    public interface Element : PropertyMap
    {
        UniqueName getUniqueName();

        Entity getParent();

        Model getModel();

        void delete();

        bool canDelete();

        bool isDeleted();

		//This gets a single property value from a object-valued property 
        Object getObjectPropertyValue(String propertyName);

        Enumeration objectPropertyValues(String propertyName);

        bool canSetObjectPropertyValue(String propertyName, Object propertyValue);
        
		void setObjectPropertyValue(String propertyName, Object propertyValue);

		/// <summary>
		/// As with the object-valued setter, the string setter has a bool can-set check. Both take
		/// a template Element, and the setter returns the resulting Property.
		/// </summary>
		bool canSetPropertyValue(String propertyName, String propertyValue, Element template);
		Property setPropertyValue(String propertyName, String propertyValue, Element template);

		bool IsCut();

		MetaInfo getMetaInfo();

		/// <summary>
		/// The element's kind, one of the ModelElementType values (ENTITY, REFCOLLECTION, REFERENCE ...).
		/// </summary>
		int getElementType();
   }
}
