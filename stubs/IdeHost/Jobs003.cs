// Stands in for the native IDE core's use of the data hub (003): a DataHub over a DataSync's provider
// filled and a change resolved back through BdpResolver, over an ODBC adapter (the BDP drivers are native).
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Remoting;

namespace IdeHost
{
    public static class Jobs003
    {
        /// <summary>
        /// "odbc connection string" "select ..." table [column=value ...]: a DataHub whose data
        /// port is a DataSync with one provider over an ODBC adapter fills its DataSet when made
        /// active and lists the table; with values, adds a row of them, applies the change (the
        /// sync saves it through its resolver), fills again and lists the table.
        /// </summary>
        public static int Sync(string[] args)
        {
            OdbcConnection Connection = new OdbcConnection(args[0]);
            DataSync Sync = new DataSync();
            Sync.Providers.Add(new DataProvider(args[2], args[2], new OdbcDataAdapter(args[1], Connection)));
            DataHub Hub = new DataHub();
            Hub.DataPort = Sync;
            Hub.DataSet = new DataSet();
            Hub.Active = true;
            Print(Hub.DataSet.Tables[args[2]]);
            if (args.Length == 3)
                return 0;
            DataRow Row = Hub.DataSet.Tables[args[2]].NewRow();
            for (int I = 3; I < args.Length; I++)
            {
                int P = args[I].IndexOf('=');
                Row[args[I].Substring(0, P)] = args[I].Substring(P + 1);
            }
            Hub.DataSet.Tables[args[2]].Rows.Add(Row);
            Hub.ApplyChanges();
            Console.WriteLine("saved");
            Hub.Active = true;
            Print(Hub.DataSet.Tables[args[2]]);
            return 0;
        }

        /// <summary>
        /// "odbc connection string" "select ..." table port: a RemoteServer serves a DataSync with
        /// one provider over .NET remoting on loopback TCP; a RemoteConnection connects to it,
        /// lists the server's providers and fills a DataSet from the remote DataSync.
        /// </summary>
        public static int Remote(string[] args)
        {
            DataSync Sync = new DataSync();
            Sync.Providers.Add(new DataProvider(args[2], args[2], new OdbcDataAdapter(args[1], new OdbcConnection(args[0]))));
            RemoteServer Server = new RemoteServer();
            Server.DataSync = Sync;
            Server.ChannelType = ChannelType.Tcp;
            Server.Port = int.Parse(args[3]);
            Server.URI = "DataSync";
            Server.Start();
            Console.WriteLine("serving {0} on port {1}", Server.URI, Server.Port);
            try
            {
                RemoteConnection Connection = new RemoteConnection();
                Connection.ChannelType = ChannelType.Tcp;
                Connection.Host = "localhost";
                Connection.Port = Server.Port;
                Connection.URI = Server.URI;
                Connection.ProviderType = "ZaldeTix.Provider.DataSync";
                Console.WriteLine("connected to {0}; providers: {1}", Connection.URL, string.Join(", ", Connection.GetProviders()));
                // the connection shows a failure in a message of its own and gives no data
                DataSet Data = Connection.GetData();
                if (Data == null)
                    return 1;
                Print(Data.Tables[args[2]]);
            }
            finally
            {
                Server.Stop();
            }
            return 0;
        }

        /// <summary>
        /// The property inspector's context for a remote connection's provider type: the drop-down
        /// the editor shows is listed and its first provider picked.
        /// </summary>
        class Inspector : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public IComponent Component;

            public IContainer Container { get { return Component.Site.Container; } }
            public object Instance { get { return Component; } }
            public PropertyDescriptor PropertyDescriptor { get { return TypeDescriptor.GetProperties(Component)["ProviderType"]; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { Console.WriteLine("changed: ProviderType"); }
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IWindowsFormsEditorService) ? this : Component.Site.GetService(serviceType);
            }
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }

            public void DropDownControl(Control control)
            {
                ListBox list = (ListBox)control;
                foreach (object item in list.Items)
                    Console.WriteLine("  {0}", list.GetItemText(item));
                if (list.Items.Count > 0)
                    list.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// "odbc connection string" "select ..." table port: a DataSync, a DataHub on it, a
        /// RemoteServer and a RemoteConnection placed on a designed form; each one's designer is
        /// listed (the server's designer names its URI after the component); the server serves the
        /// sync on loopback TCP and the connection's provider type is picked through its editor's
        /// drop-down of the server's providers.
        /// </summary>
        public static int Designers(string[] args)
        {
            Jobs015.Shell shell = new Jobs015.Shell();
            DesignSurface surface = Jobs015.NewDesigner(shell);
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            DataSync Sync = (DataSync)host.CreateComponent(typeof(DataSync), "dataSync1");
            Sync.Providers.Add(new DataProvider(args[2], args[2], new OdbcDataAdapter(args[1], new OdbcConnection(args[0]))));
            DataHub Hub = (DataHub)host.CreateComponent(typeof(DataHub), "dataHub1");
            Hub.DataPort = Sync;
            RemoteServer Server = (RemoteServer)host.CreateComponent(typeof(RemoteServer), "remoteServer1");
            RemoteConnection Connection = (RemoteConnection)host.CreateComponent(typeof(RemoteConnection), "remoteConnection1");
            foreach (IComponent component in new IComponent[] { Sync, Hub, Server, Connection })
            {
                IDesigner designer = host.GetDesigner(component);
                Console.WriteLine("{0}: {1}", component.Site.Name, designer == null ? "no designer" : designer.GetType().Name);
            }
            Console.WriteLine("server URI: {0}", Server.URI);
            Server.DataSync = Sync;
            Server.ChannelType = ChannelType.Tcp;
            Server.Port = int.Parse(args[3]);
            Server.Start();
            try
            {
                Connection.ChannelType = ChannelType.Tcp;
                Connection.Host = "localhost";
                Connection.Port = Server.Port;
                Connection.URI = Server.URI;
                Inspector inspector = new Inspector();
                inspector.Component = Connection;
                Console.WriteLine("provider type editor, providers:");
                System.Drawing.Design.UITypeEditor editor = (System.Drawing.Design.UITypeEditor)inspector.PropertyDescriptor.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
                Connection.ProviderType = (string)editor.EditValue(inspector, inspector, Connection.ProviderType);
                Console.WriteLine("ProviderType = {0}", Connection.ProviderType);
            }
            finally
            {
                Server.Stop();
                Jobs015.Release(surface);
            }
            return 0;
        }

        private static void Print(DataTable Table)
        {
            Console.WriteLine("{0}: {1} rows", Table.TableName, Table.Rows.Count);
            foreach (DataRow Row in Table.Rows)
                Console.WriteLine("  " + string.Join(" | ", Array.ConvertAll(Row.ItemArray, Convert.ToString)));
        }
    }
}
