/*
 * Offers a combo box editor with three choices for supplier navigability. It passes true to the
 * base constructor, where the other editors here pass false.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors {
  internal class SupplierNavigableEditor : ComboBoxEditor {
    public SupplierNavigableEditor()
      : base("$property.editor.common.supplier_navigability", true) {
    }
    protected override string[,] GetData() {
      // The stored values are "$" names, not plain words, and each maps to a "navigability." key:
      // default, true or false.
      return new string[3,2]{
                              {"$supplierNavigable", "navigability.default"},
                              {"$supplierNavigableExplicitly", "navigability.true"},
                              {"$supplierNotNavigable", "navigability.false"}
                            };
    }

    protected override IResProvider GetResourceProvider() {
      return ResourcesAccess.ResManager.CallerResourceProvider();
    }
  }
}
