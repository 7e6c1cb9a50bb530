using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// 
  /// Every language (except VC languages) need to implement this interface, it will allow for
  /// the cache to re-parse the contents of a file, this is done with two functions
  /// 
  ///  1) IFileParse.Modifed - this is called when a file has changed, allowing for the language do
  ///                          and loose information that is kept. Whne this call returns the file
  ///                          will be flagged as updated
  ///  
  ///  2) IFileParse.Parse - Parse will be called once for each file (at least during the minute-timer)
  ///                        usually, but if the file has never been parsed call as soon as the
  ///                        module is known; once parse is called the file will be removed from the
  ///                        Modified/Updated list.
  /// </summary>
  [ComVisible(true)]
  public interface IFileParse 
  {
    /// <summary>
    /// IFileParse.Modifed - this is called when a file has changed, allowing for the language do
    ///                          and loose information that is kept. Whne this call returns the file
    ///                          will be flagged as updated
    /// </summary>
    void Modified();

    /// <summary>
    /// Parse will be called once for each file (at least during the minute-timer)
    /// usually, but if the file has never been parsed call as soon as the
    /// module is known; once parse is called the file will be removed from the
    /// Modified/Updated list.
    /// </summary>
    void Parse();
  };
}
