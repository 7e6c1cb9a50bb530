/*
 * Builds one inspector property per constraint that an entity references. Each property edits the
 * constraint's "$body" and has a "@language" child property. References that no longer resolve are
 * cleared as they are met, and the rest are numbered in order to make display names.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;


namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  /// <summary>
  /// Works only through CreateProperties; Id names the group these properties belong to.
  /// </summary>
  class ConstraintPropertyFactory : IMultiPropertyFactory {
    public string Id {
      get {
        return "$property.common.constraints";
      }
    }

    #region IPropertyFactory Members

    /// <summary>
    /// Returns no single property; the constraint properties come from CreateProperties.
    /// </summary>
    public IProperty CreateProperty(Element element) {
      return null;
    }
    #endregion

    #region IMultiPropertyFactory Members

    public IProperty[] CreateProperties(Element element) {
      IProperty[] properties;
      ArrayList childProperties = new ArrayList();
      Entity entity = ModelSearchHelper.GetEntity(element);
      // The format string gets the constraint's $name as argument 0 and its running number as
      // argument 1.
      string contraintDisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("constraint_property_name_format");
      int count = 1;
      PropertyEnumeration constraints = entity.properties("@mod__constraintReferencedElement");
      while(constraints != null && constraints.hasMoreElements()) {
        Property constraintReference = constraints.next();
        string refId = constraintReference.getValue();
        if(refId != null && refId.Trim().Length != 0) {
          Entity constraint = ModelAccess.getInstance().findElement(constraintReference.getValue()) as Entity;
          // A dangling reference is set to null so it is not met again; a veto on that write is
          // ignored and the scan goes on.
          if(constraint == null) {
            try {
              constraintReference.setValue(null);
            } catch(VetoException) {
            }
          } else {
            // count rises only for resolved constraints, so numbers have no gaps. For example,
            // references A (resolved), B (dangling) and C (resolved) give numbers 1 and 2.
            string currDispName = string.Format(contraintDisplayName, constraint.getPropertyValue("$name"), count++);
            childProperties.Add(new ConstraintProperty("$body", currDispName, constraint));
          }
        }
      }
      // ToArray with typeof(IProperty) yields a typed array that can be cast straight to
      // IProperty[].
      properties = (IProperty[])childProperties.ToArray(typeof(IProperty));
      return properties;
    }
    #endregion

    /// <summary>
    /// A text-area property for one constraint, which gets its display name from its own descriptor
    /// instead of from a factory.
    /// </summary>
    class ConstraintProperty : InspectorProperty {
      private static PropertyFactory languageProperty = new PropertyFactory("$property.common.constraint_language", "@language",
                                 "$iproperty.common.editor.ocl.language",
                                 "$property.category.constraints",
                                 "Property.Common.ConstraintLanguage.DisplayName",
                                 "Property.Common.ConstraintLanguage.Description",
                                 ResourcesAccess.ResManager.CallerResourceProvider());

      public ConstraintProperty(string propName, string displayName, Element element) : base(new ConstraintDescriptor(displayName), element, propName) {
      }

      /// <summary>
      /// The child array is made on the first request and reused after that, so the language
      /// property is bound once per constraint property.
      /// </summary>
      private IProperty[] childProperties = null;
      public override IProperty[] GetChildProperties() {
        if(childProperties == null) {
          childProperties = new IProperty[]{languageProperty.CreateProperty(ModelElement)};
        }     
        return childProperties;
      }

      /// <summary>
      /// A fixed descriptor: only DisplayName varies; there are no values, description or default,
      /// and the attributes are the default.
      /// </summary>
      private class ConstraintDescriptor : IPropertyDescriptor {
        private string m_sDisplayName;

        public ConstraintDescriptor(string displayName) {
          m_sDisplayName = displayName;
        }

        #region IPropertyDescriptor Members

        public string DisplayName {
          get {
            return m_sDisplayName;
          }
        }

        public string[] GetValues() {
          return null;
        }

        public IPropertyEditor Editor {
          get {
            // The editor and category are looked up from the property manager on each access, not
            // cached.
            return PropertyManagerAccess.PropertyManager.GetEditor("$editor.textarea");
          }
        }

        public string Description {
          get {
            return null;
          }
        }

        public PropertyAttributes Attributes {
          get {
            return default(PropertyAttributes);
          }
        }

        public string DefaultValue {
          get {
            return null;
          }
        }

        public IPropertyCategory Category {
          get {
            return PropertyManagerAccess.PropertyManager.GetCategory("$property.category.constraints");
          }
        }
        #endregion

      }
    }
  }
}
