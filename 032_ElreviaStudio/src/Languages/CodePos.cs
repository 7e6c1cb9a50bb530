using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// A position in the code (line and column)
  /// </summary>
  [ComVisible(true)]
  public struct CodePos
  {
    /// <summary>
    /// Error and Region use this for Start and Stop, and neither field is checked.
    /// </summary>
    public int Line;
    public int Column;
  }
}
