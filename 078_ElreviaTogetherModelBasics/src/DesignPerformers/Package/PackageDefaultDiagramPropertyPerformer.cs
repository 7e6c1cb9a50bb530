/*
 * Exposes the UIN of a package's default diagram as the read-only $defaultdiagram_uin property.
 * Setting is always refused. Reading returns the diagram's UIN, or null when the element is not a
 * design package or has no default diagram.
 */
using Elrevia.Together.DesignModel.DSModel;
using static Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class PackageDefaultDiagramPropertyPerformer : PropertyPerformer
  {
    /// <summary>
    /// Binds this performer to the single property $defaultdiagram_uin.
    /// </summary>
    internal PackageDefaultDiagramPropertyPerformer() : base("$defaultdiagram_uin") {}

    protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
    {
      return false; //Package's default diagram can't be changed by core API.
    }

    protected override Property SetValue(Element element, string propName, string propValue, Element template)
    {
      return null; //Package's default diagram can't be changed by core API.
    }
    
    protected override string GetValue(Element element, string propName)
    {
      // Elements whose UIN does not name a design package read as null.
      IDSPackage package = DesignModelAccess.Model.FindByUid(element.getUniqueName().getUin()) as IDSPackage;
      if (package != null)
      {
        IDSDiagram defaultDiagram = package.DefaultDiagram;
        if (defaultDiagram != null)
        {
          return UinHelper.getUin(defaultDiagram);
        }
      }
      return null;
    }
  }
}
