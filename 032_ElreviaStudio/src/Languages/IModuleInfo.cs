using Elrevia.Studio.ToolsAPI;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  ///
  /// The ModuleInfo interface represents all information defined in the module
  /// via the ISymbol interface. It allows for the tools to received a structure
  /// database of all members, types, and name spaces
  /// 
  /// </summary>
  [ComVisible(true)]
  public interface IModuleInfo
  {
    /// <summary>
    /// Get the first symbol in the symbol stream.
    /// </summary>
    /// 
    /// <returns> returns the module root </returns>
    nint GetModuleRoot();

    /// <summary>
    /// Get the children of the symbol  description
    /// </summary>
    /// 
    /// <param name="sym">symbol</param>
    /// <returns> array of all children </returns>
    nint[] GetChildren(nint sym);


    /// <summary>
    /// Return the local part of the symbol
    /// </summary>
    /// 
    /// <param name="sym">sym</param>
    /// 
    /// <returns> string </returns>
    string SymbolName(nint sym);

    /// <summary>
    /// Return the local part + signature of the symbol
    /// </summary>
    /// 
    /// <param name="sym">symbol</param>
    /// <param name="fullText">fullText</param>
    /// 
    /// <returns> string </returns>
    string SymbolText(nint sym, bool fullText);

    /// <summary>
    /// Return the location of the symbol
    /// </summary>
    /// 
    /// <param name="sym">symbol</param>
    /// 
    /// <returns> the location of the symbol </returns>
    SourceLocation SymbolLocation(nint sym);

    /// <summary>
    /// Return the access flags for a symbol
    /// </summary>
    /// 
    /// <param name="sym">sym</param>
    /// 
    /// <returns> SymbolAccessFlags </returns>
    SymbolAccessFlags GetSymbolAccessFlags(nint sym);

    /// <summary>
    /// Return the type of symbol
    /// </summary>
    /// 
    /// <param name="sym">sym</param>
    /// 
    /// <returns> SymbolKind </returns>
    SymbolKind GetSymbolKind(nint sym);

    /// <summary>
    /// Returns true if the symbol if modifable
    /// </summary>
    /// <param name="sym">The symbol (must be a method)</param>
    /// <returns>True if the method body can be modified</returns>
    bool Modifiable(nint sym);

    /// <summary>
    /// Change the body of a method
    /// </summary>
    /// <param name="sym">The method to change</param>
    /// <param name="text">The new text (method body)</param>
    /// <param name="error">OUT an error string</param>
    /// <param name="offset">OUT contains the offset of the error</param>
    /// <returns>True if the change was succesfull</returns>
    bool ModifySymbol(nint sym, string text, out string error, out int offset);
  }
}
