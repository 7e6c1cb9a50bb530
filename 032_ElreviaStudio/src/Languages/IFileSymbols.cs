using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// 
  /// This interface is all one gets from a file (actually this interface does not
  /// represent a symbolic name space - only when a file is loaded)
  /// 
  /// Dependning on if the file is a CODE file and the language is .NET and if the file is updated
  /// GetCodeDomFile may not return anything - else it will
  /// 
  /// </summary>
  [ComVisible(true)]
  public interface IFileSymbols
  {
    /// <summary>
    /// Obtains the CodeDomFile for a file (if any)
    /// </summary>
    /// <returns></returns>
    IOTACodeDomFile GetCodeDomFile();

    /// <summary>
    /// Get the Insite object that represents a symbolic interface into the language
    /// </summary>
    /// <returns></returns>
    IInsite GetInsite();
    
    /// <summary>
    /// Get the Regions object that represents regions in the language
    /// </summary>
    /// <returns></returns>
    IRegions GetRegions();

    /// <summary>
    /// Get the Module Info object
    /// </summary>
    /// <returns></returns>
    IModuleInfo GetModuleInfo();
    
    /// <summary>
    /// Get the errrors object
    /// </summary>
    /// <returns></returns>
    IErrors GetErrors();

    /// <summary>
    /// Gets the comment object
    /// </summary>
    /// <returns></returns>
    IComments GetComments();

    /// <summary>
    /// Get structure context for the file, may return null if the file does not support it
    /// </summary>
    /// <returns></returns>
    IOTAStructureContext GetStructureContext();
  };
}
