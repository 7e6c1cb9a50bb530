// Stands in for the native IDE core's form designer around the BDP designers (009): a
// BdpConnection, a BdpCommand and a BdpDataAdapter placed on a designed form, their designers'
// verbs, and their editors opened under Xvfb as the verbs and the property inspector open them.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZaldeTix.Design;
using ZaldeTix.Provider;

namespace IdeHost
{
    public static class Jobs009Design
    {
        /// <summary>
        /// The property inspector's context for the connection string: the user picks the
        /// connection named in the job's argument from the editor's drop-down list.
        /// </summary>
        class Inspector : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public IComponent Component;
            public string Choice;

            public IContainer Container { get { return Component.Site.Container; } }
            public object Instance { get { return Component; } }
            public PropertyDescriptor PropertyDescriptor { get { return TypeDescriptor.GetProperties(Component)["ConnectionString"]; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { Console.WriteLine("changed: ConnectionString"); }
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IWindowsFormsEditorService) ? this : Component.Site.GetService(serviceType);
            }
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }

            public void DropDownControl(Control control)
            {
                ListBox list = (ListBox)control;
                for (int i = 0; i < list.Items.Count; i++)
                {
                    Console.WriteLine("  {0}", list.GetItemText(list.Items[i]));
                    if (list.GetItemText(list.Items[i]) == Choice)
                        list.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// [connection-name]: places the three components on a designed form, lists each one's
        /// designer and verbs, picks the named connection through the connection string editor,
        /// then opens the connection, command text and data adapter editors and lists their
        /// controls.
        /// </summary>
        public static int Designers(string[] args)
        {
            Jobs015.Shell shell = new Jobs015.Shell();
            DesignSurface surface = Jobs015.NewDesigner(shell);
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            BdpConnection connection = (BdpConnection)host.CreateComponent(typeof(BdpConnection), "bdpConnection1");
            BdpCommand command = (BdpCommand)host.CreateComponent(typeof(BdpCommand), "bdpCommand1");
            BdpDataAdapter adapter = (BdpDataAdapter)host.CreateComponent(typeof(BdpDataAdapter), "bdpDataAdapter1");
            command.Connection = connection;
            adapter.SelectCommand = command;
            foreach (IComponent component in new IComponent[] { connection, command, adapter })
            {
                IDesigner designer = host.GetDesigner(component);
                Console.Write("{0}: {1}", component.Site.Name, designer == null ? "no designer" : designer.GetType().Name);
                if (designer != null)
                    foreach (DesignerVerb verb in designer.Verbs)
                        Console.Write(" [{0}]", verb.Text);
                Console.WriteLine();
            }

            Inspector inspector = new Inspector();
            inspector.Component = connection;
            inspector.Choice = args.Length > 0 ? args[0] : null;
            Console.WriteLine("connection string editor, connections:");
            PropertyDescriptor property = inspector.PropertyDescriptor;
            System.Drawing.Design.UITypeEditor editor = (System.Drawing.Design.UITypeEditor)property.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
            connection.ConnectionString = (string)editor.EditValue(inspector, inspector, connection.ConnectionString);
            Console.WriteLine("ConnectionString = {0}", connection.ConnectionString);
            Console.WriteLine("ConnectionOptions = {0}", connection.ConnectionOptions);

            foreach (Form dialog in new Form[] {
                new BdpConnectionEditor(connection.Site, connection),
                new BdpCommandTextEditor(command.Site, command),
                new BdpDataAdapterEditor(adapter.Site, adapter) })
            {
                dialog.Show();
                Application.DoEvents();
                Console.WriteLine("{0} \"{1}\": {2}", dialog.GetType().Name, dialog.Text, dialog.Visible ? "open" : "closed");
                foreach (Control control in dialog.Controls)
                    Console.WriteLine("  {0} \"{1}\"", control.GetType().Name, control.Text);
                dialog.Close();
            }
            Jobs015.Release(surface);
            return 0;
        }
    }
}
