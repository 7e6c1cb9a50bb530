// Stands in for the native translation environment (010's host): it writes a form's resources as
// a .resx and a .resources file, loads them through the ITE resource streams and lists their
// entries, and opens a form's resources in the ITE designer window as the native side does
// through ITEInteropWinFormDesignerWindow.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Elrevia.ITE;

namespace IdeHost
{
    public static class Jobs010
    {
        /// <summary>
        /// Writes the resources of a small form (the form, a label and a button) through the
        /// given writer, as a form's localized resources hold them.
        /// </summary>
        public static void WriteFormResources(IResourceWriter writer, string title)
        {
            writer.AddResource(">>$this.Name", "Form1");
            writer.AddResource(">>$this.Type", typeof(Form).AssemblyQualifiedName);
            writer.AddResource("$this.Text", title);
            writer.AddResource("$this.ClientSize", new Size(300, 120));
            string[] children = { "label1", "button1" };
            Type[] types = { typeof(Label), typeof(Button) };
            string[] texts = { "Name:", "OK" };
            for (int i = 0; i < children.Length; i++)
            {
                writer.AddResource(">>" + children[i] + ".Name", children[i]);
                writer.AddResource(">>" + children[i] + ".Type", types[i].AssemblyQualifiedName);
                writer.AddResource(">>" + children[i] + ".Parent", "$this");
                writer.AddResource(">>" + children[i] + ".ZOrder", i.ToString());
                writer.AddResource(children[i] + ".Text", texts[i]);
                writer.AddResource(children[i] + ".Location", new Point(16, 16 + 40 * i));
            }
            writer.Close();
        }

        private static void List(ITEBaseResourceStream stream, string file)
        {
            stream.LoadFromFile(file);
            Console.WriteLine("{0}: root {1}, {2} entries", Path.GetFileName(file), stream.GetRootClassName(file), stream.Data.Count);
            IITEResourceData data = stream.Data;
            data.Reset();
            while (data.MoveNext())
            {
                IITEResourceDataString entry = data.Current;
                Console.WriteLine("  {0,-22} {1,-9} {2,-10} {3}", entry.ID, entry.ObjType, entry.Localize ? "localize" : "", entry.OrigText);
            }
        }

        /// <summary>
        /// folder [title]: writes Form1.resx and Form1.resources there, loads each into the
        /// translation environment's resource stream and lists its entries.
        /// </summary>
        public static int Resources(string[] args)
        {
            Directory.CreateDirectory(args[0]);
            string title = args.Length > 1 ? args[1] : "Sample form";
            string resx = Path.Combine(args[0], "Form1.resx");
            string resources = Path.Combine(args[0], "Form1.resources");
            WriteFormResources(new ResXResourceWriter(resx), title);
            WriteFormResources(new ResourceWriter(resources), title);
            List(new ITEResXStream(), resx);
            List(new ITEResourcesStream(), resources);
            return 0;
        }

        /// <summary>
        /// The native side's notifier: prints what the designer window reports.
        /// </summary>
        private class Notifier : IITEWinFormDesignerNotifier
        {
            public void ComponentSelected(string compName) { Console.WriteLine("selected {0}", compName); }
            public void VisibleChanged() { Console.WriteLine("visibility changed"); }
            public void PropertyChanged(string compName, string propName, string newValue) { Console.WriteLine("changed {0}.{1} = {2}", compName, propName, newValue); }
        }

        /// <summary>
        /// file.resx|file.resources [component.Property=value ...]: opens the form the resources
        /// describe in the ITE designer window as the native side does, lists its controls, shows
        /// the window and sets each translated value through it.
        /// </summary>
        public static int Form(string[] args)
        {
            ITEBaseResourceStream stream = args[0].EndsWith(".resx") ? (ITEBaseResourceStream)new ITEResXStream() : new ITEResourcesStream();
            stream.LoadFromFile(args[0]);
            ITEInteropWinFormDesignerWindow window = new ITEInteropWinFormDesignerWindow();
            window.SetNotifier(new Notifier());
            if (!window.GenerateForm(stream))
            {
                Console.WriteLine("the form did not load");
                return 1;
            }
            window.Visible = true;
            Application.DoEvents();
            Control root = Control.FromHandle(window.RootControlHandle);
            Console.WriteLine("root {0} ({1}) \"{2}\" {3} x {4}", root.Site != null ? root.Site.Name : root.Name, root.GetType().Name, root.Text, root.Width, root.Height);
            foreach (Control child in root.Controls)
                Console.WriteLine("  {0,-10} {1,-8} \"{2}\" at {3},{4}", child.Site != null ? child.Site.Name : child.Name, child.GetType().Name, child.Text, child.Left, child.Top);
            for (int i = 1; i < args.Length; i++)
            {
                int dot = args[i].IndexOf('.'), eq = args[i].IndexOf('=');
                if (!window.ChangeProperty(args[i].Substring(0, dot), args[i].Substring(dot + 1, eq - dot - 1), args[i].Substring(eq + 1)))
                    Console.WriteLine("{0}: not set", args[i]);
            }
            int width, height;
            window.GetSize(out width, out height);
            Console.WriteLine("designer window shown, {0} x {1}", width, height);
            Application.DoEvents();
            window.Dispose();
            return 0;
        }
    }
}
