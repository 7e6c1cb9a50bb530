// Stands in for the native IDE core: the C++ package's find-references command (012), run as the
// editor's context menu does on the symbol under the cursor, and the view that shows the result.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs012
    {
        /// <summary>
        /// folder file line col: opens the folder as a C++ project and the file in an editor, puts
        /// the cursor on line and column and finds the references of the symbol there; the C++
        /// compiler (bcc32.exe in the IDE's bin folder or on the path) does the search.
        /// </summary>
        public static int FindReferences(string[] args)
        {
            FileModuleServices modules = (FileModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
            IInteropModuleService interop = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            modules.ProjectGroup = new FileProjectGroup(Path.GetFullPath(args[0]) + ".groupproj");
            modules.ProjectGroup.Add((IOTAProject)interop.CreateModule(new CppProject(args[0])));
            IOTAModule module = modules.OpenModule(args[1]);
            ((IOTASourceEditor)module.CurrentEditor).GetEditView(0).CursorPos = new OTAEditPos(short.Parse(args[3]), int.Parse(args[2]));

            IRefactoringItem item = ((IRefactorable)module.GetService(typeof(IRefactorable))).GetRefactoring(RefactoringKinds.FindReferencesKind);
            if (!item.Enabled)
            {
                Console.WriteLine("no symbol to find at the cursor");
                return 1;
            }
            FindReferencesView view = (FindReferencesView)ElreviaIDE.GetService(typeof(IFindReferenceUserInterface));
            int errors = view.Errors;
            item.Invoke();
            view.WaitForSearch();
            Console.Write(view);
            return view.Errors == errors ? 0 : 1;
        }
    }

    /// <summary>
    /// The core's find-references view: the refactoring view's tree, filled from the search's
    /// thread through the main thread's message loop.
    /// </summary>
    public class FindReferencesView : RefactoringView, IFindReferenceUserInterface
    {
        private bool started;

        public void AddRootReferenceNode(IRefactoringNode node) { AddRootRefactoringNode(node, null); }

        public new void StatusMessage(string message)
        {
            started |= message.Length > 0;
            base.StatusMessage(message);
        }

        /// <summary>Runs the message loop until the search has set and cleared its status, and a little longer for its last nodes.</summary>
        public void WaitForSearch()
        {
            DateTime end = DateTime.MaxValue;
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
                if (started && Status.Length == 0 && end == DateTime.MaxValue)
                    end = DateTime.Now.AddMilliseconds(300);
            }
        }
    }

    /// <summary>
    /// A folder's C++ project; its compiler options are empty.
    /// </summary>
    public class CppProject : HostProject, IOTAProjectOptions
    {
        public CppProject(string folder) : base(folder, OTAIDEPersonalities.sCBuilderPersonality)
        {
        }

        public new object GetOptionValue(string ValueName)
        {
            return ValueName == "BCC32_CmdLine" ? "" : base.GetOptionValue(ValueName);
        }
    }
}
