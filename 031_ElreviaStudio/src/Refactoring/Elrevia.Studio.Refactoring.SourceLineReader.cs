using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Refactoring
{
  /// <summary>
  /// Allows multiple lookups for line text given an offset.
  /// Re-uses (i.e. keeps open) the file position between lookups instead of opening and closing the file each time.
  /// </summary>
  public class SourceLineReader : IDisposable {
    #region fields
    IOTAFileReader reader = null;
    string lastLineText;
    string lastFilename;
    int fileOffset = 0;
    /// <summary>
    /// Set to -1 so the first request never matches the cached line.
    /// </summary>
    int lastLineStart = -1;
    IOffsetRetriever retriever;
    #endregion

    #region constructor
    public SourceLineReader(IOffsetRetriever retriever)
    :base()
    {
      this.retriever = retriever;
    }
    #endregion

    #region IDisposable
    void IDisposable.Dispose()
    {
      if (reader != null)
      {
        reader.Close();
        reader = null;
      }
    }
    #endregion

    #region private get reader
    /// <summary>
    /// Afterwards fileOffset equals offset, so the reader's position is tracked as an absolute file
    /// offset.
    /// </summary>
    private void GetReader(string filename, int offset) {
      // Close old IOTAFileReader if reopening.
      if (reader!=null) {
        reader.Close();
        reader = null;
      }

      reader = ElreviaIDE.VirtualFileService.GetReader(filename, offset);
      fileOffset = offset;
      lastFilename = filename;
      lastLineStart = 0;

      if (reader == null)
        throw new RefactoringException(string.Format(GlobalResources.GetString("strFailedReader"), filename));
    }
    #endregion

    #region public read line

    /// <summary>
    /// Reads a line of text and returns the filename and file offset of the line.
    /// </summary>
    public void ReadLine(int fileIndex, int offset, 
                                out string lineText, out string filename, out int line, out int col)
    {
      int lineStart;
      ReadLine(fileIndex, offset, out lineText, out filename, out line, out col, out lineStart);
    }

    /// <summary>
    /// Reads a line of text and returns the filename, file offset of the line, and the offset of the beginning of the line.
    /// </summary>
    public void ReadLine(int fileIndex, int offset, 
                                out string lineText, out string filename, out int line, out int col, out int lineStart)
    {
      lineText = null;
      int lineLen;
      // allow the retriever to give us the column since it will be in the right .units file context (may resolve to another file if in a macro substitution)
      OffsetInfo info = retriever.LineOffsetInfo(fileIndex, offset, out lineStart, out lineLen);
      line = info.line;
      col = info.col;
      filename = info.fileName;

      // If we only asked for the same line as last time, return same result as last time.
      if (lastLineStart == lineStart && filename == lastFilename) {
        lineText = lastLineText;
        return;
      }

      // Get reader if we don't have one yet, the file is different or is before the start of the file position we have reached.
      if (reader == null || filename != lastFilename || lineStart < fileOffset)
        GetReader(filename, lineStart);

      // Read until we get to the line.
      int leftover = lineStart - fileOffset;
      while (leftover > 0) {
        int len;
        // Skips ahead in chunks of at most 32768 bytes.
        if (leftover > 32768) {
          len = reader.Read(32768, 0).Length;
          fileOffset += len;
          leftover -=len;
        }
        else {
          len = reader.Read(leftover, 0).Length;
          fileOffset += len;
          leftover -=len;
        }
        // Break out if no data could be read. Better than looping forever.
        if (len == 0)
          break;
      }

      // An unknown line length becomes 80 bytes from the line start. The line is then read up to
      // lineLen, so lineLen is taken as an absolute end offset, not a byte count.
      if (lineLen == 0)
        lineLen = lineStart + 80;
      byte[] lineBytes = reader.Read(lineLen - fileOffset, 0);
      fileOffset += lineBytes.Length;
      lineText = System.Text.Encoding.UTF8.GetString(lineBytes, 0, lineBytes.Length);
      lastLineText = lineText;
      lastLineStart = lineStart;
    }
    #endregion
  }
}
