using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// This interface is use to get all information from a Language
  /// 
  /// When this interface is created one can call into this to retrive the interfaces prescribed
  /// </summary>
   [ComVisible(true)]
  public interface ILanguage 
  {
    string Name {get;}

    void AssemblyChanged(string name);
  }


  /// <summary>
  /// Navigate direction - up, down, Home, End
  /// </summary>
  [ComVisible(true)]
  public enum MethodNavigateType
  {
    /// <summary>
    /// These values cross COM as integers, so keep the numbers fixed.
    /// </summary>
    ntUp   = 0  ,
    ntDown  = 1  ,
    ntHome  = 2  ,
    ntEnd  = 3
  }

  /// <summary>
  /// Unlike the other interfaces here, this one carries no ComVisible attribute and so follows the
  /// assembly default.
  /// </summary>
  public interface IMethodNavigate 
  {
    bool Navigate(IOTAEditView AView, string FileName, MethodNavigateType NavigateType, bool ClassLock); 
  }
}
