/*
 * Chooses the registration class for operations: rc:design:Operation20 by default, or
 * rc:design:Constructor20 when the operation is stereotyped "constructor".
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers {
  internal class OperationRegPropertyPerformer : RegistrationClassPropertyPerformer {

    public OperationRegPropertyPerformer() {}

    protected override string GetRegistrationClassForElement (Element element) {
      Entity operation = ModelSearchHelper.GetEntity(element);
      string toReturn = "rc:design:Operation20";
      // Here the stereotypes come from the DS model. An existing operation becomes a constructor
      // only when its parent's meta type is also "mt:design:Class"; with that stereotype under any
      // other parent it stays Operation20.
      Hashset stereotypes = this.CollectDSStereotypes(operation);
      if (stereotypes != null
          && stereotypes.Contains("constructor")
          && MetaInfoUtils.GetMetaType(operation.getParent())
            == "mt:design:Class") {
        toReturn = "rc:design:Constructor20";
      }
      return toReturn;
    }

    protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent) {
      string toReturn = "rc:design:Operation20";
      // For a new element the stereotypes come from the template through the base class, and the
      // parent is not checked.
      Hashset stereotypes = base.GetStereotypes(template);
      if (stereotypes != null
          && stereotypes.Contains("constructor")) {
        toReturn = "rc:design:Constructor20";
      }
      return toReturn;
    }

    protected Hashset CollectDSStereotypes(Entity entity) {
      Hashset result = null;
      IDSElement element = DMPerformerUtil.FindDSElement(entity);
      if (element != null) {
        PropertyEnumeration properties
          = DSUtils.GenerateDSProperties("@stereotype", entity, element);
        while (properties.hasMoreElements()) {
          if (result == null) {
            result = new Hashset();
          }
          result.Add(properties.next().getValue());
        }
      }
      return result;
    }
  }
}
