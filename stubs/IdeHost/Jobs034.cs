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

        /// <summary>
        /// qualified-name new-name path ...: opens the paths as sci-list does and hands the class
        /// or member to the rename refactoring as the selection's gate does: its action, then its
        /// worker with the new name (checks, problems, the change applied). An element of a model
        /// that is no element of the refactorings' code model (050) is refused there.
        /// </summary>
        public static int Rename(string[] args)
        {
            Register();
            Jobs077.Open(args, 2);
            Elrevia.SCI.SciElement element = null;
            foreach (Elrevia.SCI.SciProject p in Elrevia.SCI.SciModelAccess.Model.Projects())
                element = element ?? (Elrevia.SCI.SciElement)p.FindClass(args[0]) ?? p.FindMember(args[0]);
            if (element == null)
            {
                Console.WriteLine("{0}: no such class or member", args[0]);
                return 1;
            }
            com.elrevia.tg.sci.SciObject selected = element as com.elrevia.tg.sci.SciObject;
            if (selected == null)
            {
                Console.WriteLine("{0} can't be refactored: {1} is no element of the refactorings' code model (com.elrevia.tg.sci)", args[0], element.GetType().FullName);
                return 1;
            }
            RefactoringInvocationContext context = new RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected });
            IAction action = new com.elrevia.refactoring.plugins.rename.Rename().getAction(context);
            Console.WriteLine("action: {0}{1}", action.getText(), action.isEnabled() ? "" : " (disabled)");
            return action.isEnabled() ? 0 : 1;
        }

        public static int Plugins(string[] args)
        {
            foreach (IRefactoring refactoring in Register())
                Console.WriteLine(refactoring.getId() + ": " + refactoring.GetType().FullName + (refactoring.canProcessLanguage("csharp") ? " (csharp)" : ""));
            return 0;
        }
    }
}
