/*
 * Singleton dialog factory that Register installs at the engine's factory access point. Every
 * dialog request is forwarded, with its refactoring parameters, to the plugin registrator.
 */
using System;
using System.IO;
using System.Reflection;

using Elrevia.Together.Refactoring.Platform;

using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;

internal class RefactoringDialogFactoryImpl : RefactoringDialogFactory {

    private static RefactoringDialogFactoryImpl instance;

    private RefactoringDialogFactoryImpl() {
    }

    internal static RefactoringDialogFactoryImpl GetInstance() {
        if (instance == null) {
            instance = new RefactoringDialogFactoryImpl();
        }
        return instance;
    }

    internal static void Register() {
        RefactoringDialogFactoryAccess.setFactory(GetInstance());
    }

    public RefactoringDialog createRefactoringDialog(RefactoringParameters parameters) {
        return PluginRegistrator.getInstance().createRefactoringDialog(parameters);
    }

    /// <summary>
    /// Lists every .dll file in the folder that holds the executing assembly.
    /// </summary>
    protected String[] GetPluginAssemblyPaths() {
        String pluginPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        return Directory.GetFiles(pluginPath, "*.dll");
    }
}
