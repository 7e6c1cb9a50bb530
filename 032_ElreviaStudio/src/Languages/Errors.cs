using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// A struct that greater detail to an error
  /// </summary>
  [ComVisible(true)]
  public struct Error
  {
    /// <summary>
    /// Where does the error start?
    /// </summary>
    public CodePos Start;

    /// <summary>
    /// Where does the error stops?
    /// </summary>
    public CodePos Stop;

    /// <summary>
    /// Text that explains the error (can contain \n to split on many lines)
    /// </summary>
    [MarshalAs(UnmanagedType.BStr)]
    public string Text;
  };

  /// <summary>
  /// The interface to call into a language error cheker that knows the current 
  /// contents of the editor
  /// </summary>
  [ComVisible(true)]
  public interface IErrors
  {
    /// <summary>
    /// This will get an array of errors for the given editor (filename)
    /// the errors is check completly and the result is returned at once
    /// </summary>
    /// <param name="filename">The editor description (filename)</param>
    /// <returns>An array of errors</returns>
    Error[] GetErrorInfo(string filename);
  }
}
