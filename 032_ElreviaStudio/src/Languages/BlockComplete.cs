using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// Defines what type of block we are in (if any)
  /// </summary>
  [ComVisible(true)]
  public enum BlockCompleteType
  {
    /// <summary>
    /// These values cross COM as integers, so existing numbers must stay fixed and new kinds go at
    /// the end.
    /// </summary>
    bcNone = 0   , // Not in any block
    bcBlock = 1   , 
    bcSingleLineComment = 2  , // Single line comments ( // )
    /// <summary>
    /// These are /// comments, which end at the end of the line like single-line comments.
    /// </summary>
    bcXMLComment = 3  // XML comments
  }

  /// <summary>
  /// Defines the interface to check for a block complete.
  ///
  /// A block is defined as a code segment that is started with
  /// either { or /* or // or /// (comment) (not all languages have this)
  /// that does not end until the matching } or */ or #endif (end of the line for comments)
  /// (note that last is issued for if sections for C#, other languages may define it differently)
  /// has been encountered
  /// </summary>
  [ComVisible(true)]
  public interface IBlockComplete
  {
    /// <summary>
    /// Run the block complete, takes a string and a position (row, col) the string may be empty or a stream (tr.readtoend)
    /// </summary>
    /// <param name="fileName">File to use, may be contained in string instead</param>
    /// <param name="line">Current line in the editor (any Positive number)</param>
    /// <param name="col">Current column in the editor (>= 0)</param>
    void Parse(string fileName, int line, int col);

    /// <summary>
    /// Returns the type of block we are in (if any)
    /// </summary>
    /// <returns></returns>
    BlockCompleteType GetBlockType();

    /// <summary>
    /// Returns the position of the block in the editor
    /// (where it starts at, ends at is not defined)
    /// </summary>
    /// <returns></returns>
    Elrevia.Studio.ToolsAPI.OTACharPos GetBlockPos();

    /// <summary>
    /// Returns true if we can check block complete for the given module 
    /// (languages that does not can return false)
    /// </summary>
    /// <returns></returns>
    bool GetIsValid();
  };
}
