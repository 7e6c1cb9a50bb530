/*
 * Adds boolean accessors stored as "true" or "false" text on top of TgElement's string properties.
 * ExpandableObjectConverter lets the grid expand the object.
 */
using System;
using System.ComponentModel;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
  [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class EcoTaggedValues : TgElement
  {
    public EcoTaggedValues(Element element)
      : base(element)
    {
    }
    
    public bool GetEcoBoolValue(string name)
    {
      return GetEcoBoolValue(name, false);
    }

    public bool GetEcoBoolValue(string name, bool defaultValue)
    {
      string value = GetStringValue(name);
      if (value != null)
      {
        // The comparison ignores case, so "TRUE" reads true, but "1" or any other text reads
        // false.
        return String.Compare(value, "true", true) == 0;
      }
      else
      {
        // Only a missing (null) value uses the default; an empty string reads false.
        return defaultValue;
      }
    }

    public void SetEcoBoolValue(string name, bool value)
    {
      if (value)
      {
        SetStringValue(name, "true");
      }
      else
      {
        SetStringValue(name, "false");
      }
    }


  }
}
