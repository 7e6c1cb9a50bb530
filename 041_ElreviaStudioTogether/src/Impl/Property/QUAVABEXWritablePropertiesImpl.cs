/*
 * Decides whether an inspector property may be edited, using three sets filled by the Register
 * methods. Properties in the design category are always writable, and so is every property while
 * modeling is not read-only. In read-only mode a property is writable only if its name, its
 * metaclass, or the metaclass and name pair has been registered. The constructor registers a fixed
 * list of metaclasses whose properties are all writable.
 */
namespace Elrevia.Studio.Together.Impl.Property
{
	using System;
	using Elrevia.Together.OpenAPI3.Inspector;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.OpenAPI3.IDECore;
    
	/// <summary>
	/// Implementation for the IWritableProperties interface.
	/// </summary>
	public class QUAVABEXWritablePropertiesImpl: IWritableProperties
	{
		private Hashset _classProperties = new Hashset();
		private Hashset _anyProperties = new Hashset();
		private Hashset _anyMetaclasses = new Hashset();

		public QUAVABEXWritablePropertiesImpl()
		{
            String[] edaMetaclasses = 
                       {
                           "EcoAssociation Link",
                           "EcoAssociationEnd",
                           "EcoAttribute",
                           "EcoClass",
                           "EcoInterface",
                           "EcoAssociation Link",
                           "EcoGeneralization Link",
                           "EcoImplementation Link",
                           "EcoOperation",
                           "EcoPackage"
                       };

            // Registering these metaclasses makes every one of their properties editable even in
            // read-only mode.
            RegisterWriatableMetaclass("Object");
            RegisterWriatableMetaclass("Note"); 
            RegisterWriatableMetaclass("Note Link"); 
            RegisterWriatableMetaclass("Dependency Link"); 
            RegisterWriatableMetaclass("Association Link"); 
            foreach(String  edaMetaclass in edaMetaclasses)
            {
                 RegisterWriatableMetaclass(edaMetaclass); 
            }
        }

		public void RegisterWritableProperty(string metaclass, string propertyName)
		{
			// Pairs are stored as one combined key, so ("EcoClass", "Name") becomes
			// "EcoClass#Name".
			_classProperties.Add(Key(metaclass,propertyName));
		}

		public bool IsPropertyWritable(string metaclass, string propertyName, string categoryID)
		{
            // This exact, case-sensitive match is checked before the read-only state, so design
            // properties stay editable in every mode.
            if(categoryID == "$property.category.design")
				return true;

			// The read-only state is read on each call, so a change to the setting takes effect
			// without rebuilding this object.
			if(!IdeCoreAccess.IsModelingReadonly.IsReadOnly)
				return true;

			// else readOnly mode
			if (_anyProperties.Contains(propertyName))
				return true;
			
            if(_anyMetaclasses.Contains(metaclass))
                return true;

			// This match succeeds only if the same metaclass and property name were passed to
			// RegisterWritableProperty.
			return _classProperties.Contains(Key(metaclass,propertyName));
		}

		/// <summary>
		/// All property editable in all view for and metaclass.
		/// </summary>
		public void RegisterWriatablePropertyName(string propertyName)
		{
			_anyProperties.Add(propertyName);
		}

		/// <summary>
		/// All properties of this metaclasses are writeable. 
		/// </summary>
		public void RegisterWriatableMetaclass(string metaclass)
		{
			_anyMetaclasses.Add(metaclass);
		}

		private string Key(string metaclass, string propName)
		{
			return metaclass + "#" + propName;
		}
	}
}
