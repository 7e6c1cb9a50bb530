using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// This class is a performer factory for implementation.
/// </summary> 
public class ImplementationLinkPropertyPerformerFactory : PerformerFactory
{
  /// <summary>
  /// Creates performer for implementation.
  /// </summary>
  /// <returns>Performed object.</returns>
  public Performer createPerformer()
  {
    return new ImplementationLinkPropertyPerformer();
  }
}
/// <summary>
/// This class gets or sets element property.
/// </summary>
public class ImplementationLinkPropertyPerformer : SciPropertyPerformer
{
  /// <summary>
  /// Gets name of the specified element property.
  /// </summary>
  /// <param name="objElement">The element.</param>
  /// <param name="sPropertyName">The property to get.</param>
  /// <returns>Property value or null.</returns>
  protected override String DoGetValue(Element objElement, String sPropertyName)
  {
    String strValue = null;

    Entity objLink = objElement as Entity;
    // Any element that is not an entity gives null for every property.
    if (objLink != null)
    {
      if ("$name".Equals(sPropertyName))
        strValue = CMUtil.GetQualifiedName(objLink);
      else if ("Client".Equals(sPropertyName))
      {
        SciElement sciClient = SciUtils.FindCodeParticipant(objElement, "Client");
        if (sciClient != null)
          strValue = sciClient.Name;
      }
      else if ("Supplier".Equals(sPropertyName))
      {
        SciElement sciSupplier = SciUtils.FindCodeParticipant(objElement, "Supplier");
        if (sciSupplier != null)
          strValue = sciSupplier.Name;
      }
      else if ("ReadOnly".Equals(sPropertyName))
        strValue = IsReadOnly(objElement).ToString();
    }
    return strValue;
  }

  /// <summary>
  /// Checks if it is possible to set property value.
  /// </summary>
  /// <param name="sPropertyName">Property name.</param>
  /// <param name="sPropValue">New value.</param>
  /// <param name="objElement">The element.</param>
  /// <returns>True if the property value can be changed.</returns>
  protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
  {
    // Implementation link properties cannot be edited through this performer.
    return false;
  }

  /// <summary>
  /// Sets property value.
  /// </summary>
  /// <param name="sPropName">Property name.</param>
  /// <param name="sPropValue">New property value.</param>
  /// <param name="objElement">The element.</param>
  /// <returns>True if the property value was set.</returns>
  protected override bool DoSetValue(String sPropName, String sPropValue, Element objElement)
  {
    return false;
  }
}
}
