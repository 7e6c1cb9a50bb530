/*
 * Maps member visibility between stored numeric codes and display names in a property grid. The
 * dropdown lists the codes, and ConvertTo shows each one by name. ConvertFrom turns a typed name
 * back into its code, and exclusivity limits input to the listed values.
 */
using System.ComponentModel;
using System;
using System.Globalization;

namespace Elrevia.Studio.Together
{
  public class VisibilityTypeConverter : StringListTypeConverter 
  {
    public override string[] GetValues()
    {
      // This order shows public, protected and private first in the dropdown, ahead of
      // familyOrAssembly ("1") and assembly ("3").
      return new string[] { "0", "2", "4", "1", "3" };
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == typeof(string))
        return true;
      return base.CanConvertFrom (context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value is string)
      {
                // IsInterned returns the pooled copy or null. A null result, or a name not listed
                // here (matching is case-sensitive), goes to the base converter, so "protected"
                // gives "2".
                switch (string.IsInterned((value as string)))
				        {
					        case "public":
						        return "0";
					        case "familyOrAssembly":
						        return "1";
					        case "protected":
						        return "2";
					        case "assembly":
						        return "3";
					        case "private":
						        return "4";
				        }
      }
      return base.ConvertFrom (context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (value is string && destinationType == typeof(string))
      {
                // Mirrors ConvertFrom for string targets, so "3" becomes "assembly". Other values
                // or target types use the base conversion.
                switch (string.IsInterned((value as string)))
				        {
					        case "0":
						        return "public";
					        case "1":
						        return "familyOrAssembly";
					        case "2":
						        return "protected";
					        case "3":
						        return "assembly";
					        case "4":
						        return "private";
				        }
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
