using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// A module that can browse to a symbol
  /// </summary>
  [ComVisible(true)]
  [Guid("10F40E7C-2D93-45B4-B776-36A50D7511F8")]
  public interface IOTABrowserModule
  {
    /// <summary>
    /// The fixed Guid means member changes break existing COM clients.
    /// </summary>
    bool BrowseToSymbol(string symbolName);
  }
}
