/*
 * Answers the fixed registration class "Parameter" for any existing element and any metaclass,
 * ignoring all arguments; ModelProvider registers it under "mod_shapeParameter".
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers {
  internal class OldParameterRegPropertyPerformer : RegistrationClassPropertyPerformer {
    public OldParameterRegPropertyPerformer() {}
    protected override string GetRegistrationClassForElement(Element element) {
      return "Parameter";
    }
    protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent) {
      return "Parameter";
    }

  }
}
