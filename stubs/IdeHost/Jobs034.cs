// Stands in for the native IDE core: the jobs of the refactoring plug-ins (034). The plug-ins
// register themselves when their Registrator is constructed, as the refactoring module's start does.
using System;
using com.elrevia.refactoring.api;
using Elrevia.Together.Refactoring.Platform;

namespace IdeHost
{
    public static class Jobs034
    {
        /// <summary>The refactorings the platform's registrator holds, in their menu order.</summary>
        public static IRefactoring[] Register()
        {
            if (PluginRegistrator.getInstance().getRegisteredPlugins().Length == 0)
                new com.elrevia.refactoring.plugins.Registrator();
            return PluginRegistrator.getInstance().getRegisteredPlugins();
        }

        public static int Plugins(string[] args)
        {
            foreach (IRefactoring refactoring in Register())
                Console.WriteLine(refactoring.getId() + ": " + refactoring.GetType().FullName + (refactoring.canProcessLanguage("csharp") ? " (csharp)" : ""));
            return 0;
        }
    }
}
