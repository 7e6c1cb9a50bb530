using System;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// Marks a class as a wrapper for a model element type.
  /// </summary>
  public class MetaclassAttribute : Attribute
  {
    /// <summary>
    /// Metaclass name under which Selections registers the marked class as a wrapper for elements.
    /// </summary>
    private string metaclass;

    /// <summary>
    /// Default constructor.
    /// </summary>
    /// <param name="metaclass">The model element type.</param>
    public MetaclassAttribute(string metaclass)
    {
      this.metaclass = metaclass;
    }

    /// <summary>
    /// The model element type.
    /// </summary>
    public string Metaclass
    {
      get { return metaclass; }
    }
  }
}
