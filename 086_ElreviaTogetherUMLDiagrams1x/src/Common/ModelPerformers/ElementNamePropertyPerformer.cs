/*
 * Name performer that also accepts a blank or null name, while any other name must still pass the
 * inherited checks.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
  public class ElementNamePropertyPerformer:NotEmptyElementNamePropertyPerformer {

    public ElementNamePropertyPerformer() {
    }

    protected override Boolean CanSetValue(Element element,String propName,
      String propValue,Element template) {
      Boolean canSetValue=false;
      if ((propValue==null) || (propValue.Trim().Length==0)) {
        // A blank or null name skips the base checks, including the base's rule against empty
        // names.
        canSetValue=true;
      } else {
        canSetValue=base.CanSetValue(element,propName,propValue,template);
      }
      return canSetValue;
    }
  }
}
