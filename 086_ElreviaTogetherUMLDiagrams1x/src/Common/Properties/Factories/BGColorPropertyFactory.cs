/*
 * Supplies a background color property that keeps its value as a string in the model. It shows
 * that value to the inspector as a System.Drawing.Color through ColorUtils, and reuses
 * ColorPropertyFactory's visibility rules.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  internal class BGColorPropertyFactory : ColorPropertyFactory {

    public BGColorPropertyFactory(string id, string propertyName, string editorId, string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, editorId, categoryId, displayName, description, resProvider) {
    }

    public override IProperty CreateProperty(Element element) {
      return new BGColorProperty(this, element, PropertyName);
    }

    /// <summary>
    /// Only the type and value conversion are overridden here, so IsHidden comes from ColorProperty
    /// and the visibility rules are the same.
    /// </summary>
    private class BGColorProperty : ColorProperty {
      public BGColorProperty(IPropertyDescriptor descriptor, Element element, string propertyName) : base(descriptor, element, propertyName) {
      }
      public override Type PropertyType {
        get {
          return typeof(System.Drawing.Color);
        }
      }

      public override object ObjectValue {
        get {
          return ColorUtils.getColorFromString(Value);
        }
        set {
          // Any non-Color input, null included, is stored as black, so the string written back is
          // always a valid color.
          System.Drawing.Color colorVal = value is System.Drawing.Color ? (System.Drawing.Color)value : System.Drawing.Color.Black;
          Value = ColorUtils.getColorString(colorVal);                
        }
      }
    }
  }
}
