/*
 * Edits one property, by default its constraint language, of a named Constraint child of the
 * owning entity. If no such constraint exists, it is created on the first non-blank write. Values
 * go through the editor's converter in both directions. Lookup is by
 * ConditionConstraintUtils.FindConstraint, with the constraint name that the factory passes to
 * each property it creates.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  public class ConditionConstraintLanguagePropertyFactory : PropertyFactory {

    /// <summary>
    /// The $name of the constraint to edit; null means the first Constraint child of any name.
    /// </summary>
    private System.String constraintName;

    public ConditionConstraintLanguagePropertyFactory(string id, string propertyName, string editor, string category, string displayName, string description, IResProvider resProvider, string constraintName) :
      base(id, propertyName, editor, category, displayName, description, resProvider) {
      this.constraintName = constraintName;
    }

    public override IProperty CreateProperty(Element element) {
      // Each property gets the owning entity from GetEntity and a copy of the factory's constraint
      // name.
      return new ConditionConstraintLanguageProperty(this, ModelSearchHelper.GetEntity(element), PropertyName, constraintName);
    }

    protected string ConstraintName {
      get {
        return constraintName;
      }
    }

    protected class ConditionConstraintLanguageProperty : InspectorProperty {

      private System.String constraintName;

      public ConditionConstraintLanguageProperty(IPropertyDescriptor descriptor, Element element, string propertyName, string constraintName) :
        base(descriptor, element, propertyName) {
        this.constraintName = constraintName;
      }

      /// <summary>
      /// With no matching constraint, the value is "ocl". The converter is applied after the
      /// choice, so the default is also turned into its display form.
      /// </summary>
      protected override string GetValue() {
        string ret = "ocl";
        Entity constraint = ConditionConstraintUtils.FindConstraint(ModelElement as Entity, ConstraintName);
        if(constraint != null) {
          ret = ((PropertyMap)constraint).getPropertyValue(PropertyName);
        }
        if(Editor != null && Editor.Converter != null) {
          ret = Editor.Converter.ConvertToDisplayValue(ret);
        }
        return ret;
      }

      /// <summary>
      /// The display value is converted back first, so the stored string is always the model form.
      /// </summary>
      protected override void SetValue(string val) {
        try {
          if(Editor != null && Editor.Converter != null) {
            val = Editor.Converter.ConvertFromDisplayValue(val);
          }
          Entity item = ConditionConstraintUtils.FindConstraint(ModelElement as Entity, ConstraintName);
          if(item == null) {
            // A blank or null value never creates a constraint, though once the constraint exists
            // a blank value is written through to it.
            if(val != null && val.Trim().Length > 0) {
              // ModelElement must be a Container here. The new child gets its $name before the
              // edited property, so a later FindConstraint by name can find it.
              item = ((Container)ModelElement).createChildEntity("Constraint", null);
              if(item != null) {
                if(ConstraintName != null) {
                  ((PropertyMap)item).setPropertyValue("$name", ConstraintName);
                }
                ((PropertyMap)item).setPropertyValue(PropertyName, val);
              }
            }
          } else {
            ((PropertyMap)item).setPropertyValue(PropertyName, val);
          }
        } catch(VetoException) {
        }
      }

      protected string ConstraintName {
        get {
          return constraintName;
        }
      }
    }
  }
}
