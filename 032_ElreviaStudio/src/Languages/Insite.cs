using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// defines where a symbol is or references a scope
  /// </summary>
  [ComVisible(true)]
  public struct SourceLocation
  {
    /// <summary>
    /// The index to the Insite.FileName
    /// </summary>
    public int fileIndex;

    /// <summary>
    /// The line that starts at 0
    /// </summary>
    public int line;

    /// <summary>
    /// The column that starts at 0
    /// </summary>
    public int column; 
  }

  /// <summary>
  /// Defines access rights to a symbol - usually this information is filled in
  /// by the symbol it self
  /// </summary>
  [ComVisible(true)]
  public enum SymbolAccessFlags
  {
    /// <summary>
    /// Private is zero, so it means that no visibility bit is set. HasFlag(Private) is always true,
    /// so test visibility by masking with 0x07. Visibility and modifiers combine, so Public |
    /// Static is 0x12.
    /// </summary>
    Private    = 0x00,
    Protected  = 0x01,
    Public     = 0x02,
    Internal   = 0x04,
    /// <summary>
    /// Modifier bits start at 0x10, and 0x08 is not assigned.
    /// </summary>
    Static     = 0x10,
    Deprecated = 0x20,
  }

  /// <summary>
  /// Defines what a symbol are - here is the list of symbol kinds
  /// </summary>
  [ComVisible(true)]
  public enum SymbolKind
  {
    /// <summary>
    /// These numbers cross COM, so new kinds go at the end without renumbering existing ones.
    /// </summary>
    Unknown = 0,
    Error = 1,
    Namespace = 2,
    CompilationUnit = 3,
    Alias = 4,
    Type = 5,
    Field = 6,
    Property = 7,
    Method = 8,
    Event = 9,
    Indexer = 10,
    Constructor = 11,
    Destructor = 12,
    Operator = 13,
    Param = 14,
    Local = 15,
    Label = 16,
    Const = 17,
    GlobalMethod = 18,
    GlobalVariable = 19,
  }

  /// <summary>
  /// Where the class name searchers should look.
  /// All: look in all layers [sequentially]
  /// Types: look in 'source' and 'compiled' layer
  /// Namespaces: look in 'source' and 'namespace hierarchies'layer
  /// Attributes: look in 'attribute table'-layer
  /// Sorted: result will be sorted
  /// </summary>
  [ComVisible(true)]
  [Flags]
  public enum QueryFlags
  {
    /// <summary>
    /// All is zero, so it cannot be tested as a bit and means that no layer bit is set. A layer
    /// combines with Sort, so Types | Sort is 0x11.
    /// </summary>
    All = 0x00,
    Types = 0x01,
    Namespaces = 0x02,
    Attributes = 0x04,
    /// <summary>
    /// Sort selects no layer and only orders the result, so Sort alone searches as All does.
    /// </summary>
    Sort = 0x10,
    Assembly = 0x80,
    /// <summary>Names the C# language service (002) uses for the same flags; BestMatch asks for the best match only.</summary>
    None = All, TypesOnly = Types, NamespacesOnly = Namespaces, AttributeDescendants = Attributes,
    OrderByName = Sort, BestMatch = 0x20
  }

  /// <summary>
  /// The symbolic interface into a language
  /// </summary>
  [ComVisible(true)]
  public interface IInsite
  {
    /// <summary>
    /// Returns the file name for a file index
    /// </summary>
    string GetFilename(int index);

    /// <summary>
    /// Returns the file index for a file name
    /// </summary>
    int GetIndex(string filename);

    /// <summary>
    /// Return the name of the symbol
    /// </summary>
    string SymbolName(nint sym);

    /// <summary>
    /// Return the hint text of the symbol
    /// </summary>
    string SymbolHint(nint sym);

    /// <summary>
    /// Return where the symbol is located
    /// </summary>
    SourceLocation SymbolLocation(nint sym);

    /// <summary>
    /// Return the access flags for a symbol
    /// </summary>
    SymbolAccessFlags GetSymbolAccessFlags(nint sym);

    /// <summary>
    /// Return the type of symbol
    /// </summary>
    SymbolKind GetSymbolKind(nint sym);

    /// <summary>
    /// Return the documentation comment of the symbol
    /// </summary>
    string SymbolDocComment(nint sym);

    /// <summary>
    /// Return the help query of the symbol
    /// </summary>
    string SymbolHelpQuery(nint sym);

    /// <summary>
    /// Return the symbol at a location
    /// </summary>
    nint SymbolAt(SourceLocation location);

    /// <summary>
    /// Return the scope at a location
    /// </summary>
    nint ScopeAt(SourceLocation location);

    /// <summary>
    /// Find a symbol by name
    /// </summary>
    nint FindSymbol(string name);

    /// <summary>
    /// Return the source context at a location
    /// </summary>
    nint GetSourceContext(SourceLocation location);

    /// <summary>
    /// Get the symbols of a symbol or scope
    /// </summary>
    void GetSymbols(nint symbolOrScope, nint sourceContext, QueryFlags flags, string filter, out int[] symbols, out int bestMatch);

    /// <summary>
    /// Get the parameters at a location
    /// </summary>
    bool GetParameters(SourceLocation location, out string[] parameters, out SourceLocation[] paramLocations);

    /// <summary>
    /// Get the symbols info of a symbol or scope
    /// </summary>
    ISymbolsInfo GetSymbolsInfo(nint symbolOrScope, nint sourceContext, QueryFlags flags, string filter, out int count, out int bestMatch);
  }
}
