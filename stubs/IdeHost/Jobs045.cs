// Stands in for the native IDE core: the job of the action registry (045). A language plug-in
// keeps packages in a project under the model (its model extension) and makes the registered standard
// actions apply to them (an action info of its action extension); the job runs an action on a
// package through the registry and the context creator, as the model view's menu does.
using System;
using System.Collections;
using System.Linq;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs045
    {
        class Meta : NodeMetaData { public Meta(string metaclass) : base(metaclass) { } }

        /// <summary>The plug-in's packages in a project under the model: created, listed and deleted.</summary>
        public class PackageStore : ModelExtensionProvider, IPerformer
        {
            public ArrayList Packages = new ArrayList();
            public string Name = "package";
            readonly ArrayList projects = new ArrayList { new UniqueNameDescriptorAdapter("Project", "IdeHost") };

            public PackageStore(string group) : base(group)
            {
                addMetaData(new Meta("Model"));
                addMetaData(new Meta("Project"));
                addMetaData(new Meta("Package"));
                addPerformer("Create", "Package", "Project", null, null, null, this);
                addPerformer("ChildEntities", "Model", null, this);
                addPerformer("ChildEntities", "Project", null, this);
                addPerformer("Delete", "Package", "Project", null, this);
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                    case PerformerAction.BEFORE_DELETE_ENTITY:
                        return true;
                    case PerformerAction.FIND_UIN_ENTRY:
                        Packages.Add(new UniqueNameDescriptorAdapter("Package", Name));
                        return Packages[Packages.Count - 1];
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        return new UniqueNameDescriptorEnumerator(data[0] is Model ? projects : Packages);
                    case PerformerAction.AFTER_DELETE_ENTITY:
                        string name = ((Entity)data[0]).getUniqueName().getName();
                        for (int i = 0; i < Packages.Count; i++)
                            if (((UniqueNameDescriptor)Packages[i]).getName() == name) { Packages.RemoveAt(i); break; }
                        return true;
                }
                return null;
            }
        }

        /// <summary>The plug-in's action infos: the named actions apply to its packages.</summary>
        public class PackageActions : ActionExtensionProvider
        {
            public PackageActions(string group, params string[] actions) : base(group)
            {
                foreach (string action in actions)
                    AddActionInfo(new ActionInfo(action, "Package"));
            }
        }

        /// <summary>Runs the registered action on the element through the registry, in the
        /// area's context; null when it is not registered, else whether it applied.</summary>
        public static string RunAction(string actionId, ActionUseArea area, Element subject)
        {
            IAction action = ActionsAccess.ActionRegistry.GetAction(actionId);
            if (action == null) return null;
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(area, subject);
            if (!action.IsApplicable(context)) return "not applicable";
            if (!action.CanApply(context)) return "can't apply";
            action.Apply(context);
            action.PostApply(context);
            return "applied";
        }

        /// <summary>action name ...: packages of these names added to the model's project, the action run
        /// on the first through the action registry (from the main menu's context); prints the
        /// model's packages before and after.</summary>
        public static int Action(string[] args)
        {
            if (args.Length < 2) { Console.WriteLine("usage: together-action action name ..."); return 1; }
            var store = new PackageStore("Module.IdeHost");
            JobsModeling.StartCore(store, new PackageActions("Module.IdeHost.Actions", args[0]));
            Entity project = Jobs078.Project();
            Entity first = null;
            for (int i = 1; i < args.Length; i++)
            {
                store.Name = args[i];
                Entity package = project.createChildEntity("Package", null);
                if (first == null) first = package;
            }
            PrintPackages("before", project);
            string result = RunAction(args[0], ActionUseArea.InMainMenu, first);
            Console.WriteLine("{0} on {1}: {2}", args[0], args[1], result ?? "not registered");
            PrintPackages("after", project);
            return 0;
        }

        /// <summary>The toolbar of the area's registered actions, built by the core's toolbar
        /// builder and shown as a tool strip in a window under Xvfb (as the model view shows its
        /// own); returns each item's action id and tooltip, and whether it is enabled.</summary>
        public static string[] ShowToolbar(ActionUseArea area)
        {
            IActionToolbar toolbar = ActionsAccess.ToolbarBuilder.BuildToolbar(ActionsAccess.ContextCreator.CreateContext(area));
            var items = new System.Collections.Generic.List<string>();
            using (System.Windows.Forms.Form window = new System.Windows.Forms.Form())
            {
                System.Windows.Forms.ToolStrip strip = new System.Windows.Forms.ToolStrip();
                for (int i = 0; i < toolbar.Count; i++)
                {
                    System.Windows.Forms.ToolStripButton button = new System.Windows.Forms.ToolStripButton(toolbar[i].ButtonText);
                    button.ToolTipText = toolbar[i].Tooltip;
                    button.Tag = toolbar[i].Action.Id;
                    strip.Items.Add(button);
                }
                strip.ItemClicked += toolbar.ToolStripItemClickedEventHandler;
                toolbar.OnRefreshActionsState += delegate (IActionToolbar sender, IAction action, bool enabled)
                {
                    foreach (System.Windows.Forms.ToolStripItem item in strip.Items)
                        if (action.Id.Equals(item.Tag)) item.Enabled = enabled;
                };
                toolbar.RefreshActionsState();
                window.Controls.Add(strip);
                window.Show();
                System.Windows.Forms.Application.DoEvents();
                foreach (System.Windows.Forms.ToolStripItem item in strip.Items)
                    items.Add(string.Format("{0} \"{1}\"{2}", item.Tag, item.ToolTipText, item.Enabled ? "" : " (disabled)"));
            }
            return items.ToArray();
        }

        /// <summary>[area]: the toolbar of the area's registered actions (default the model
        /// view's toolbar) shown under Xvfb and its items listed.</summary>
        public static int Toolbar(string[] args)
        {
            JobsModeling.StartCore();
            ActionUseArea area = args.Length > 0 ? (ActionUseArea)Enum.Parse(typeof(ActionUseArea), args[0]) : ActionUseArea.InModelViewToolBar;
            Console.WriteLine("toolbar of " + area + ": " + ActionsAccess.ToolbarBuilder.GetType().FullName);
            foreach (string item in ShowToolbar(area))
                Console.WriteLine("item: " + item);
            return 0;
        }

        /// <summary>The menu of the context's registered actions, built by the core's menu
        /// builder and shown as a menu strip in a window under Xvfb; returns each item (caption,
        /// action id, disabled), indented by submenu.</summary>
        public static string[] ShowMenu(IActionContext context)
        {
            IActionMenu menu = ActionsAccess.MenuBuilder.BuildMenu(context);
            var items = new System.Collections.Generic.List<string>();
            using (System.Windows.Forms.Form window = new System.Windows.Forms.Form())
            {
                System.Windows.Forms.MenuStrip strip = new System.Windows.Forms.MenuStrip();
                System.Windows.Forms.ToolStripMenuItem top = new System.Windows.Forms.ToolStripMenuItem("Actions");
                AddItems(menu, top.DropDownItems);
                strip.Items.Add(top);
                window.Controls.Add(strip);
                window.Show();
                System.Windows.Forms.Application.DoEvents();
                ListItems(top.DropDownItems, "", items);
            }
            return items.ToArray();
        }

        static void AddItems(IActionMenu menu, System.Windows.Forms.ToolStripItemCollection items)
        {
            for (int i = 0; i < menu.Count; i++)
            {
                IActionMenuItem item = menu[i];
                if (item.IsSeparator) { items.Add(new System.Windows.Forms.ToolStripSeparator()); continue; }
                System.Windows.Forms.ToolStripMenuItem menuItem = new System.Windows.Forms.ToolStripMenuItem(item.Caption, item.Icon, item.EventHandler);
                menuItem.Enabled = item.Enabled;
                menuItem.Tag = item.Action == null ? null : item.Action.Id;
                if (item.IsSubmenu) AddItems(item.Submenu, menuItem.DropDownItems);
                items.Add(menuItem);
            }
        }

        static void ListItems(System.Windows.Forms.ToolStripItemCollection level, string indent, System.Collections.Generic.List<string> items)
        {
            foreach (System.Windows.Forms.ToolStripItem item in level)
            {
                if (item is System.Windows.Forms.ToolStripSeparator) { items.Add(indent + "-"); continue; }
                items.Add(string.Format("{0}{1} {2}{3}", indent, item.Tag, item.Text, item.Enabled ? "" : " (disabled)"));
                ListItems(((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems, indent + "  ", items);
            }
        }

        /// <summary>name [action ...]: a package added to the model's project, the actions made to apply to
        /// packages (default the standard edit actions); the main menu of the package's actions
        /// shown under Xvfb and its items listed.</summary>
        public static int Menu(string[] args)
        {
            string[] actions = args.Length > 1 ? args.Skip(1).ToArray() : new string[] { "$cut", "$copy", "$paste", "$delete", "$rename_element" };
            var store = new PackageStore("Module.IdeHost");
            store.Name = args.Length > 0 ? args[0] : "package";
            JobsModeling.StartCore(store, new PackageActions("Module.IdeHost.Actions", actions));
            Entity package = Jobs078.Project().createChildEntity("Package", null);
            Console.WriteLine("menu of " + store.Name + ": " + ActionsAccess.MenuBuilder.GetType().FullName);
            foreach (string item in ShowMenu(ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu, package)))
                Console.WriteLine("item: " + item);
            return 0;
        }

        static void PrintPackages(string when, Entity project)
        {
            ArrayList names = new ArrayList();
            for (EntityEnumeration children = project.childEntities(); children.hasMoreElements(); )
                names.Add(children.next().getUniqueName().getName());
            Console.WriteLine("{0}: {1}", when, string.Join(" ", (string[])names.ToArray(typeof(string))));
        }

        /// <summary>A language plug-in's action infos that make the class diagram's create class
        /// (026's, on 044's create node action) and the add new item apply to projects.</summary>
        public class NewItemActions : ActionExtensionProvider
        {
            public NewItemActions() : base("Module.IdeHost.NewItem")
            {
                AddActionInfo(new ActionInfo("$create_class", "Project"));
                AddActionInfo(new ActionInfo(StandardAction.ADDNEWITEM, "Project"));
            }
        }

        /// <summary>The add new item dialog, when it shows, answered as the user does: the item
        /// of the action chosen, the name typed and OK pressed; returns the items it listed.</summary>
        public static System.Collections.Generic.List<string> AnswerNewItemDialog(string actionId, string name)
        {
            var listed = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.Name != "AddNewItemDlg" || !form.Visible) continue;
                    timer.Stop();
                    var list = (System.Windows.Forms.ListView)form.Controls["lvItems"];
                    foreach (System.Windows.Forms.ListViewItem item in list.Items)
                    {
                        listed.Add(((IAction)item.Tag).Id + " \"" + item.Text + "\"");
                        item.Selected = ((IAction)item.Tag).Id == actionId;
                    }
                    form.Controls["txtName"].Text = name;
                    ((System.Windows.Forms.Button)form.Controls["btnOK"]).PerformClick();
                    if (form.Visible) form.Close();
                    return;
                }
            };
            timer.Start();
            return listed;
        }

        /// <summary>folder [name]: the folder opened as a C# project with model support; the
        /// project selected (as in the model view) and the registered add new item (045) run on
        /// it through the action registry; its dialog lists the create actions that apply, the
        /// class's is chosen with the name, and 070's performers write the class to a new file.</summary>
        public static int AddItem(string[] args)
        {
            if (args.Length < 1) { Console.WriteLine("usage: together-add-item folder [name]"); return 1; }
            string name = args.Length > 1 ? args[1] : "Triangle";
            JobsModeling.StartCore(new Jobs070.CSharpExtension(), new NewItemActions());
            Jobs077.Open(new[] { args[0] }, 0);
            Entity project = null;
            for (EntityEnumeration children = ModelAccess.getInstance().childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == "Project") project = child;
            }
            if (project == null) { Console.WriteLine("no project in the model"); return 1; }
            Console.WriteLine("project: " + project.getUniqueName().getName());
            var selection = new JobsModeling.HostSelection();
            Elrevia.Together.OpenAPI3.Selection.SelectionManagerAccess.Manager.registerContext(selection);
            selection.FireContextActivated();
            selection.Ids.Add(project.getUniqueName().getID());
            selection.FireSelectionChanged(selection.Ids);
            string[] before = System.IO.Directory.GetFiles(args[0], "*.cs");
            var listed = AnswerNewItemDialog("$create_class", name);
            string result = RunAction(StandardAction.ADDNEWITEM, ActionUseArea.InModelViewContextMenu, project);
            foreach (string item in listed)
                Console.WriteLine("dialog item: " + item);
            Console.WriteLine("{0} on {1}: {2}", StandardAction.ADDNEWITEM, project.getUniqueName().getName(), result ?? "not registered");
            for (EntityEnumeration children = project.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == "Class")
                    Console.WriteLine("model class: " + child.getUniqueName().getName());
            }
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
                if (Array.IndexOf(before, file) < 0)
                    Console.WriteLine("new file: {0}: {1}", System.IO.Path.GetFileName(file), System.IO.File.ReadAllText(file).Trim().Replace("\n", " "));
            return 0;
        }
    }
}
