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
        /// or member to the rename refactoring as the selection's gate does. Its action's worker
        /// runs as the refactoring's run does, the user's part (the dialog's new name, OK, no
        /// preview) taken by the job: the search, the new name, the checks (a refused name or a
        /// problem stops it, nothing changed), then the refactoring as one undoable command
        /// (AbstractRefactoring.performRefactoring), which writes the files.
        /// </summary>
        public static int Rename(string[] args)
        {
            com.elrevia.tg.sci.SciObject selected = Select(args, 2);
            if (selected == null)
                return 1;
            RefactoringInvocationContext context = new RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected });
            IAction action = new com.elrevia.refactoring.plugins.rename.Rename().getAction(context);
            Console.WriteLine("action: {0}{1}", action.getText(), action.isEnabled() ? "" : " (disabled)");
            com.elrevia.refactoring.plugins.rename.Rename.RenameAction rename = action as com.elrevia.refactoring.plugins.rename.Rename.RenameAction;
            try
            {
                if (rename == null || !action.isEnabled())
                {
                    // As the menu runs it: an action the refactoring disabled reports why.
                    action.actionPerformed();
                    return 1;
                }
                com.elrevia.refactoring.plugins.rename.RenameWorkerBase worker = rename.worker;
                Console.WriteLine("worker: {0}", worker.GetType().FullName);
                // The dialog's new name, and its check: a name the element refuses (one taken in
                // its scope) stops the rename, nothing changed.
                worker.getRenameParameters().setNewName(args[1]);
                worker.getParameters().setShowPreview(false);
                if (!worker.checkParameters())
                    throw new com.elrevia.refactoring.service.RefactoringException(
                        com.elrevia.refactoring.service.I18n.getInstance().loadString("Rename.cant.set.name", args[1]));
                try
                {
                    worker.init();
                }
                catch (Exception e) when (!(e is com.elrevia.refactoring.service.RefactoringException))
                {
                    // Where the search stops.
                    Console.WriteLine("stops: {0} in {1}.{2}", e.GetType().Name, e.TargetSite.DeclaringType.Name, e.TargetSite.Name);
                    return 1;
                }
                worker.prepare();
                if (Problems(worker.getProblems()))
                    return 1;
                // The usages the search found, then the refactoring (its file and theirs are
                // written) and the element as it is named now.
                com.elrevia.tg.sci.enums.SciReferenceEnumeration references = worker.searcher.getResults().getReferences();
                while (references.hasMoreElements())
                {
                    com.elrevia.tg.sci.SciReference usage = references.nextSciReference();
                    Console.WriteLine("usage: {0} in {1}", usage.getReferenceText(), System.IO.Path.GetFileName(usage.getContainingFile().getName()));
                }
                com.elrevia.refactoring.@base.AbstractRefactoring.performRefactoring(worker);
                Console.WriteLine("renamed: {0}", ((com.elrevia.tg.sci.SciElement)selected).getQualifiedName());
            }
            catch (com.elrevia.refactoring.service.RefactoringException e)
            {
                Console.WriteLine("refused: {0}", e.Message);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Prints the worker's problems, as the dialog's OK shows them in the problem dialog; true
        /// when there is one: the job's user does not go on past it (a warning too, such as a
        /// member's new name that another member of the class has), and nothing is applied.
        /// </summary>
        static bool Problems(com.elrevia.refactoring.service.ProblemList problems)
        {
            for (int i = 0; i < problems.size(); i++)
                Console.WriteLine("problem ({0}): {1}", problems.get(i).getSeverity(), problems.get(i).getText());
            if (problems.isEmpty())
                return false;
            Console.WriteLine("not applied");
            return true;
        }

        /// <summary>
        /// Starts the modeling feature, opens the paths (from args[firstPath]) as sci-list does
        /// and finds the class or member args[0] as the selection's gate hands it to the refactorings: null (and why)
        /// when there is none or it is no element of their code model (050).
        /// </summary>
        internal static com.elrevia.tg.sci.SciElement Select(string[] args, int firstPath)
        {
            Open(args, firstPath);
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

        /// <summary>Starts the modeling feature and opens the paths (from args[firstPath]) as sci-list does.</summary>
        internal static void Open(string[] args, int firstPath)
        {
            Register();
            // The IDE's main window, which its dialogs are owned by (041's progress dialog is
            // parented to it through the UI service's dialog owner): hidden, under Xvfb.
            Elrevia.Studio.Interop.IInteropHostApplication core = IdeCore.Host;
            if (core.ParentWindow == null)
                core.ParentWindow = new MainWindow();
            // 041's start made the code model anew (its SciGate), without the languages that the
            // code model's package entry registered: the entry runs again, as it does at the start.
            Elrevia.SCI.Initializer.IDERegister();
            Jobs077.Open(args, firstPath);
        }

        /// <summary>The IDE's main window, as the core hands it to the host application: a hidden form.</summary>
        class MainWindow : Elrevia.Studio.Interop.IGetMainFormHandle
        {
            readonly System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            public IntPtr Handle { get { return form.Handle; } }
        }

        /// <summary>
        /// qualified-name path ...: the refactoring menu for a class or member, as the submenu asks
        /// each registered refactoring for its action on the selection: its text and whether it is
        /// enabled.
        /// </summary>
        public static int Menu(string[] args)
        {
            com.elrevia.tg.sci.SciObject selected = Select(args, 1);
            if (selected == null)
                return 1;
            RefactoringInvocationContext context = new RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected });
            foreach (IRefactoring refactoring in PluginRegistrator.getInstance().getRegisteredPlugins())
            {
                IAction action = refactoring.getAction(context);
                Console.WriteLine("{0}: {1}{2}", refactoring.getId(), action.getText(), action.isEnabled() ? "" : " (disabled)");
            }
            return 0;
        }

        /// <summary>
        /// qualified-name path ...: the hierarchy view's trees for a class: the inheritance
        /// searcher that the refactoring module installed (034's) for the selection, as the
        /// hierarchy viewer (029) asks it, its descendants tree and its ancestors tree; then the
        /// viewer's pane as the hierarchy action shows it.
        /// </summary>
        public static int Hierarchy(string[] args)
        {
            com.elrevia.tg.sci.SciObject selected = Select(args, 1);
            if (selected == null)
                return 1;
            RefactoringInvocationContext context = new RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected });
            try
            {
                com.elrevia.refactoring.service.inheritance.InheritanceSearcher searcher =
                    com.elrevia.refactoring.service.inheritance.InheritanceSearcherManager.getInstance().getDescendantsSearcher(context);
                com.elrevia.tg.sci.SciClass target = searcher.getTargetClass();
                Console.WriteLine("descendants:");
                PrintTree(searcher.getDescendantsTree(target), "  ");
                Console.WriteLine("ancestors:");
                PrintTree(searcher.getAncestorsTree(target), "  ");
                // The hierarchy action's viewer (029's HierarchyViewer, internal): its pane added to
                // the message panes, the descendants tree it shows.
                Jobs029.Dock();
                object viewer = Activator.CreateInstance(typeof(Elrevia.Together.Refactoring.Manager.Sfu.SfuAction).Assembly.GetType("Elrevia.Together.Refactoring.Manager.Hierarchy.HierarchyViewer"), context);
                viewer.GetType().GetMethod("show").Invoke(viewer, null);
                if (!Jobs029.Print(new Guid("E5A62A4F-E99F-4971-BB9E-2204351D0FD6")))
                    return 1;
            }
            catch (com.elrevia.refactoring.service.RefactoringException e)
            {
                Console.WriteLine("refused: {0}", e.Message);
                return 1;
            }
            return 0;
        }

        static void PrintTree(com.elrevia.refactoring.service.inheritance.InheritanceNode node, string indent)
        {
            if (node == null)
                return;
            Console.WriteLine("{0}{1}", indent, node.getSciClass().getQualifiedName());
            com.elrevia.refactoring.service.inheritance.InheritanceNodeIterator children = node.getChildNodes();
            while (children.hasNext())
                PrintTree(children.nextNode(), indent + "  ");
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
