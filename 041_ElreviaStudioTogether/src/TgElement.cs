/*
 * Wraps a model element and reads and writes its properties as strings, with typed helpers that
 * parse on read and format on write. Every write goes through SetStringValue, which turns off
 * Together's selection updates meanwhile, so the property change does not trigger
 * Selections.update.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
  public class TgElement
  {
    protected Element element;
    public TgElement(Element element)
    {
      this.element = element;
    }

    #region Declarations

    protected object GetValue(string name)
    {
      return element.getPropertyValue(name);
    }

    protected void SetValue(string name, object value)
    {
      SetStringValue(name, value.ToString());
    }

    protected string GetStringValue(string name)
    {
      return element.getPropertyValue(name);
    }
    protected void SetStringValue(string name, string value)
    {
      // The finally block re-enables updates even if setPropertyValue throws. The flag is one
      // static bool, so an inner call re-enables it at its own exit.
      Together.DisableSelectionUpdate();
      try
      {
        element.setPropertyValue(name, value);
      }
      finally
      {
        Together.EnableSelectionUpdate();
      }
    }

    protected bool GetBoolValue(string name)
    {
      object value = GetValue(name);
      if (value != null)
      {
        if (value is string)
        {
          string s = value as string;
          if (s != "")
          {
            try
            {
              // Numeric text is tried first, so "2" reads true and "0" reads false. Other text is
              // then parsed as True or False ignoring case. Anything else, including an empty
              // string, falls through to false.
              return int.Parse(s) != 0;
            }
            catch { }
            try
            {
              return bool.Parse(s);
            }
            catch { }
          }
        }
        else
          if (value is bool)
          {
            return (bool)value;
          }
          else
            if (value is int)
            {
              return ((int)value) != 0;
            }
      }
      return false;
    }

    protected void SetBoolValue(string name, bool value)
    {
      // Writes "1" or "0", which GetBoolValue reads back through its numeric branch.
      string sv = "0";
      if (value)
        sv = "1";
      SetStringValue(name, sv);
    }

    protected object GetEnumValue(string name, Type enumType)
    {
      string value = GetStringValue(name);
      try
      {
        // Enum.Parse accepts member names or numeric text such as "2". A null value, or text it
        // rejects, yields the enum value 0.
        if (value != null)
          return Enum.Parse(enumType, value);
      }
      catch { }

      return Enum.ToObject(enumType, 0);
    }

    protected int GetIntValue(string name)
    {
      string value = GetStringValue(name);
      try
      {
        // Null, empty or non-numeric text, and numbers outside the int range, all read as 0.
        if (value != null && value != "")
          return int.Parse(value);
      }
      catch { }
      return 0;
    }

    protected void SetIntValue(string name, int value)
    {
      SetValue(name, value);
    }

    protected void SetEnumValue(string name, Type enumType, object value)
    {
      // For an enum, ToString gives the member name, which GetEnumValue can parse back.
      SetValue(name, value.ToString());
    }

    #endregion
  }
}
