using System.ComponentModel;
using System.Collections.Specialized;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// Base class for specialized TypeConverters with a dropdown
  /// </summary>
  public abstract class StringListTypeConverter : TypeConverter
  {
    /// <summary>
    /// Gets the values to be added in the dropdown list.
    /// </summary>
    /// <returns>The item list.</returns>
    public abstract string[] GetValues();

    #region TypeConverter overrides
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      // Makes the property grid show a drop-down of the values below.
      return true;
    }

    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      StringCollection collection = new StringCollection();
      // Exclusivity is left at the base default, so subclasses must opt in to reject free text.
      collection.AddRange(GetValues());
      return new TypeConverter.StandardValuesCollection(collection);
    }
    #endregion
  }
}
