// Stands in for the native IDE core: the jobs of the base refactorings (030), run through the
// Pascal language's own refactorings (037) as its editor menu ran them: the cursor on the name,
// the menu's item, its dialog answered as the user would.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs030
    {
        /// <summary>
        /// rename folder old new: renames an identifier in the files of the folder's project,
        /// through 037's rename on its declaration.
        /// </summary>
        public static int Rename(string[] args)
        {
            IOTAModule module;
            IRefactoringItem item = Item(args[0], args[1], RefactoringKinds.RenameRefactoringKind, out module);
            return Run(delegate
            {
                if (item == null)
                    throw new RefactoringException(args[1] + " is declared by no unit of the project");
                Answer(delegate(Form form)
                {
                    Set(form, "textBoxNewName", args[2]);
                    ((CheckBox)form.Controls.Find("checkBoxViewRefs", true)[0]).Checked = false;
                    ((Button)form.Controls.Find("buttonOk", true)[0]).PerformClick();
                });
                item.Invoke();
            });
        }

        /// <summary>
        /// changeparams folder method "old parameters" "new parameters": changes the parameter
        /// list of a method through 037's change of parameters on its declaration: the dialog's
        /// list keeps the parameters the new list names, in its order, and drops the others.
        /// </summary>
        public static int ChangeParams(string[] args)
        {
            IOTAModule module;
            IRefactoringItem item = Item(args[0], args[1], RefactoringKinds.ChangeParamsKind, out module);
            return Run(delegate
            {
                if (item == null || !item.Enabled)
                    throw new RefactoringException(args[1] + " is no method the project declares");
                ArrayList names = new ArrayList();
                foreach (string group in args[3].Split(';'))
                    if (group.Trim() != "")
                        foreach (string name in group.Split(':')[0].Trim().Split(','))
                            names.Add(name.Trim().Split(' ')[name.Trim().Split(' ').Length - 1]);
                Answer(delegate(Form form)
                {
                    ListView list = (ListView)form.Controls.Find("listViewParams", true)[0];
                    ArrayList kept = new ArrayList();
                    foreach (string name in names)
                        foreach (ListViewItem parameter in list.Items)
                            if (string.Equals(parameter.SubItems[1].Text, name, StringComparison.OrdinalIgnoreCase))
                                kept.Add(parameter);
                    if (kept.Count != names.Count)
                        throw new RefactoringException("a new parameter's type is chosen from the compiled units' types, which the native compiler lists (not here)");
                    list.Items.Clear();
                    foreach (ListViewItem parameter in kept)
                        list.Items.Add(parameter);
                    ((Button)form.Controls.Find("buttonOk", true)[0]).PerformClick();
                });
                RefactoringView view = (RefactoringView)ElreviaIDE.GetService(typeof(IRefactoringUserInterface));
                int shown = view.Refactorings.Count;
                item.Invoke();
                // the user's Refactor in the view, once the refactoring's setup has listed its
                // references there and enabled it
                if (view.Refactorings.Count == shown)
                    return;
                IRefactoring refactoring = (IRefactoring)view.Refactorings[view.Refactorings.Count - 1];
                for (DateTime end = DateTime.Now.AddSeconds(30); !refactoring.CanRefactor && DateTime.Now < end; )
                    Application.DoEvents();
                if (refactoring.CanRefactor)
                    refactoring.DoRefactoring();
            });
        }

        /// <summary>
        /// The folder opened as a Pascal project with 037's symbol managers, the cursor on the
        /// first declaration of the name in its units, and the editor's refactoring item of that
        /// kind, updated there.
        /// </summary>
        static IRefactoringItem Item(string folder, string name, string kind, out IOTAModule module)
        {
            IOTAProject project = OpenProject(folder, OTAIDEPersonalities.sDelphiPersonality, false);
            FileModuleServices modules = (FileModuleServices)ElreviaIDE.ModuleServices;
            modules.Announce(project);
            for (int i = 0; i < project.ModuleCount; i++)
            {
                module = modules.OpenModule(project.GetModuleFileName(i));
                Elrevia.Studio.Delphi.DelphiFileSymbolManager manager = (Elrevia.Studio.Delphi.DelphiFileSymbolManager)module.GetService(typeof(Elrevia.Studio.Delphi.DelphiFileSymbolManager));
                Node declaration = manager.CompiledNode == null ? null : Declaration(manager.CompiledNode, name);
                if (declaration == null)
                    continue;
                string text = File.ReadAllText(manager.FileName);
                int lineStart = declaration.startLoc == 0 ? 0 : text.LastIndexOf('\n', declaration.startLoc - 1) + 1;
                int line = text.Substring(0, lineStart).Split('\n').Length;
                ((IOTASourceEditor)module.CurrentEditor).GetEditView(0).CursorPos = new OTAEditPos((short)(declaration.startLoc - lineStart + 1), line);
                IRefactoringItem item = ((IRefactorable)module.GetService(typeof(IRefactorable))).GetRefactoring(kind);
                item.Update();
                return item;
            }
            module = modules.OpenModule(project.GetModuleFileName(0));
            return null;
        }

        /// <summary>The name node of the name's declaration in the tree (its symbol's own).</summary>
        static Node Declaration(Node node, string name)
        {
            Unresolved id = node as Unresolved;
            if (id != null && id.symbol != null && id.symbol.Data == id && string.Equals(id.name, name, StringComparison.OrdinalIgnoreCase))
                return id;
            foreach (Node child in node)
            {
                Node found = child == null ? null : Declaration(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static bool refused;
        static EventHandler answer;

        /// <summary>The user in the refactoring's dialog, once it shows.</summary>
        static void Answer(Action<Form> user)
        {
            answer = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Modal)
                        continue;
                    Application.Idle -= answer;
                    answer = null;
                    try
                    {
                        user(form);
                    }
                    catch (RefactoringException e)
                    {
                        Console.WriteLine("error: {0}", e.Message);
                        refused = true;
                        form.DialogResult = DialogResult.Cancel;
                    }
                    return;
                }
            };
            Application.Idle += answer;
        }

        static void Set(Form form, string control, string text)
        {
            form.Controls.Find(control, true)[0].Text = text;
        }

        /// <summary>
        /// The folder's project as the host application wraps it, with its refactoring manager, in
        /// a project group of its own with the group's refactoring manager.
        /// </summary>
        public static IOTAProject OpenProject(string folder)
        {
            return OpenProject(folder, OTAIDEPersonalities.sDelphiPersonality);
        }

        public static IOTAProject OpenProject(string folder, string personality)
        {
            return OpenProject(folder, personality, personality != OTAIDEPersonalities.sCSharpPersonality);
        }

        /// <summary>
        /// As above; without the folder's stand-in refactoring manager when the language's module
        /// handler gives the project its own (002's CSharpProject, 037's DelphiProjectSymbolManager).
        /// </summary>
        public static IOTAProject OpenProject(string folder, string personality, bool folderManager)
        {
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new HostProject(folder, personality));
            if (folderManager)
                new FolderRefactoringManager(project);
            FileProjectGroup group = new FileProjectGroup(Path.GetFullPath(folder) + ".groupproj");
            group.Add(project);
            new ProjectGroupRefactoringManager(group);
            ((FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            return project;
        }

        /// <summary>
        /// Runs a refactoring and writes out the refactoring view; fails when it reported an
        /// error.
        /// </summary>
        private static int Run(Action refactoring)
        {
            RefactoringView view = (RefactoringView)ElreviaIDE.GetService(typeof(IRefactoringUserInterface));
            int errors = view.Errors;
            refused = false;
            try
            {
                refactoring();
            }
            catch (RefactoringException e)
            {
                Console.WriteLine("error: {0}", e.Message);
                return 1;
            }
            finally
            {
                Application.Idle -= answer;
                answer = null;
            }
            Console.Write(view);
            return view.Errors == errors && !refused ? 0 : 1;
        }
    }

    /// <summary>
    /// The refactoring manager of a project: its files are the project's modules.
    /// </summary>
    public class FolderRefactoringManager : ProjectRefactoringManager
    {
        public FolderRefactoringManager(IOTAProject project) : base(project, false)
        {
        }

        public override IEnumerable GetFileList()
        {
            ArrayList files = new ArrayList();
            for (int i = 0; i < Project.ModuleCount; i++)
                files.Add(Project.GetModuleFileName(i));
            return files;
        }
    }
}
