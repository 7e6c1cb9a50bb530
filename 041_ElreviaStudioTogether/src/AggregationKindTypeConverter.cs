/*
 * Maps aggregation kinds between stored codes and display names in a property grid. The dropdown
 * lists the codes "0", "1" and "2", and ConvertTo shows them as "none", "aggregate" and
 * "composite". ConvertFrom turns a typed name back into its code, and exclusivity limits input to
 * the listed values.
 */
using System.ComponentModel;
using System;
using System.Globalization;

namespace Elrevia.Studio.Together
{
  public class AggregationKindTypeConverter : StringListTypeConverter
  {
    public override string[] GetValues()
    {
      return new string[] { "0", "1", "2" };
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
				// IsInterned returns the pooled copy of the text or null. A null result, or a name
				// not listed here (matching is case-sensitive), goes to the base conversion, so
				// "composite" gives "2".
				switch (string.IsInterned((value as string))) 
				{
					case "none":
						return "0";
					case "aggregate":
						return "1";
					case "composite":
						return "2";
				}
      }
      return base.ConvertFrom (context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (value is string && destinationType == typeof(string))
      {
				switch (string.IsInterned((value as string))) 
				{
					case "0":
						return "none";
					case "1":
						return "aggregate";
					case "2":
						return "composite";
				}
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
