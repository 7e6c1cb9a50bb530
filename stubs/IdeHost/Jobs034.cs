// Stands in for the native IDE core: the jobs of the refactoring plug-ins (034). The modeling
// feature's plug-in start loads the refactoring module (029), whose preload constructs 034's
// Registrator: the plug-ins register themselves with the platform's registrator (074).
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
            // The modeling feature starts once (a started one has registered them already).
            if (PluginRegistrator.getInstance().getRegisteredPlugins().Length == 0)
                JobsModeling.StartCore();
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
            com.elrevia.tg.sci.SciObject selected = Select(args, 2);
            if (selected == null)
                return 1;
            RefactoringInvocationContext context = new RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected });
            IAction action = new com.elrevia.refactoring.plugins.rename.Rename().getAction(context);
            Console.WriteLine("action: {0}{1}", action.getText(), action.isEnabled() ? "" : " (disabled)");
            try
            {
                // As the menu runs it: an action the refactoring disabled reports why.
                action.actionPerformed();
            }
            catch (com.elrevia.refactoring.service.RefactoringException e)
            {
                Console.WriteLine("refused: {0}", e.Message);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Starts the modeling feature, opens the paths (from args[firstPath]) as sci-list does
        /// and finds the class or member args[0] as the selection's gate hands it to the refactorings: null (and why)
        /// when there is none or it is no element of their code model (050).
        /// </summary>
        static com.elrevia.tg.sci.SciElement Select(string[] args, int firstPath)
        {
            Register();
            // 041's start made the code model anew (its SciGate), without the languages that the
            // code model's package entry registered: the entry runs again, as it does at the start.
            Elrevia.SCI.Initializer.IDERegister();
            Jobs077.Open(args, firstPath);
            Elrevia.SCI.SciElement element = null;
            foreach (Elrevia.SCI.SciProject p in Elrevia.SCI.SciModelAccess.Model.Projects())
                element = element ?? (Elrevia.SCI.SciElement)p.FindClass(args[0]) ?? p.FindMember(args[0]);
            if (element == null)
            {
                Console.WriteLine("{0}: no such class or member", args[0]);
                return null;
            }
            com.elrevia.tg.sci.SciElement selected = element as com.elrevia.tg.sci.SciElement;
            if (selected == null)
                Console.WriteLine("{0} can't be refactored: {1} is no element of the refactorings' code model (com.elrevia.tg.sci)", args[0], element.GetType().FullName);
            return selected;
        }

        public static int Plugins(string[] args)
        {
            foreach (IRefactoring refactoring in Register())
            {
                string action = "$refactoring.tools." + refactoring.getId();
                Console.WriteLine("{0}: {1}, action {2}: {3}", refactoring.getId(), refactoring.GetType().FullName, action,
                    Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ActionRegistry.IsExists(action) ? "registered" : "none");
            }
            foreach (string action in new[] { "$refactoring.dynamic", "$search_for_usages.id" })
                Console.WriteLine("action {0}: {1}", action, Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ActionRegistry.IsExists(action) ? "registered" : "none");
            return 0;
        }
    }
}
