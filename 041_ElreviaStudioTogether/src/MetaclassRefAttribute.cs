using System;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// Specialization of the metaclass attribute for references.
  /// </summary>
  public class MetaclassRefAttribute: Attribute
  {
    /// <summary>
    /// Metaclass name under which Selections registers the marked class as a wrapper for reference
    /// elements.
    /// </summary>
    private string metaclass;

    /// <summary>
    /// Default constructor.
    /// </summary>
    /// <param name="metaclass">The model element type.</param>
    public MetaclassRefAttribute(string metaclass)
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
