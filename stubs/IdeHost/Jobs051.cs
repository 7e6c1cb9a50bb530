// Stands in for the native IDE core: the refactoring dialogs' job (051, and 029's find-usages
// dialog). The refactorings' dialog factory (029's) makes a dialog for a worker's parameters
// through 074's registrator; the job opens each dialog on a form of its own under Xvfb, as its
// display does, and lists its controls (their layout and texts ship as the dialogs' resx).
using System;
using System.Linq;
using System.Windows.Forms;

namespace IdeHost
{
    public static class Jobs051
    {
        /// <summary>Opens each refactoring dialog, lists its title and controls, and closes it.</summary>
        public static int Dialogs(string[] args)
        {
            foreach (Form dialog in new Form[] {
                new Elrevia.Together.Refactoring.Plugins.UI.ChangeSignatureDialog(),
                new Elrevia.Together.Refactoring.Plugins.UI.SafeDeleteDialog(),
                new Elrevia.Together.Refactoring.Manager.Sfu.SfuDialog() })
            {
                dialog.Show();
                Console.WriteLine("{0} \"{1}\" {2}x{3}: {4}", dialog.GetType().Name, dialog.Text, dialog.ClientSize.Width, dialog.ClientSize.Height, dialog.Visible ? "open" : "closed");
                foreach (Control control in dialog.Controls)
                    Print(control, "  ");
                dialog.Close();
            }
            // The problem dialog, shown as a dialog's OK shows its worker's problems: listed, then
            // cancelled as the user would.
            com.elrevia.refactoring.service.ProblemList problems = new com.elrevia.refactoring.service.ProblemList();
            problems.add(new com.elrevia.refactoring.service.Problem(com.elrevia.refactoring.service.Problem.Severity.FATAL, "The name is taken", "Another member has the name."));
            EventHandler idle = null;
            idle = delegate
            {
                Form shown = Application.OpenForms.OfType<Elrevia.Together.Refactoring.Plugins.UI.Util.ProblemDialog>().FirstOrDefault();
                if (shown == null)
                    return;
                Application.Idle -= idle;
                Console.WriteLine("ProblemDialog \"{0}\": open", shown.Text);
                foreach (Control control in shown.Controls)
                    Print(control, "  ");
                foreach (ListView list in shown.Controls.Find("lvProblems", true))
                    foreach (ListViewItem item in list.Items)
                        Console.WriteLine("    problem \"{0}\" image {1} of {2}", item.Text, item.ImageIndex, list.SmallImageList.Images.Count);
                shown.Close();
            };
            Application.Idle += idle;
            Console.WriteLine("ignored: {0}", Elrevia.Together.Refactoring.Plugins.UI.Util.ProblemDialog.ShowProblems(problems, null));
            // 029's exception dialog (internal) shows an exception with its inner one, then closes.
            Type exceptionDialog = typeof(Elrevia.Together.Refactoring.Manager.Sfu.SfuDialog).Assembly.GetType("Elrevia.Together.Refactoring.Manager.Diagnostic.ExceptionDialog");
            idle = delegate
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == exceptionDialog);
                if (shown == null)
                    return;
                Application.Idle -= idle;
                Console.WriteLine("ExceptionDialog \"{0}\": open", shown.Text);
                foreach (Control control in shown.Controls)
                    Print(control, "  ");
                shown.Close();
            };
            Application.Idle += idle;
            exceptionDialog.GetMethod("Show", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(Exception) }, null)
                .Invoke(null, new object[] { new InvalidOperationException("The refactoring failed", new ArgumentException("No such member")) });
            return 0;
        }

        /// <summary>
        /// method path ...: the change signature dialog for a C# method, as the refactoring's run
        /// makes it: the action's worker for the method's parameters, its dialog from the
        /// refactorings' dialog factory (029, through 074's registrator), shown by its display with
        /// the controls filled from the worker; the job lists them and cancels, as the user would.
        /// </summary>
        public static int ChangeSignatureDialog(string[] args)
        {
            com.elrevia.tg.sci.SciObject selected = Jobs034.Select(args, 1);
            if (selected == null)
                return 1;
            com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters parameters =
                new com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters((com.elrevia.tg.sci.SciOperation)selected);
            com.elrevia.refactoring.plugins.changesign.ChangeSignatureWorker worker = new com.elrevia.refactoring.plugins.changesign.ChangeSignatureWorker(parameters);
            com.elrevia.refactoring.service.ui.RefactoringDialog dialog =
                com.elrevia.refactoring.service.ui.RefactoringDialogFactoryAccess.getFactory().createRefactoringDialog(worker.getParameters());
            if (dialog == null)
            {
                Console.WriteLine("no dialog for {0}", parameters.GetType().FullName);
                return 1;
            }
            Console.WriteLine("{0} for {1}", dialog.GetType().FullName, parameters.GetType().Name);
            dialog.setWorker(worker);
            Form form = (Form)dialog;
            EventHandler shown = null;
            shown = delegate
            {
                form.Shown -= shown;
                Console.WriteLine("{0} \"{1}\"", form.GetType().Name, form.Text);
                foreach (Control control in form.Controls)
                    Print(control, "  ");
                DataGrid grid = (DataGrid)form.Controls.Find("dgParameters", true)[0];
                System.Data.DataTable table = (System.Data.DataTable)grid.DataSource;
                foreach (System.Data.DataRow row in table.Rows)
                    Console.WriteLine("  parameter: {0} {1}", row[0], row[1]);
                form.DialogResult = DialogResult.Cancel;
            };
            form.Shown += shown;
            try
            {
                Console.WriteLine("display: {0}", dialog.display() ? "OK" : "cancelled");
            }
            catch (NullReferenceException e)
            {
                // Mono's DataGrid hands a column style no grid while it is added to a table style.
                Console.WriteLine("stops: {0} in {1}.{2}", e.GetType().Name, e.TargetSite.DeclaringType.Name, e.TargetSite.Name);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// qualified-name new-name path ...: the rename dialog for a class or member, as the rename
        /// refactoring's run makes it: its action's worker, the dialog from the refactorings' dialog
        /// factory (029, through 074's registrator) for the worker's parameters, shown by its
        /// display; the job types the new name as the user would, prints whether OK is enabled
        /// (the worker's check of the name) and cancels.
        /// </summary>
        public static int RenameDialog(string[] args)
        {
            com.elrevia.tg.sci.SciObject selected = Jobs034.Select(args, 2);
            if (selected == null)
                return 1;
            com.elrevia.refactoring.api.IAction action = new com.elrevia.refactoring.plugins.rename.Rename().getAction(
                new com.elrevia.refactoring.api.RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected }));
            com.elrevia.refactoring.plugins.rename.Rename.RenameAction rename = action as com.elrevia.refactoring.plugins.rename.Rename.RenameAction;
            if (rename == null)
            {
                Console.WriteLine("no rename for {0}", args[0]);
                return 1;
            }
            com.elrevia.refactoring.service.RefactoringWorker worker = rename.worker;
            com.elrevia.refactoring.service.ui.RefactoringDialog dialog =
                com.elrevia.refactoring.service.ui.RefactoringDialogFactoryAccess.getFactory().createRefactoringDialog(worker.getParameters());
            if (dialog == null)
            {
                Console.WriteLine("no dialog for {0}", worker.getParameters().GetType().FullName);
                return 1;
            }
            Console.WriteLine("{0} for {1}", dialog.GetType().FullName, worker.getParameters().GetType().Name);
            dialog.setWorker(worker);
            Form form = (Form)dialog;
            EventHandler shown = null;
            shown = delegate
            {
                form.Shown -= shown;
                foreach (Control control in form.Controls)
                    Print(control, "  ");
                form.Controls.Find("txtName", true)[0].Text = args[1];
                Console.WriteLine("typed {0}: OK {1}", args[1], form.AcceptButton is Button && ((Button)form.AcceptButton).Enabled ? "enabled" : "disabled");
                form.DialogResult = DialogResult.Cancel;
            };
            form.Shown += shown;
            Console.WriteLine("display: {0}", dialog.display() ? "OK" : "cancelled");
            return 0;
        }

        /// <summary>
        /// PullUp|PushDown member class path ...: the move members dialog (051's older
        /// MemberMoveDialog, registered for pull up and push down) for a member, as the
        /// refactoring's run makes it: the action's worker, searched (init), its dialog from the
        /// dialog factory, shown by its display; the job lists the controls and the hierarchy,
        /// picks the class in the tree as the user would, prints whether OK is enabled (the
        /// worker's check) and cancels.
        /// </summary>
        public static int MoveMembersDialog(string[] args)
        {
            com.elrevia.tg.sci.SciObject selected = Jobs034.Select(new[] { args[1] }.Concat(args.Skip(3)).ToArray(), 1);
            if (selected == null)
                return 1;
            com.elrevia.refactoring.api.IRefactoring refactoring = null;
            foreach (com.elrevia.refactoring.api.IRefactoring registered in Elrevia.Together.Refactoring.Platform.PluginRegistrator.getInstance().getRegisteredPlugins())
                if (registered.getId() == args[0])
                    refactoring = registered;
            com.elrevia.refactoring.plugins.movemem.MoveMemBase.MoveMemAction action = refactoring == null ? null : refactoring.getAction(
                new com.elrevia.refactoring.api.RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected })) as com.elrevia.refactoring.plugins.movemem.MoveMemBase.MoveMemAction;
            if (action == null)
            {
                Console.WriteLine("no {0} for {1}", args[0], args[1]);
                return 1;
            }
            com.elrevia.refactoring.service.RefactoringWorker worker = ((com.elrevia.refactoring.plugins.movemem.MoveMemBase)refactoring).createWorker(action.members);
            worker.init();
            com.elrevia.refactoring.service.ui.RefactoringDialog dialog =
                com.elrevia.refactoring.service.ui.RefactoringDialogFactoryAccess.getFactory().createRefactoringDialog(worker.getParameters());
            if (dialog == null)
            {
                Console.WriteLine("no dialog for {0}", worker.getParameters().GetType().FullName);
                return 1;
            }
            Console.WriteLine("{0} for {1}", dialog.GetType().FullName, worker.getParameters().GetType().Name);
            dialog.setWorker(worker);
            Form form = (Form)dialog;
            EventHandler shown = null;
            shown = delegate
            {
                form.Shown -= shown;
                foreach (Control control in form.Controls)
                    Print(control, "  ");
                DataGrid grid = (DataGrid)FindControl(form, typeof(DataGrid));
                foreach (System.Data.DataRowView row in (System.Data.DataView)((CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember]).List)
                    Console.WriteLine("  member {0}{1}", row["$signature"], true.Equals(row["$check"]) ? " (checked)" : "");
                TreeView tree = (TreeView)FindControl(form, typeof(TreeView));
                foreach (TreeNode node in tree.Nodes)
                    PrintNode(node, "  ");
                TreeNode target = FindNode(tree.Nodes, args[2]);
                if (target != null)
                    tree.SelectedNode = target;
                Console.WriteLine("picked {0}: OK {1}", target == null ? "none" : target.Text, ((Button)form.AcceptButton).Enabled ? "enabled" : "disabled");
                form.DialogResult = DialogResult.Cancel;
            };
            form.Shown += shown;
            Console.WriteLine("display: {0}", dialog.display() ? "OK" : "cancelled");
            return 0;
        }

        /// <summary>
        /// ExtractInterface|ExtractSuperclass class name path ...: the extract dialog (051) for a
        /// class, as the refactoring's run makes it: the action's worker, searched (init), its
        /// dialog from the dialog factory, shown by its display; the job lists the controls and
        /// the members grid, types the new type's name as the user would, prints whether OK is
        /// enabled (the worker's check) and cancels.
        /// </summary>
        public static int ExtractDialog(string[] args)
        {
            com.elrevia.tg.sci.SciObject selected = Jobs034.Select(new[] { args[1] }.Concat(args.Skip(3)).ToArray(), 1);
            if (selected == null)
                return 1;
            com.elrevia.refactoring.api.IRefactoring refactoring = null;
            foreach (com.elrevia.refactoring.api.IRefactoring registered in Elrevia.Together.Refactoring.Platform.PluginRegistrator.getInstance().getRegisteredPlugins())
                if (registered.getId() == args[0])
                    refactoring = registered;
            com.elrevia.refactoring.plugins.movemem.ExtractBase.ClassesAction action = refactoring == null ? null : refactoring.getAction(
                new com.elrevia.refactoring.api.RefactoringInvocationContext(new com.elrevia.tg.sci.SciObject[] { selected })) as com.elrevia.refactoring.plugins.movemem.ExtractBase.ClassesAction;
            if (action == null)
            {
                Console.WriteLine("no {0} for {1}", args[0], args[1]);
                return 1;
            }
            com.elrevia.refactoring.service.RefactoringWorker worker = ((com.elrevia.refactoring.plugins.movemem.ExtractBase)refactoring).createWorker(action.classes);
            worker.init();
            com.elrevia.refactoring.service.ui.RefactoringDialog dialog =
                com.elrevia.refactoring.service.ui.RefactoringDialogFactoryAccess.getFactory().createRefactoringDialog(worker.getParameters());
            if (dialog == null)
            {
                Console.WriteLine("no dialog for {0}", worker.getParameters().GetType().FullName);
                return 1;
            }
            Console.WriteLine("{0} for {1}", dialog.GetType().FullName, worker.getParameters().GetType().Name);
            dialog.setWorker(worker);
            Form form = (Form)dialog;
            EventHandler shown = null;
            shown = delegate
            {
                form.Shown -= shown;
                foreach (Control control in form.Controls)
                    Print(control, "  ");
                DataGrid grid = (DataGrid)FindControl(form, typeof(DataGrid));
                foreach (System.Data.DataRowView row in (System.Data.DataView)((CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember]).List)
                    Console.WriteLine("  member {0}{1}", row["$signature"], true.Equals(row["$check"]) ? " (checked)" : "");
                form.Controls.Find("txtName", true)[0].Text = args[2];
                Console.WriteLine("typed {0}: OK {1}", args[2], ((Button)form.AcceptButton).Enabled ? "enabled" : "disabled");
                form.DialogResult = DialogResult.Cancel;
            };
            form.Shown += shown;
            Console.WriteLine("display: {0}", dialog.display() ? "OK" : "cancelled");
            return 0;
        }

        /// <summary>
        /// path ...: the namespace chooser (051's NamespaceChooser, internal: nothing built calls
        /// it, so the job makes it by reflection) for the first C# project of the paths, opened
        /// under Xvfb; the job lists its tree, picks the last namespace as the user would and
        /// prints what the chooser returns.
        /// </summary>
        public static int NamespaceChooser(string[] args)
        {
            Jobs034.Open(args, 0);
            com.elrevia.tg.sci.SciProject project = null;
            foreach (Elrevia.SCI.SciProject candidate in Elrevia.SCI.SciModelAccess.Model.Projects())
                if (project == null && candidate.Language == "csharp")
                    project = candidate as com.elrevia.tg.sci.SciProject;
            if (project == null)
            {
                Console.WriteLine("no C# project");
                return 1;
            }
            Type type = typeof(Elrevia.Together.Refactoring.Plugins.UI.Registrator).Assembly.GetType("Elrevia.Together.Refactoring.Plugins.UI.Util.NamespaceChooser");
            Form chooser = (Form)Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { project }, null);
            EventHandler shown = null;
            shown = delegate
            {
                chooser.Shown -= shown;
                TreeView tree = (TreeView)FindControl(chooser, typeof(TreeView));
                TreeNode last = null;
                foreach (TreeNode node in tree.Nodes)
                    last = PrintTree(node, "  ") ?? last;
                tree.SelectedNode = last;
                chooser.AcceptButton.PerformClick();
            };
            chooser.Shown += shown;
            object chosen = type.GetMethod("Choose").Invoke(chooser, new object[] { null });
            Console.WriteLine("chosen: {0}", chosen == null ? "none" : ((com.elrevia.tg.sci.SciNamespace)chosen).getQualifiedName());
            return chosen == null ? 1 : 0;
        }

        /// <summary>Prints the tree's nodes; the last one printed.</summary>
        static TreeNode PrintTree(TreeNode node, string indent)
        {
            Console.WriteLine("{0}{1}", indent, node.Text);
            TreeNode last = node;
            foreach (TreeNode child in node.Nodes)
                last = PrintTree(child, indent + "  ");
            return last;
        }

        static Control FindControl(Control parent, Type type)
        {
            foreach (Control control in parent.Controls)
            {
                Control found = type.IsInstanceOfType(control) ? control : FindControl(control, type);
                if (found != null)
                    return found;
            }
            return null;
        }

        static TreeNode FindNode(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text == text ? node : FindNode(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void PrintNode(TreeNode node, string indent)
        {
            Console.WriteLine("{0}class {1}", indent, node.Text);
            foreach (TreeNode child in node.Nodes)
                PrintNode(child, indent + "  ");
        }

        static void Print(Control control, string indent)
        {
            Console.WriteLine("{0}{1} {2} \"{3}\"", indent, control.GetType().Name, control.Name, control.Text);
            foreach (Control child in control.Controls)
                Print(child, indent + "  ");
        }
    }
}
