// Stands in for the native IDE core: the job of the model view (043). The IDE's tool window
// asks the core for the model view's service and shows its control; the job shows it in a
// window under Xvfb and lists the tree's nodes.
using System;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.ModelView;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace IdeHost
{
    public static class Jobs043
    {
        /// <summary>The model view's control, shown in a window as the IDE's tool window shows
        /// it; returns the text of each tree node, indented by depth, and closes the window.</summary>
        public static string[] ShowModelView()
        {
            IModelViewService service = (IModelViewService)ServiceProvider.Instance.GetService(typeof(IModelViewService));
            Control view = service.GetControl();
            var nodes = new System.Collections.Generic.List<string>();
            using (Form window = new Form())
            {
                window.Text = "Model View";
                view.Dock = DockStyle.Fill;
                window.Controls.Add(view);
                window.Show();
                Application.DoEvents();
                foreach (Control child in view.Controls)
                    if (child is TreeView)
                        List(((TreeView)child).Nodes, "", nodes);
                window.Controls.Remove(view);
            }
            return nodes.ToArray();
        }

        static void List(TreeNodeCollection level, string indent, System.Collections.Generic.List<string> nodes)
        {
            foreach (TreeNode node in level)
            {
                nodes.Add(indent + node.Text);
                node.Expand();
                List(node.Nodes, indent + "  ", nodes);
            }
        }

        /// <summary>name ...: packages of these names added to the model (078's job's plug-in store, which names them), the
        /// model view shown under Xvfb and its tree listed.</summary>
        public static int ModelView(string[] args)
        {
            var store = new Jobs078.PackageExtension("Module.IdeHost");
            JobsModeling.StartCore(store);
            foreach (string name in args)
            {
                store.Name = name;
                ModelAccess.getInstance().createChildEntity("Package", null);
            }
            Console.WriteLine("model view: " + Elrevia.Together.OpenAPI3.ModelView.ModelViewAccess.GetInstance().GetType().FullName);
            foreach (string node in ShowModelView())
                Console.WriteLine("node: " + node);
            return 0;
        }
    }
}
