/*
 * Offers a combo box editor with the four parameter directions, in a fixed order, and takes its
 * strings from the caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors {
  internal class ParameterDirectionEditor : ComboBoxEditor {
    public ParameterDirectionEditor()
      : base("$property.common.parameter_direction_editor", false) {
    }

    protected override string[,] GetData() {
      // Row order is list order. "undefined" is first, ahead of the three real directions; each
      // row pairs a value with a "parameterDirection." key.
      return new string[4,2]{
                              {"undefined", "parameterDirection.undefined"},
                              {"in", "parameterDirection.in"},
                              {"inout", "parameterDirection.inout"},
                              {"out", "parameterDirection.out"}
                            };
    }
    protected override IResProvider GetResourceProvider() {
      return ResourcesAccess.ResManager.CallerResourceProvider();
    }
  }
}
