/*
 * Serves a package's properties by handing them to the model element of its default diagram. Each
 * override first resolves that element through DesignDiagramElement. When none is found, reads and
 * adds return null and the Can checks return false. Properties hides $name, $metaclass, $default
 * and $read_only from the listing. DesignDiagramElement finds the package's default diagram among
 * its child elements, then looks up its model element by ID or by UIN.
 */
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using static Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class GenericPackagePropertyPerformer : PropertiesPerformer
  {
    protected override Property AddProperty(Element element, string propName, string propValue)
    {
      Element delegatedElement = DesignDiagramElement(element);
      // Without a default diagram element nothing is added and null is returned.
      return delegatedElement == null ? null : base.AddProperty(delegatedElement, propName, propValue);
    }

    protected override bool CanAddProperty(Element element, string propName, string propValue)
    {
      Element delegatedElement = DesignDiagramElement(element);
      // Adding depends only on the diagram element lacking $ReadOnly; the base check is not
      // consulted.
      return delegatedElement != null && delegatedElement.getPropertyValue("$ReadOnly") == null;
    }

    protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
    {
      Element delegatedElement = DesignDiagramElement(element);
      // The base rule is applied to the diagram element rather than to the package.
      return delegatedElement != null && base.CanSetValue(delegatedElement, propName, propValue, template);
    }

    protected override string GetValue(Element element, string propName)
    {
      Element delegatedElement = DesignDiagramElement(element);
      // A package without a default diagram element reads every property as null.
      return delegatedElement == null ? null : base.GetValue(delegatedElement, propName);
    }

    protected override Property SetValue(Element element, string propName, string propValue, Element template)
    {
      Element delegatedElement = DesignDiagramElement(element) ;
      return base.SetValue(delegatedElement, propName, propValue, template);
    }

    protected override PropertyEnumeration Properties(Element element, string propName)
    {
      ArrayList elements = new ArrayList();

      Element dElement = DesignDiagramElement(element);
      // Properties are listed from the diagram element, so the package shows the diagram's own
      // properties.
      PropertyEnumeration props = base.Properties(dElement, propName);
      while (props.hasMoreElements())
      {
        Property prop = props.next();
        string name = prop.getName();
        // The four names below are dropped; every other property is kept, in the order the base
        // enumeration gives.
        switch (name)
        {
          case "$name":
          case "$metaclass":
          case "$default":
          case "$read_only":
            break;
          default:
            elements.Add(prop);
            break;
        }
      }
      return EnumerationConverter.CreatePropertyEnumeration(elements);
    }
    
    private Element DesignDiagramElement(Element element)
    {
      if (element is Entity)
      {
        ((Entity)element).childEntities();
      }
      

      // Elements that do not map to a design package leave defaultDiagram null, so the method
      // returns null.
      IDSPackage package = DMPerformerUtil.FindDSElement(element) as IDSPackage;

      IDSDiagram defaultDiagram = null;
      if (package != null)
      {
        foreach (IDSElement child in package.GetChildElements())
        {
          IDSDiagram diagram = child as IDSDiagram;
          if (diagram != null)
          {
            // Any value of $defaultDiagram marks the diagram, and the first match wins.
            if (diagram.getProperty("$defaultDiagram") != null)
            {
              defaultDiagram = diagram;
              break;
            }
          }
        }
      }
      Element delegatedElement = null;
      if (defaultDiagram != null)
      {
        // An Id of -1 is treated as having no model ID, so the element is looked up by its UIN
        // instead.
        if (defaultDiagram.Id != -1)
        {
          delegatedElement = ModelAccess.getInstance().findElement(defaultDiagram.Id);
        }
        else
        {
          delegatedElement = ModelAccess.getInstance().findElement(UinHelper.getUin(defaultDiagram));
        }
      }
      return delegatedElement;
    }
  }
}
