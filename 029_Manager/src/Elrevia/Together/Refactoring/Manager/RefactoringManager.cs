/*
 * Lazily created singleton that caches the refactorings registered with the PluginRegistrator; the
 * first getRefactoringList call fetches the array, and later calls return that same array.
 */
using com.elrevia.refactoring.api;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using System.Windows.Forms;
using com.elrevia.refactoring.service;
using Elrevia.Together.Refactoring.Platform;

namespace Elrevia.Together.Refactoring.Manager
{
  class RefactoringManager
  {
    private IRefactoring[] _list;
    private static RefactoringManager _instance = null;

    private RefactoringManager()
    {
    }


    public static RefactoringManager Instance
    {
      get
      {
        if (_instance == null)
        {
          _instance = new RefactoringManager();
        }
        return _instance;

      }
    }

    public IRefactoring[] getRefactoringList()
    {
      // Plugins registered after the first non-null result are not picked up; a null result is
      // requested again on the next call.
      if (_list == null)
      {
        _list = PluginRegistrator.getInstance().getRegisteredPlugins();
       
      }
      return _list;
    }
  }
}
