/*
 * Offers a combo box editor with three stereotypes for common elements, and takes its strings from
 * the core resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors {
  internal class StereotypeEditor : ComboBoxEditor {
    public StereotypeEditor()
      : base("$property.common.stereotype_editor", false) {
    }
    protected override string[,] GetData() {
      // Three value and key rows; the second column follows the same "Stereotype." key pattern as
      // the object stereotype editor.
      return new string[3,2]{
                              {"external", "Stereotype.external"},
                              {"event", "Stereotype.event"},
                              {"property", "Stereotype.property"}
                            };
    }

    protected override IResProvider GetResourceProvider() {
      return ResourcesAccess.ResManager.CoreResourceProvider();
    }
  }
}
