// Stands in for the native IDE core: the refactoring module's panes (029). The core docks the
// modeling feature's message panes (041's message pane manager hands each pane's container to the
// Together host, ITogetherHost2, which the core implements); here the host keeps the docked
// windows, and the jobs write the panes' trees out as text.
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Studio.Together.Interop;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;

namespace IdeHost
{
    public static class Jobs029
    {
        /// <summary>
        /// qualified-name path ...: find usages of a class or member as the find-usages action
        /// runs it: the parameters for the element and its file (the dialog's default options, Find
        /// pressed), the search of the engine the refactorings installed (034's SfuEngineImpl), and
        /// the results shown in the find-usages pane (029's SfuPane), whose tree is printed.
        /// </summary>
        public static int Usages(string[] args)
        {
            com.elrevia.tg.sci.SciElement selected = Jobs034.Select(args, 1);
            if (selected == null)
                return 1;
            Dock();
            com.elrevia.refactoring.service.sfu.SfuParameters parameters = new com.elrevia.refactoring.service.sfu.SfuParameters();
            parameters.addElement(selected, selected.getContainingFile());
            com.elrevia.refactoring.service.sfu.SfuResultSet results = com.elrevia.refactoring.service.sfu.SfuEngine.getInstance().search(parameters,
                com.elrevia.refactoring.service.ui.UiFactoryAccess.getFactory().createProgressIndicator(
                    com.elrevia.refactoring.service.I18n.getInstance().loadString("sfu.progress.message")));
            // The action's display of the results: its pane, added to the message panes.
            typeof(Elrevia.Together.Refactoring.Manager.Sfu.SfuAction).GetMethod("display", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new Elrevia.Together.Refactoring.Manager.Sfu.SfuAction(), new object[] { results });
            return Print(new Guid(0x7650209C, 0xA6FC, 0x4C29, 0x87, 0x25, 0xe0, 0x8C, 0x11, 0x01, 0xb5, 0x89)) ? 0 : 1;
        }

        /// <summary>
        /// qualified-name new-name path ...: a rename's preview, as the refactoring's run shows it:
        /// the menu's action runs the rename (034's AbstractRefactoring.run: the worker's search,
        /// its dialog from the dialog factory), the job in the dialog types the new name, checks
        /// Preview and presses OK; the worker prepares and the preview pane (029's PreviewPaneImpl)
        /// is added to the message panes, which hand a refactoring's pane to the IDE's refactoring
        /// view (041). The job prints the view; the files stay as they were until the view's
        /// Refactor, which the job then presses (the pane's refactoring clicks its refactor button).
        /// </summary>
        public static int Preview(string[] args)
        {
            com.elrevia.tg.sci.SciElement selected = Jobs034.Select(args, 2);
            if (selected == null)
                return 1;
            Dock();
            com.elrevia.refactoring.api.IAction action = new com.elrevia.refactoring.plugins.rename.Rename().getAction(
                new com.elrevia.refactoring.api.RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected }));
            Console.WriteLine("action: {0}{1}", action.getText(), action.isEnabled() ? "" : " (disabled)");
            string file = selected.getContainingFile().getQualifiedName();
            string before = System.IO.File.ReadAllText(file);
            RefactoringView view = (RefactoringView)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.Refactoring.IRefactoringUserInterface));
            string shown = view.ToString();
            EventHandler idle = null;
            idle = delegate
            {
                // The user in the rename dialog: the new name, Preview checked, OK (a name the
                // worker refuses keeps OK disabled or shows its problems, which the user reads).
                foreach (Form form in Application.OpenForms)
                {
                    Control[] name = form.Controls.Find("txtName", true), preview = form.Controls.Find("cbPreview", true);
                    if (name.Length == 0 || preview.Length == 0 || !form.Visible)
                        continue;
                    Application.Idle -= idle;
                    name[0].Text = args[1];
                    ((CheckBox)preview[0]).Checked = true;
                    form.AcceptButton.PerformClick();
                    return;
                }
            };
            Application.Idle += idle;
            try
            {
                action.actionPerformed();
            }
            catch (com.elrevia.refactoring.service.RefactoringException e)
            {
                Console.WriteLine("refused: {0}", e.Message);
                return 1;
            }
            finally
            {
                Application.Idle -= idle;
            }
            string preview = view.ToString();
            if (preview.Length == shown.Length)
            {
                Console.WriteLine("no preview");
                return 1;
            }
            Console.Write(preview.Substring(shown.Length));
            Console.WriteLine("{0}: {1}", System.IO.Path.GetFileName(file), System.IO.File.ReadAllText(file) == before ? "unchanged" : "changed");
            // The user presses Refactor in the IDE's view: the pane's refactoring (041's) labels the
            // files in the file history and clicks the preview's refactor button.
            ((Elrevia.Studio.Refactoring.IRefactoring)view.Refactorings[view.Refactorings.Count - 1]).DoRefactoring();
            Console.WriteLine("refactor: {0}: {1}", System.IO.Path.GetFileName(file), System.IO.File.ReadAllText(file) == before ? "unchanged" : "changed");
            return 0;
        }

        static TogetherHost host;

        /// <summary>
        /// The core's side of the modeling feature's interop, as the core sets it up once: the
        /// interop object (041's TogetherInterop2) handed the core's Together host, which docks the
        /// panes' containers.
        /// </summary>
        internal static TogetherHost Dock()
        {
            if (host == null)
                new TogetherInterop2().SetHost(host = new TogetherHost());
            return host;
        }

        /// <summary>Prints the last pane of the type docked (its title and tree); false when none is.</summary>
        internal static bool Print(Guid type)
        {
            int count = MessagePaneManager.Instance.GetSize(new PaneType(type));
            IMessagePane pane = count > 0 ? MessagePaneManager.Instance.GetPane(new PaneType(type), count - 1) : null;
            if (pane == null)
            {
                Console.WriteLine("no pane");
                return false;
            }
            Console.WriteLine("pane: {0}", pane.Title);
            TreeView tree = pane.Content as TreeView;
            if (tree != null)
                foreach (TreeNode node in tree.Nodes)
                    Print(node, "  ");
            return true;
        }

        static void Print(TreeNode node, string indent)
        {
            Console.WriteLine("{0}{1}", indent, node.Text);
            foreach (TreeNode child in node.Nodes)
                Print(child, indent + "  ");
        }

        /// <summary>A pane type as the message panes key it: by its Guid.</summary>
        class PaneType : IMessagePaneType
        {
            readonly Guid guid;
            public PaneType(Guid guid) { this.guid = guid; }
            public string Name { get { return guid.ToString(); } }
            public Guid Guid { get { return guid; } }
        }

        /// <summary>
        /// The core's Together host: there is no dock site, so a docked window is kept by its id;
        /// the model view is never active.
        /// </summary>
        public class TogetherHost : ITogetherHost2
        {
            public readonly Hashtable Docked = new Hashtable();
            public void OpenDiagram(string fileName, bool show) { }
            public void Activate() { }
            public void ForceShowModelView() { }
            public void DiagramDocumentModified(string fileName) { }
            public void ShowDockable(Elrevia.Studio.Interop.IInteropWindow control, string caption, string id) { Docked[id] = control; }
            public void ActivateDockable(string id) { }
            public void CloseDockable(string id) { Docked.Remove(id); }
            public void ShowURL(string url) { }
            public bool IsModelViewActive() { return false; }
        }
    }
}
