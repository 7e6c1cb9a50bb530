/*
 * Exposes a model string property as a Color in the inspector. Values go through ColorUtils in
 * both directions. IsHidden decides, from the element's reference context, whether the color can
 * be edited at all.
 */
using System;
using System.Drawing;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Properties;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  internal class ColorPropertyFactory : DesignPropertyFactory {

    public ColorPropertyFactory(string id, string propertyName, string editorId, string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, editorId, categoryId, displayName, description, resProvider) {
    }

    public override IProperty CreateProperty(Element element) {
      return new ColorProperty(this, element, PropertyName);
    }

    protected class ColorProperty : DesignProperty {

      public ColorProperty(IPropertyDescriptor descriptor, Element element, string propertyName):base(descriptor, element, propertyName) {
      }

      /// <summary>
      /// Starts with the base hiding rule. Only references go on to the checks below; any other
      /// element stays visible.
      /// </summary>
      protected override bool IsHidden() {
        bool ret = false;
        if(base.IsHidden()) {
          ret = true;
        } else {
          Entity entity = ModelSearchHelper.GetEntity(ModelElement);
          // The checks run in a fixed order. A parent that is a ReferenceCollection always shows
          // the property, ahead of the source-code test.
          if(ModelElement is Reference) {
            Reference parent = ((Reference)ModelElement).getParentReference();
            if(parent is ReferenceCollection) {
              ret = false;
            } else if(((PropertyMap)entity).getPropertyValue("$isSourceCode") == bool.TrueString) {
              ret = true;
            } else {
              // A parent metaclass not listed below leaves ret false, so the property stays
              // visible.
              switch(((Element)parent).getMetaInfo().TheMetaclass) {
                case "Package":
                  ret = true;
                  break;
                case "Class":
                case "Interface":
                case "Class20":
                case "Interface20":
                case "AssociationClass":
                case "AssociationClassLinkAspect":
                  // Under a class-like parent, the color is hidden unless the enclosing collection
                  // is a CompositeStructureDiagram20 or the element itself is a Port20. For
                  // example, a reference in a Class on some other diagram is hidden, and a Port20
                  // is always shown.
                  ret = ((Element)parent.getReferenceCollection()).getUniqueName().getMetaclass() != "CompositeStructureDiagram20" && ModelElement.getMetaInfo().TheMetaclass != "Port20";
                  break;
              }
            }
          }
        }
        return ret;
      }

      public override Type PropertyType {
        get {
          return typeof(Color);
        }
      }

      public override object ObjectValue {
        get {
          return ColorUtils.getColorFromString(Value);
        }
        set {
          // Non-Color input, null included, falls back to black before it is turned into a string.
          Color colorVal = value is Color ? (Color)value : Color.Black;
          Value = ColorUtils.getColorString(colorVal);
        }
      }
    }
  }
}
