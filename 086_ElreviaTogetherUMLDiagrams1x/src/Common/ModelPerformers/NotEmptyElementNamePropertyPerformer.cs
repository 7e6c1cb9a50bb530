/*
 * Refuses null or blank names and passes any other name to the inherited name checks.
 */
using System;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
  public class NotEmptyElementNamePropertyPerformer:NamePropertyPerformer {
    public NotEmptyElementNamePropertyPerformer() {
    }
    protected override Boolean CanSetValue(Element element,String propName,
      String propValue,Element template) {
      if ((propValue==null) || (propValue.Trim().Length==0)) {
        // Whitespace only, such as "  ", counts as blank and is refused.
        return false;
      }
      return base.CanSetValue(element,propName,propValue,template);
    }
  }
}
