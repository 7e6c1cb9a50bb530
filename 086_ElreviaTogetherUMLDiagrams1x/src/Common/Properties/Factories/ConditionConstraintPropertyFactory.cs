/*
 * Edits the "$body" text of a named Constraint child of the owning entity, in a text area under
 * the constraints category, and creates that constraint on the first non-blank write. Lookup and
 * creation follow the same path as the condition constraint language factory, but without a value
 * converter.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  public class ConditionConstraintPropertyFactory : PropertyFactory {

    private System.String constraintName;

    /// <summary>
    /// Property name, editor and category are fixed, so callers supply only the id, the display
    /// strings and the constraint name.
    /// </summary>
    public ConditionConstraintPropertyFactory(string id, string displayName, string description, IResProvider resProvider, string constraintName) :
      base(id, "$body", "$editor.textarea", "$property.category.constraints", displayName, description, resProvider) {
      this.constraintName = constraintName;
    }

    public override IProperty CreateProperty(Element element) {
      return new ConditionConstraintProperty(this, ModelSearchHelper.GetEntity(element), PropertyName, constraintName);
    }

    protected string ConstraintName {
      get {
        return constraintName;
      }
    }

    protected class ConditionConstraintProperty : InspectorProperty {

      private System.String constraintName;

      public ConditionConstraintProperty(IPropertyDescriptor descriptor, Element element, string propertyName, string constraintName) :
        base(descriptor, element, propertyName) {
        this.constraintName = constraintName;
      }

      /// <summary>
      /// If no constraint is found, the shown text is empty rather than null; no converter is
      /// applied.
      /// </summary>
      protected override string GetValue() {
        string text = "";
        Entity constraint = ConditionConstraintUtils.FindConstraint(ModelElement as Entity, ConstraintName);
        if(constraint != null) {
          text = ((PropertyMap)constraint).getPropertyValue(PropertyName);
        }
        return text;
      }

      /// <summary>
      /// Edits that the model vetoes are dropped silently, so the model stays as it was and no
      /// error reaches the inspector.
      /// </summary>
      protected override void SetValue(string val) {
        try {
          Entity item = ConditionConstraintUtils.FindConstraint(ModelElement as Entity, ConstraintName);
          if(item == null) {
            if(val != null && val.Trim().Length > 0) {
              // A constraint is created only for non-blank text, and it is named before its body
              // is set.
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
