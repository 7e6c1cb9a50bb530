/*
 * Makes a dependency link that the view map treats as supporting report the stereotype "supports".
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
 public class DependencyLinkStereotypePropertyPerformer:AssociationLinkStereotypePropertyPerformer {
  protected override Boolean specialCase(Element element) {
   // The special value applies only when the view map reports the link as supporting.
   return ViewmapUtil.isSupportingLink(ModelSearchHelper.GetEntity(element));
  }
  protected override String getSpecialStereotypeValue() {
   return @"supports";
  }
 }
}
