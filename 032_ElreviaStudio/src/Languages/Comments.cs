using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// The posistion of the comment in the editor and its text
  /// </summary>
  [ComVisible(true)]
  public struct Comment
  {
    /// <summary>
    /// This is the editor offset of the comment. The Add, Delete and Change calls use the same
    /// offsets with inclusive ends, so start 10 and end 14 cover five characters.
    /// </summary>
    public int Offset;
    /// <summary>
    /// The text crosses COM as a BSTR.
    /// </summary>
    [MarshalAs(UnmanagedType.BStr)]
    public string CommentText;
  }

  /// <summary>
  /// Comments interface, allows for finding, adding, deleting and changing comments in the
  /// open editor
  /// </summary>
  [ComVisible(true)]
  public interface IComments
  {
    /// <summary>
    /// Returns all comments for the current editor;
    /// </summary>
    /// <returns></returns>
    Comment[] GetCommentInfo(string filename);
    /// <summary>
    /// Adds a comment to the editor
    /// </summary>
    /// <param name="start">Offset where the comment starts (inclusive)</param>
    /// <param name="end">Offset where the comment ends (inclusive)</param>
    /// <param name="commentText">text of the comment</param>
    void AddComment(int start, int end, string filename, string commentText);

    /// <summary>
    /// Delets a comment from the editor
    /// </summary>
    /// <param name="start">Offset where the comment starts (inclusive)</param>
    /// <param name="end">Offset where the comment ends (inclusive)</param>
    void DeleteComment(int start, int end, string filename);

    /// <summary>
    /// Changes the text of a comment
    /// </summary>
    /// <param name="start">Offset where the comment starts (inclusive)</param>
    /// <param name="end">Offset where the comment ends (inclusive)</param>
    /// <param name="commentText">new text</param>
    void ChangeComment(int start, int end, string filename, string commentText);
  }
}
