using System;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.ToolsAPI
{
  public class OTAFile : IOTAFile
  {
    String fileSource;
    DateTime fileDate;

    /// <summary>
    /// Age (Current)
    /// </summary>
    public DateTime Age
    {
      get {return fileDate;}
    }
    /// <summary>
    /// File Source
    /// </summary>
    public String Source
    {
      get {return fileSource;}
    }

    /// <summary>
    /// Create an OTAFile with a given age
    /// </summary>
    /// <param name="source">File Source</param>
    /// <param name="date">File Age</param>
    public OTAFile(String source, DateTime date)
    {
      fileDate = date;
      fileSource = source;
    }

    /// <summary>
    /// Create a New OTAFile
    /// </summary>
    /// <param name="source">File Source</param>
    public OTAFile(String source)
    {
      // This constructor stamps the file with the local clock when it is built, so two files made
      // from the same source can report different ages.
      fileDate = DateTime.Now;
      fileSource = source;
    }
  }
}
