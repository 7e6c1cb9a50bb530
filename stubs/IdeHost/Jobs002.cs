// Stands in for the native IDE core: the jobs of the C# language service (002) that rename an
// element as the structure view does when a node's caption is edited, ask the editor's code
// insight what stands at a position and run the refactoring menu's import on a name, and the
// structure view's options that the language reads.
using System;
using System.IO;
using System.Windows.Forms;
using Elrevia.Studio.Refactoring;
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

        /// <summary>
        /// file.cs line column: opens the file as cs-rename does and asks its code insight, as the
        /// editor does, for the symbol at the position (1-based): its name, hint and where it is
        /// declared; after a '.', for the symbols offered for completion there.
        /// </summary>
        public static int CsInsite(string[] args)
        {
            string file = Path.GetFullPath(args[0]);
            Jobs077.Open(new string[] { Path.GetDirectoryName(file) }, 0);
            IFileSymbols symbols = (IFileSymbols)ElreviaIDE.ModuleServices.OpenModule(file).GetService(typeof(IFileSymbols));
            IInsite insite = symbols.GetInsite();
            SourceLocation location = new SourceLocation();
            location.fileIndex = insite.GetIndex(file);
            location.line = int.Parse(args[1]);
            location.column = int.Parse(args[2]);
            string line = File.ReadAllLines(file)[location.line - 1];
            if (location.column > 1 && line[location.column - 2] == '.')
            {
                int count, best;
                ISymbolsInfo info = insite.GetSymbolsInfo(insite.ScopeAt(location), insite.GetSourceContext(location), QueryFlags.None, null, out count, out best);
                SymbolInfo[] items;
                info.GetItems(0, count, out items);
                foreach (SymbolInfo item in items)
                    Console.WriteLine("{0} {1} {2}{3}", item.Kind, item.TypeName, item.Name, item.Params);
                return count > 0 ? 0 : 1;
            }
            nint symbol = insite.SymbolAt(location);
            if (symbol == 0)
            {
                Console.WriteLine("no symbol at {0},{1}", location.line, location.column);
                return 1;
            }
            SourceLocation declared = insite.SymbolLocation(symbol);
            Console.WriteLine("name: {0}", insite.SymbolName(symbol));
            Console.WriteLine("hint: {0}", insite.SymbolHint(symbol));
            Console.WriteLine("declared: {0}", declared.fileIndex < 0 ? "(no source)" :
                string.Format("{0}({1},{2})", Path.GetFileName(insite.GetFilename(declared.fileIndex)), declared.line, declared.column));
            return 0;
        }

        /// <summary>
        /// file.cs line column: opens the file as cs-rename does, puts the cursor there and asks the
        /// editor's refactoring menu for its import item, which is enabled only on a name that
        /// resolves to nothing; invoked, its dialog lists the project's types, the name chosen,
        /// and the user takes the first match (OK), on which the file gains its namespace's using.
        /// </summary>
        public static int CsImport(string[] args)
        {
            string file = Path.GetFullPath(args[0]);
            Jobs077.Open(new string[] { Path.GetDirectoryName(file) }, 0);
            IOTAModule module = ElreviaIDE.ModuleServices.OpenModule(file);
            ((IOTASourceEditor)module.CurrentEditor).GetEditView(0).CursorPos = new OTAEditPos(short.Parse(args[2]), int.Parse(args[1]));
            IRefactoringItem item = ((IRefactorable)module.GetService(typeof(IRefactorable))).GetRefactoring(RefactoringKinds.ImportNamespaceKind);
            item.Update();
            Console.WriteLine("{0}: {1}", item.Caption, item.Enabled ? "enabled" : "disabled");
            if (!item.Enabled)
                return 1;
            string before = File.ReadAllText(file);
            Application.Idle += TakeFirstMatch;
            item.Invoke();
            Application.Idle -= TakeFirstMatch;
            Console.Write(File.ReadAllText(file));
            return File.ReadAllText(file) == before ? 1 : 0;
        }

        /// <summary>The user in the import dialog: OK on the type selected, else Cancel.</summary>
        static void TakeFirstMatch(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                ImportForm import = form as ImportForm;
                if (import == null)
                    continue;
                BaseImportStruct chosen = import.get_ImportInfo();
                Console.WriteLine("chosen: {0}", chosen == null ? "none" : chosen.UnitName + "." + chosen.TypeName);
                (chosen == null ? import.CancelButton : import.AcceptButton).PerformClick();
                return;
            }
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
