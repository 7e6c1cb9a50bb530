// Stands in for the IDE shell the data designers (015) run in: its designer for a DataSet, the UI
// and editor services that show the designers' dialogs, and its connection prompt. The user who
// fills the dialogs in is the job's script: each dialog shown runs the next step, which sets its
// controls and presses its buttons as a user would, and the dialog's own code does the rest.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.TypeMappings;
using Elrevia.Studio.Vcl;

namespace IdeHost
{
    public static class Jobs015
    {
        /// <summary>
        /// The shell's services for the designers' dialogs; Script holds the user's steps, one per
        /// dialog, in the order the dialogs open.
        /// </summary>
        public class Shell : IUIService, IWindowsFormsEditorService, IDbInteropServices
        {
            public readonly Queue Script = new Queue();
            private readonly Hashtable styles = new Hashtable();
            private readonly Timer messageBoxes = new Timer();

            /// <summary>
            /// The designers show their errors in message boxes of their own (DesignerUtil): the
            /// user reads each one, which the job prints, and closes it.
            /// </summary>
            public Shell()
            {
                messageBoxes.Interval = 100;
                messageBoxes.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                                if (field.Name == "msgbox_text")
                                    Console.WriteLine("message box: {0}", field.GetValue(form));
                            form.Close();
                            return;
                        }
                };
                messageBoxes.Start();
            }

            public DialogResult ShowDialog(Form form)
            {
                form.Show();
                Application.DoEvents();
                Console.WriteLine("dialog \"{0}\"", form.Text);
                if (Script.Count > 0)
                    ((Action<Form>)Script.Dequeue())(form);
                Application.DoEvents();
                DialogResult result = form.DialogResult;
                form.Hide();
                return result;
            }

            public IDictionary Styles { get { return styles; } }
            public bool CanShowComponentEditor(object component) { return false; }
            public IWin32Window GetDialogOwnerWindow() { return null; }
            public void SetUIDirty() { }
            public bool ShowComponentEditor(object component, IWin32Window parent) { return false; }
            public void ShowError(string message) { Console.WriteLine("error: " + message); }
            public void ShowError(Exception ex) { Console.WriteLine("error: " + ex.Message); }
            public void ShowError(Exception ex, string message) { Console.WriteLine("error: " + message); }
            public void ShowMessage(string message) { Console.WriteLine("message: " + message); }
            public void ShowMessage(string message, string caption) { Console.WriteLine("message: " + message); }
            public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons)
            {
                Console.WriteLine("message: " + message);
                return buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
            }
            public bool ShowToolWindow(Guid toolWindow) { return false; }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }

            /// <summary>
            /// The IDE's connection prompt: the user's step gets the OLE DB string and gives back
            /// the one they built.
            /// </summary>
            public void PromptUserForConnection(ref string connectionString)
            {
                Console.WriteLine("connection prompt: " + connectionString);
                if (Script.Count > 0)
                    connectionString = ((Func<string, string>)Script.Dequeue())(connectionString);
            }
        }

        public static Control Find(Control parent, string name)
        {
            foreach (Control child in parent.Controls)
            {
                if (child.Name == name)
                    return child;
                Control found = Find(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void Click(Form form, string name)
        {
            ((Button)Find(form, name)).PerformClick();
        }

        /// <summary>
        /// The user sets a property of the item selected in a collection editor, as in its grid.
        /// </summary>
        static void SetSelected(Form form, string property, object value)
        {
            object item = ((ListBox)Find(form, "itemListBox")).SelectedItem;
            TypeDescriptor.GetProperties(item)[property].SetValue(item, value);
        }

        /// <summary>
        /// A form designer for DataSets with the shell's services behind it. The IDE's own surface
        /// (042's ElreviaDesignSurface) loads a form through the IDE's document window and stops
        /// under Mono at CodeDomLocalizationProvider (see the designer jobs), so this is
        /// System.Design's DesignSurface.
        /// </summary>
        public static DesignSurface NewDesigner(Shell shell)
        {
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(IUIService), shell);
            services.AddService(typeof(IWindowsFormsEditorService), shell);
            services.AddService(typeof(IDbInteropServices), shell);
            DesignSurface surface = new DesignSurface(services);
            surface.BeginLoad(typeof(Form));
            return surface;
        }

        /// <summary>
        /// The designer is not unloaded: Mono's DesignerHost fails to with the DataSet's tables in
        /// it (NullReferenceException in its Remove), also when the finalizer tries at the end of
        /// the run.
        /// </summary>
        public static void Release(DesignSurface surface)
        {
            GC.SuppressFinalize(surface.GetService(typeof(IContainer)));
        }

        /// <summary>
        /// Opens the editor of a component's property as the IDE's property inspector does (031's
        /// ObjectProperty): the designers' editor that .NET's System.Data names in the property's
        /// Editor attribute (Mono's carries none), made with the property's type.
        /// </summary>
        public static object Edit(IComponent component, string property, string editorName)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component)[property];
            Type editorType = typeof(Microsoft.VSDesigner.Data.Design.TablesCollectionEditor).Assembly.GetType(editorName, true);
            UITypeEditor editor = (UITypeEditor)(editorType.GetConstructor(new Type[] { typeof(Type) }) != null
                ? Activator.CreateInstance(editorType, descriptor.PropertyType) : Activator.CreateInstance(editorType));
            TypeDescriptorContext context = new TypeDescriptorContext(component.Site.Container, component, descriptor);
            return editor.EditValue(context, component.Site, descriptor.GetValue(component));
        }

        /// <summary>
        /// Builds a DataSet through the designers' editors and dialogs: its tables (Customers,
        /// Orders), their columns, Customers' primary key and the relation between them.
        /// </summary>
        public static DataSet EditDataSet(Shell shell, IDesignerHost host)
        {
            DataSet dataSet = (DataSet)host.CreateComponent(typeof(DataSet), "dataSet1");
            shell.Script.Enqueue((Action<Form>)delegate (Form form)
            {
                Click(form, "addButton");
                SetSelected(form, "TableName", "Customers");
                Click(form, "addButton");
                SetSelected(form, "TableName", "Orders");
                Click(form, "closeButton");
            });
            Edit(dataSet, "Tables", "Microsoft.VSDesigner.Data.Design.TablesCollectionEditor");
            string[][] columns = { new[] { "Id", "Name" }, new[] { "Id", "CustomerId" } };
            for (int t = 0; t < 2; t++)
            {
                string[] names = columns[t];
                shell.Script.Enqueue((Action<Form>)delegate (Form form)
                {
                    foreach (string name in names)
                    {
                        Click(form, "addButton");
                        SetSelected(form, "ColumnName", name);
                        if (name != "Name")
                            SetSelected(form, "DataType", typeof(int));
                    }
                    Click(form, "closeButton");
                });
                Edit(dataSet.Tables[t], "Columns", "Microsoft.VSDesigner.Data.Design.ColumnsCollectionEditor");
            }
            shell.Script.Enqueue((Action<Form>)delegate (Form form)
            {
                // The editor adds two kinds of constraint: its Add button drops down their menu.
                ContextMenu menu = (ContextMenu)form.GetType().GetField("addButtonMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                foreach (MenuItem item in menu.MenuItems)
                    if (item.Text == RM.GetString("CNCE_UniqueConstraint"))
                        item.PerformClick();
                Click(form, "closeButton");
            });
            shell.Script.Enqueue((Action<Form>)delegate (Form form)
            {
                foreach (Control control in form.Controls)
                {
                    if (control is TextBox)
                        control.Text = "PK_Customers";
                    if (control is CheckedListBox)
                        ((CheckedListBox)control).SetItemChecked(0, true);
                    if (control is CheckBox)
                        ((CheckBox)control).Checked = true;
                }
                Click(form, "OKButton");
            });
            Edit(dataSet.Tables["Customers"], "Constraints", "Microsoft.VSDesigner.Data.Design.ConstraintsCollectionEditor");
            shell.Script.Enqueue((Action<Form>)delegate (Form form)
            {
                Click(form, "addButton");
                Click(form, "closeButton");
            });
            shell.Script.Enqueue((Action<Form>)delegate (Form form)
            {
                ((ComboBox)Find(form, "parentTableComboBox")).SelectedItem = dataSet.Tables["Customers"];
                ((ComboBox)Find(form, "childTableComboBox")).SelectedItem = dataSet.Tables["Orders"];
                DataTable keys = (DataTable)((DataGrid)Find(form, "columnsGrid")).DataSource;
                keys.Rows.Clear();
                keys.Rows.Add(dataSet.Tables["Customers"].Columns["Id"], dataSet.Tables["Orders"].Columns["CustomerId"]);
                Find(form, "relationNameTextBox").Text = "CustomersOrders";
                Click(form, "OKButton");
            });
            Edit(dataSet, "Relations", "Microsoft.VSDesigner.Data.Design.DataRelationCollectionEditor");
            return dataSet;
        }

        public static void Print(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables)
            {
                Console.WriteLine("table {0}", table.TableName);
                foreach (DataColumn column in table.Columns)
                    Console.WriteLine("  column {0} {1}", column.ColumnName, column.DataType.Name);
                foreach (Constraint constraint in table.Constraints)
                {
                    UniqueConstraint unique = constraint as UniqueConstraint;
                    if (unique != null)
                        Console.WriteLine("  {0} {1} ({2})", unique.IsPrimaryKey ? "primary key" : "unique", unique.ConstraintName, Names(unique.Columns));
                    else
                        Console.WriteLine("  foreign key {0} ({1})", constraint.ConstraintName, Names(((ForeignKeyConstraint)constraint).Columns));
                }
            }
            foreach (DataRelation relation in dataSet.Relations)
                Console.WriteLine("relation {0}: {1}({2}) -> {3}({4})", relation.RelationName, relation.ParentTable.TableName, Names(relation.ParentColumns), relation.ChildTable.TableName, Names(relation.ChildColumns));
        }

        static string Names(DataColumn[] columns)
        {
            string[] names = new string[columns.Length];
            for (int i = 0; i < columns.Length; i++)
                names[i] = columns[i].ColumnName;
            return string.Join(", ", names);
        }

        /// <summary>
        /// The connections the editors serve, with the editor .NET names for their
        /// ConnectionString property.
        /// </summary>
        static readonly string[][] Connections = {
            new[] { "odbc", "System.Data.Odbc.OdbcConnection, System.Data", "Microsoft.VSDesigner.Data.Odbc.Design.OdbcConnectionStringEditor" },
            new[] { "sql", "System.Data.SqlClient.SqlConnection, System.Data", "Microsoft.VSDesigner.Data.SQL.Design.SqlConnectionStringEditor" },
            new[] { "oledb", "System.Data.OleDb.OleDbConnection, System.Data", "Microsoft.VSDesigner.Data.ADO.Design.OleDbConnectionStringEditor" },
            new[] { "oracle", "System.Data.OracleClient.OracleConnection, System.Data.OracleClient", "Microsoft.VSDesigner.Data.Oracle.Design.OracleConnectionStringEditor" },
        };

        /// <summary>
        /// Edits a connection's ConnectionString through its editor: the editor hands the IDE's
        /// prompt the string in OLE DB form, the user sets the given keywords there, and the
        /// editor turns the result back into the provider's form.
        /// </summary>
        public static string EditConnectionString(Shell shell, IDesignerHost host, string provider, string initial, string[] edits)
        {
            foreach (string[] connection in Connections)
                if (connection[0] == provider)
                {
                    IComponent component = host.CreateComponent(Type.GetType(connection[1], true), provider + "Connection1");
                    TypeDescriptor.GetProperties(component)["ConnectionString"].SetValue(component, initial);
                    shell.Script.Enqueue((Func<string, string>)delegate (string prompted)
                    {
                        // Through the ODBC bridge (MSDASQL) the prompt edits the ODBC string that
                        // the extended properties hold.
                        DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                        builder.ConnectionString = prompted;
                        DbConnectionStringBuilder target = builder;
                        if (builder.ContainsKey("extended properties"))
                        {
                            target = new DbConnectionStringBuilder();
                            target.ConnectionString = (string)builder["extended properties"];
                        }
                        foreach (string edit in edits)
                            target[edit.Substring(0, edit.IndexOf('='))] = edit.Substring(edit.IndexOf('=') + 1);
                        if (target != builder)
                            builder["extended properties"] = target.ConnectionString;
                        return builder.ConnectionString;
                    });
                    return (string)Edit(component, "ConnectionString", connection[2]);
                }
            throw new ArgumentException("no connection " + provider);
        }

        /// <summary>
        /// odbc|sql|oledb|oracle "connection string" [keyword=value ...]: the connection string
        /// edited through its editor and the IDE's connection prompt.
        /// </summary>
        public static int ConnectionString(string[] args)
        {
            Shell shell = new Shell();
            DesignSurface surface = NewDesigner(shell);
            string[] edits = new string[args.Length - 2];
            Array.Copy(args, 2, edits, 0, edits.Length);
            Console.WriteLine("connection string: " + EditConnectionString(shell, (IDesignerHost)surface.GetService(typeof(IDesignerHost)), args[0], args[1], edits));
            Release(surface);
            return 0;
        }

        /// <summary>
        /// An ODBC data adapter on the designer (with its connection and select command) as the
        /// toolbox item puts it there; the designer the host gives it is 015's
        /// OdbcDataAdapterDesigner, which .NET's System.Data names in the adapter's Designer
        /// attribute (Mono's carries none, so the IDE side adds it as that name).
        /// </summary>
        public static OdbcDataAdapter NewOdbcAdapter(IDesignerHost host, string connectionString, string select)
        {
            TypeDescriptor.AddAttributes(typeof(OdbcDataAdapter), new DesignerAttribute("Microsoft.VSDesigner.Data.VS.OdbcDataAdapterDesigner, 015_Elrevia"));
            OdbcConnection connection = (OdbcConnection)host.CreateComponent(typeof(OdbcConnection), "odbcConnection1");
            connection.ConnectionString = connectionString;
            OdbcCommand command = (OdbcCommand)host.CreateComponent(typeof(OdbcCommand), "odbcSelectCommand1");
            command.CommandText = select;
            command.Connection = connection;
            OdbcDataAdapter adapter = (OdbcDataAdapter)host.CreateComponent(typeof(OdbcDataAdapter), "odbcDataAdapter1");
            adapter.SelectCommand = command;
            return adapter;
        }

        /// <summary>
        /// The adapter's TableMappings edited in its table-mappings dialog: the user names the
        /// DataSet table its source table fills.
        /// </summary>
        public static void MapTable(Shell shell, IComponent adapter, string dataSetTable)
        {
            shell.Script.Enqueue((Action<Form>)delegate (Form form)
            {
                Find(form, "dataSetTableText").Text = dataSetTable;
                Click(form, "okButton");
            });
            Edit(adapter, "TableMappings", "Microsoft.VSDesigner.Data.Design.DataTableMappingCollectionEditor");
        }

        /// <summary>
        /// The IDE's identifier rules for the project's language (C# here), which the Generate
        /// Dataset dialog checks a new DataSet's name with.
        /// </summary>
        private class Identifiers : ICodeDomIdentifiers
        {
            private readonly Microsoft.CSharp.CSharpCodeProvider language = new Microsoft.CSharp.CSharpCodeProvider();
            public string CreateValidIdentifier(string name) { return language.CreateValidIdentifier(name); }
            public bool IsIdentifierUsed(string name) { return false; }
            public bool IsValidIdentifier(string name) { return language.IsValidIdentifier(name); }
            public void ValidateIdentifier(string name) { if (!IsValidIdentifier(name)) throw new ArgumentException(name); }
        }

        /// <summary>
        /// The adapter designer's "Generate Dataset..." verb as the IDE runs it: the designer is
        /// the active one, in a project (the folder's, IdeHost's HostProject); in the dialog the
        /// user picks a new DataSet of the given name, not added to the designer. The dialog fills
        /// the adapters' schemas and saves the DataSet as name.xsd in the project's folder.
        /// </summary>
        public static void GenerateDataSet(Shell shell, DesignSurface surface, IComponent adapter, string folder, string name)
        {
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            IServiceContainer services = (IServiceContainer)surface.GetService(typeof(IServiceContainer));
            services.AddService(typeof(IOTAProject), Jobs030.OpenProject(folder));
            services.AddService(typeof(ICodeDomIdentifiers), new Identifiers());
            ((DesignSurfaceManager)ElreviaIDE.GetService(typeof(DesignSurfaceManager))).ActiveDesignSurface = surface;
            shell.Script.Enqueue((Action<Form>)delegate (Form form)
            {
                // The dialog reads the adapters' tables once its message loop runs.
                CheckedListBox tables = (CheckedListBox)Find(form, "tableListBox");
                for (DateTime end = DateTime.Now.AddSeconds(30); tables.Items.Count == 0 && DateTime.Now < end; )
                    Application.DoEvents();
                ((RadioButton)Find(form, "newRadioButton")).Checked = true;
                Find(form, "newDatasetTextBox").Text = name;
                ((CheckBox)Find(form, "addToDesignerCheckBox")).Checked = false;
                Click(form, "okButton");
            });
            ((ComponentDesigner)host.GetDesigner(adapter)).Verbs[0].Invoke();
        }

        /// <summary>
        /// "connection string" "select ..." folder: the ODBC adapter's schema filled from its
        /// database (PostgreSQL through unixODBC here) and a DataSet generated from it in the
        /// folder's project.
        /// </summary>
        public static int OdbcSchema(string[] args)
        {
            Shell shell = new Shell();
            DesignSurface surface = NewDesigner(shell);
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            OdbcDataAdapter adapter = NewOdbcAdapter(host, args[0], args[1]);
            ComponentDesigner designer = (ComponentDesigner)host.GetDesigner(adapter);
            Console.WriteLine("{0}: {1}, verbs: {2}", adapter.Site.Name, designer.GetType().Name, designer.Verbs[0].Text);
            DataSet schema = new DataSet();
            DataDesignerUtil.DataAdapterFillSchema(adapter, schema, SchemaType.Source, adapter.Site);
            foreach (DataTable table in schema.Tables)
                Console.WriteLine("adapter table {0}: {1} columns", table.TableName, table.Columns.Count);
            MapTable(shell, adapter, "Orders");
            Console.WriteLine("table mapping: {0} -> {1}", adapter.TableMappings[0].SourceTable, adapter.TableMappings[0].DataSetTable);
            GenerateDataSet(shell, surface, adapter, args[2], "OrdersData");
            string file = System.IO.Path.Combine(System.IO.Path.GetFullPath(args[2]), "OrdersData.xsd");
            Console.WriteLine("schema {0}: {1} bytes", file, new System.IO.FileInfo(file).Length);
            DataSet read = new DataSet();
            read.ReadXmlSchema(file);
            Console.WriteLine("dataset {0} ({1})", read.DataSetName, read.Namespace);
            Print(read);
            Release(surface);
            return 0;
        }

        /// <summary>
        /// The data designers' schema service, registered by their package entry.
        /// </summary>
        public static int Register(string[] args)
        {
            object service = ElreviaIDE.GetService(typeof(IOTADatasetSchemaUtil));
            Console.WriteLine("IOTADatasetSchemaUtil: {0}", service == null ? "not registered" : service.GetType().FullName);
            return service == null ? 1 : 0;
        }

        /// <summary>
        /// A DataSet's tables, columns, primary key and relation edited through its collection
        /// editors and dialogs under Xvfb; prints the DataSet and its schema.
        /// </summary>
        public static int DataSetEdit(string[] args)
        {
            Shell shell = new Shell();
            DesignSurface surface = NewDesigner(shell);
            DataSet dataSet = EditDataSet(shell, (IDesignerHost)surface.GetService(typeof(IDesignerHost)));
            Print(dataSet);
            Release(surface);
            return 0;
        }
    }
}
