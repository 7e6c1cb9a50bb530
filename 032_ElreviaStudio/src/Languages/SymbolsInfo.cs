/*
 * Describes symbols as fixed-layout Unicode records and declares a list over them that can be
 * re-sorted, filtered and read in pages, with sort and filter calls also reporting a best-match
 * index.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// Information about a single symbol
  /// </summary>
  [StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
  [ComVisible(true)]
  public struct SymbolInfo
  {
    public nint Symbol;
    public SymbolKind Kind;
    public SymbolAccessFlags access;
    /// <summary>
    /// Each string is marshaled inline as a 256-character buffer, so longer text is cut to fit when
    /// the struct crosses into unmanaged code.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
    public string TypeName; 
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
    public string Name; 
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
    public string Params; 
  }

  /// <summary>
  /// A sortable and filterable list of symbols
  /// </summary>
  [ComVisible(true)]
  public interface ISymbolsInfo
  {
    int SetSortOrder(bool sortByName, out int bestMatchIndex);
    int SetFilter(string filter, out int bestMatchIndex);
    int GetCount();
    int GetBestMatchIndex();
    /// <summary>
    /// Takes an offset and a length so callers can page through the list instead of fetching it
    /// whole.
    /// </summary>
    int GetItems(int offset, int length, out SymbolInfo[] items);
    TCodeCompletionContext GetCompletionContext();
    string GetHelpInsightHtml(nint symbol);
  }
}
