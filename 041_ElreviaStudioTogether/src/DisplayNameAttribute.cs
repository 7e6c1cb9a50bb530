using System;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// Overrides the standard display name for a property in the object inspector.
  /// </summary>
  public class DisplayNameAttribute: Attribute
  {
    /// <summary>
    /// Display name shown in the object inspector in place of the property name.
    /// </summary>
    private string name;

    /// <summary>
    /// Default Constructor.
    /// </summary>
    /// <param name="name">The new display name.</param>
    public DisplayNameAttribute(string name)
    {
      this.name = name;
    }

    /// <summary>
    /// The new display name.
    /// </summary>
    public string Name
    {
      get { return name; }
    }
  }
}
