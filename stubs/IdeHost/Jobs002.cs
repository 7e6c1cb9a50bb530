// Stands in for the native IDE core: the job of the C# language service (002) that renames an
// element as the structure view does when a node's caption is edited, and the structure view's
// options that the language reads.
using System;
using System.IO;
using Elrevia.Studio.Languages;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs002
    {
        /// <summary>
        /// file.cs name new-name: opens the folder's C# project as sci-list does and the file in it
        /// as the editor does (its error insight resolves it), and edits the caption of the
        /// structure node of that name; the language renames it and its references through its
        /// compiler.
        /// </summary>
        public static int CsRename(string[] args)
        {
            string file = Path.GetFullPath(args[0]);
            Jobs077.Open(new string[] { Path.GetDirectoryName(file) }, 0);
            IFileSymbols symbols = (IFileSymbols)ElreviaIDE.ModuleServices.OpenModule(file).GetService(typeof(IFileSymbols));
            symbols.GetErrors();
            // The project's files are loaded: the core marks it modified, on which the C# project's
            // refactoring manager reads its file list again (it read it while the first file was
            // being added).
            ElreviaIDE.ModuleServices.MainProjectGroup[0].MarkModified();
            IOTAStructureContext context = symbols.GetStructureContext();
            IOTAStructureNode node = null;
            for (int i = 0; node == null && i < context.RootNodeCount; i++)
                node = Find(context.GetRootStructureNode(i), args[1]);
            IOTAEditableStructureNode editable = node as IOTAEditableStructureNode;
            if (editable == null || !editable.CanEdit)
            {
                Console.WriteLine("{0} can't be renamed{1}", args[1], node == null ? ": not in the file's structure" : "");
                return 1;
            }
            RefactoringView view = (RefactoringView)ElreviaIDE.GetService(typeof(Elrevia.Studio.Refactoring.IRefactoringUserInterface));
            int errors = view.Errors;
            editable.SetValue(args[2]);
            Console.Write(view);
            return view.Errors == errors ? 0 : 1;
        }

        static IOTAStructureNode Find(IOTAStructureNode node, string name)
        {
            if (node.Caption == name)
                return node;
            for (int i = 0; i < node.ChildCount; i++)
            {
                IOTAStructureNode found = Find(node.Get_Child(i), name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The structure view's options: every category shown, in source order, by name.</summary>
        public class StructureOptions : IModuleExplorerServices
        {
            public event EventHandler Modified;
            public bool GetVisible(int category) { return true; }
            public TExplorerSortType GetSortType() { return TExplorerSortType.estNone; }
            public bool GetDeclarationSyntax() { return false; }
            public void ExecuteDialog() { }
        }
    }
}
