/*
 * Singleton dialog factory that init installs into RefactoringDialogFactoryAccess; each dialog is
 * created by the PluginRegistrator for the given parameters. getAssembliesFileNames lists the .dll
 * files beside this assembly.
 */
using System;
using com.elrevia.refactoring.service.ui;
using com.elrevia.refactoring.service;
using Elrevia.Together.Refactoring.Platform;
using System.Reflection;
using System.IO;

namespace Elrevia.Together.Refactoring.Manager
{
  class RefactoringDialogFactoryImpl : RefactoringDialogFactory
  {
    
    /// <summary>
    /// Private, so instance() is the only way to create one.
    /// </summary>
    private RefactoringDialogFactoryImpl()
    {

    }

    private static RefactoringDialogFactoryImpl _instance = null;

    static internal RefactoringDialogFactoryImpl instance()
    {
      if (_instance == null) {
        _instance = new RefactoringDialogFactoryImpl();
      }
      return _instance;
    }
 
    /// <summary>
    /// Must run before shared code asks RefactoringDialogFactoryAccess for dialogs.
    /// </summary>
    static internal void init(){
      RefactoringDialogFactoryAccess.setFactory(instance());
    }

    public RefactoringDialog createRefactoringDialog(com.elrevia.refactoring.service.RefactoringParameters parameters)
    {
      RefactoringDialog toReturn = PluginRegistrator.getInstance().createRefactoringDialog(parameters);      
      return toReturn;
    }


    protected String[] getAssembliesFileNames()
    {
      String IDEPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      // Searches only the top directory, not subfolders.
      String[] toReturn = Directory.GetFiles(IDEPath, "*.dll");
      return toReturn;
    }
  }
}
