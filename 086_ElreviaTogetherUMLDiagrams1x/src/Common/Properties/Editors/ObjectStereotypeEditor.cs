/*
 * Offers a combo box editor, registered as "$editor.object.stereotype", with a fixed list of seven
 * object stereotypes. The base ComboBoxEditor reads the rows from GetData and its strings from the
 * core resource provider, not the caller's.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors {
  internal class ObjectStereotypeEditor : ComboBoxEditor {
    public ObjectStereotypeEditor()
      : base("$editor.object.stereotype", false) {
    }
    protected override string[,] GetData() {
      // Each row pairs a value with a key string. The columns are not always the same word ("work"
      // goes with "Stereotype.worker"), so rows must be edited as whole pairs.
      return new string[7,2]{
                              {"actor", "Stereotype.actor"},
                              {"boundary", "Stereotype.boundary"},
                              {"control", "Stereotype.control"},
                              {"entity", "Stereotype.entity"},
                              {"work", "Stereotype.worker"},
                              {"case_worker", "Stereotype.caseworker"},
                              {"database", "Stereotype.database"}
                            };
    }
    protected override IResProvider GetResourceProvider() {
      return ResourcesAccess.ResManager.CoreResourceProvider();
    }
  }
}
