/*
 * Offers a combo box editor with the four visibility levels, from public to private, using the
 * caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors {
  internal class VisibilityEditor : ComboBoxEditor {
    public VisibilityEditor()
      : base("$property.editor.common.visibility", true) {
    }
    protected override string[,] GetData() {
      // Rows run from widest to narrowest visibility; each value pairs with a "visibility." key.
      return new string[4,2]{
                              {"public", "visibility.public"},
                              {"protected", "visibility.protected"},
                              {"package", "visibility.package"},
                              {"private", "visibility.private"}
                            };
    }
    protected override IResProvider GetResourceProvider() {
      return ResourcesAccess.ResManager.CallerResourceProvider();
    }
  }
}
