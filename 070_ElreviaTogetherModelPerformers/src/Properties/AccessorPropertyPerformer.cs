using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.ModelPerformers.Properties
{
  /// <summary>
  /// AccessorPropertyPerformer is used to derive the properties of an element.
  /// Usage: propertyPerformer.Properties(element); and propertyPerformer.PropertyNames(element);
  /// </summary>
  public class AccessorPropertyPerformer : SciPropertyPerformer
  {
    /// <summary>
    /// The only property this performer lists is the element name.
    /// </summary>
    static Hashset names;
    static AccessorPropertyPerformer()
    {
      names = new Hashset();
      names.Add("$name");
    }

    /// <summary>
    /// Returns the value of a Property of a Model Element.
    /// </summary>
    /// <param name="element">The <c>Element</c> whose property value is going to be retrieved.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <returns>The value of the Property, or <c>null</c>.</returns>
    protected override string GetValue(Element element, string propName)
    {
      string result = null;
      // The result of this call is not used.
      SciUtils.FindCodeElement(element);
      try 
      {
        switch(propName)
        {
          // Accessors always report themselves as read-only, whatever library membership says.
          case "$ReadOnly": //ever true - calculated by the Diagrammer primitive
            result = bool.TrueString;
            break;

          default:
            result = base.GetValue(element,propName);
            break;
        }
      }
      catch(Exception ex)
      {
        GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
      }
      return result; 
    }

    /// <summary>
    /// Checks if the given Property of the Element can be set.
    /// </summary>
    /// <param name="element">The <c>Element</c> whose property value is going to be changed.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <param name="propValue">The new value for the Property.</param>
    /// <param name="template">The template if existing.</param>
    /// <returns><c>true</c> if the property can be set, otherwise <c>false</c>.</returns>
    protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
    {
      // Every set is refused by returning false, without the VetoException the base class would
      // throw.
      return false;
    }

    /// <summary>
    /// Returns a list of all names and values of all properties of an Element as 
    /// <c>PropertyPair</c>s. It is a helper for the API method Elemen.getProperties().
    /// </summary>
    /// <param name="element">The <c>Element</c> whose properties are going to be retrieved.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <returns>A <see cref="PropertyEnumeration">PropertyEnumeration</see> with all <see cref="PropertyPair">PropertyPairs</see> of the Model Element.</returns>
    protected override PropertyEnumeration Properties(Element element, string propName)
    {
      PropertyEnumeration r = base.Properties(element, propName);
      return r;
    }

    /// <summary>
    /// This method is used to get a collection of all the Property Names for the given element.
    /// </summary>
    /// <param name="element">The <c>Element</c> to be looked up.</param>
    /// <returns>A Collection containing all the Properties of an Element.</returns>
    protected override ICollection PropertyNames(Element element)
    {
      // The same shared set is returned to every caller, so changes made by a caller affect all
      // instances.
      return names;
    }
  }
}
