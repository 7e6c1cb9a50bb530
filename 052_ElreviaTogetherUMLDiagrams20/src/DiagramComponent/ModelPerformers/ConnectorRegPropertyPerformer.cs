/*
 * Chooses the registration class for a connector: the delegation class when its "@kind" property
 * is "delegation", otherwise the plain connector class. One override reads the kind from the
 * design element found for an existing model element. The other reads it from a template before
 * any element exists.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;


namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class ConnectorRegPropertyPerformer : RegistrationClassPropertyPerformer
  {
    public ConnectorRegPropertyPerformer() : base() {}

    protected override string GetRegistrationClassForElement(Element element)
    {
      string regClass = "rc:connector20";
      Elrevia.Together.DesignModel.DSModel.IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
      // If no design element is found, the element keeps the plain connector class.
      if (dsElement != null)
      {
        string kind = dsElement.getProperty("@kind");
        if (kind == "delegation")
        {
          regClass = "rc:delegationConnector20";
        }
      }
      return regClass;
    }

    protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
    {
      string regClass = "rc:connector20";
      string kind = GetTemplateProperty(template, "@kind");
      // Any other kind, including null, yields the plain connector class; string == compares by
      // value, so case matters.
      if (kind == "delegation")
      {
        regClass = "rc:delegationConnector20";
      }
      return regClass;
    }
  }
}
