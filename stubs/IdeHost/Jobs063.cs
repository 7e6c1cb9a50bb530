// Stands in for the native IDE core: the SQL components' connection editor (063). The IDE opens it
// from the connection component's editor (DBConnEd.Unit.EditConnection); its form lists drivers
// and connections and tests one through the connection admin and TSQLConnection (025), over the
// DBX connection factory (005) and the MySQL driver against MariaDB (091).
using System;
using System.IO;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.DBConnAdmin;
using Elrevia.Vcl.SqlExpr;

namespace IdeHost
{
    public static class Jobs063
    {
        /// <summary>
        /// sql-connection-editor folder [connection]: the folder's registry files copied to a work
        /// folder, whose factory the SqlExpr unit finds; then what the editor's forms do: the driver
        /// settings, the connections of the connection's driver and its values, a connection added,
        /// renamed and deleted, "Test connection", and the editor itself opened on the component.
        /// </summary>
        public static int ConnectionEditor(string[] args)
        {
            string Name = args.Length > 1 ? args[1] : "MySQLConnection";
            string Dir = Path.Combine(Path.GetTempPath(), "sql-connection-editor-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            foreach (string File in new[] { "dbxdrivers.ini", "dbxconnections.ini" })
                System.IO.File.Copy(Path.Combine(args[0], File), Path.Combine(Dir, File));
            Jobs091.StartMySqlUnits();
            var Factory = new ZaldeTix.TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
            Factory.Open();
            ZaldeTix.TDBXConnectionFactory.SetConnectionFactory(Factory);
            Console.WriteLine("drivers file  {0}", Path.GetFileName(Elrevia.Vcl.SqlExpr.Unit.GetDriverRegistryFile(true)));
            Console.WriteLine("connections file  {0}", Path.GetFileName(Elrevia.Vcl.SqlExpr.Unit.GetConnectionRegistryFile(true)));

            IConnectionAdmin Admin = Elrevia.Vcl.DBConnAdmin.Unit.GetConnectionAdmin();
            var Drivers = new TStringList();
            Admin.GetDriverNames(Drivers);
            for (int I = 0; I < Drivers.Count; I++)
            {
                string Library = "", Vendor = "";
                Admin.GetDriverLibNames(Drivers[I], ref Library, ref Vendor);
                Console.WriteLine("driver  {0}  {1}  {2}", Drivers[I], Library, Vendor);
            }
            var Values = new TStringList();
            Admin.GetConnectionParams(Name, Values);
            string Driver = Values.get_Values("DriverName");
            var Names = new TStringList();
            Admin.GetConnectionNames(Names, Driver);
            Console.WriteLine("{0} connections  {1}", Driver, Names.CommaText);
            Console.WriteLine("{0}  {1}", Name, Values.CommaText);

            Admin.AddConnection("NewConnection", Driver);
            Admin.RenameConnection("NewConnection", "RenamedConnection");
            Admin.GetConnectionParams("RenamedConnection", Values);
            Console.WriteLine("added and renamed  RenamedConnection  {0}", Values.CommaText);
            Admin.DeleteConnection("RenamedConnection");
            Admin.GetConnectionNames(Names, "");
            Console.WriteLine("deleted  {0} connections left", Names.Count);

            var Connection = new TSQLConnection(null);
            try
            {
                Connection.ConnectionName = Name;
                Connection.Connected = true;
                Console.WriteLine("test connection  {0}: connected to {1}", Name, Connection.DBXConnection.ProductName);
                Connection.Connected = false;
            }
            catch (Exception E)
            {
                Console.WriteLine("test connection  {0}: {1}: {2}", Name, E.GetType().Name, E.Message);
            }
            try
            {
                Console.WriteLine("editor accepted  {0}", Elrevia.Vcl.Design.DBConnEd.Unit.EditConnection(Connection));
            }
            catch (Exception E)
            {
                Console.WriteLine("editor stops  {0} in {1}", E.GetType().Name, StopSite(E));
            }
            Directory.Delete(Dir, true);
            return 0;
        }

        /// <summary>Where a dialog stopped: the method that raised, or the Win32 entry the device does not map.</summary>
        static string StopSite(Exception E)
        {
            return E.TargetSite == null ? E.Message.Split(' ')[0] : E.TargetSite.Name;
        }

        /// <summary>
        /// sql-property-editors folder [connection [table]]: the SQL package registered through the
        /// component registry (as design-registrations), a connection, a table and a data set on
        /// it, and, as the Object Inspector does for a selected property, each name editor
        /// activated and its value list read through the data framework (MariaDB); then the data
        /// set's component editor verbs, its Execute run, and the SQL and sort field dialogs opened.
        /// </summary>
        public static int PropertyEditors(string[] args)
        {
            string Name = args.Length > 1 ? args[1] : "MySQLConnection";
            string TableName = args.Length > 2 ? args[2] : "customers";
            Jobs091.StartMySqlUnits();
            var Factory = new ZaldeTix.TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(args[0], "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(args[0], "dbxconnections.ini");
            Factory.Open();
            ZaldeTix.TDBXConnectionFactory.SetConnectionFactory(Factory);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentReg.Unit).TypeHandle);
            var Install = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAPackageInstallService)) as Elrevia.Studio.ToolsAPI.IOTAPackageInstallService;
            Console.WriteLine("package {0}", Install.GetPackageInformation(typeof(Elrevia.Vcl.Design.DbxCtrlsReg.Unit).Assembly.Location).DisplayName);

            var Connection = new TSQLConnection(null);
            Connection.ConnectionName = Name;
            var Table = new TSQLTable(null);
            Table.SQLConnection = Connection;
            Table.TableName = TableName;
            var DataSet = new TSQLDataSet(null);
            DataSet.SQLConnection = Connection;
            var Fields = new TStringList();
            Connection.GetFieldNames(TableName, Fields);
            DataSet.CommandText = "UPDATE " + TableName + " SET " + Fields[0] + " = " + Fields[0];
            foreach (var Pair in new[] { Tuple.Create((System.ComponentModel.Component)Connection, new[] { "DriverName", "ConnectionName" }),
                Tuple.Create((System.ComponentModel.Component)Table, new[] { "TableName", "IndexName", "IndexFieldNames" }) })
            {
                var Props = Jobs036.Properties(Pair.Item1);
                foreach (string Property in Pair.Item2)
                {
                    Elrevia.Vcl.Design.DesignIntf.IProperty Editor = Props[Property];
                    Editor.Activate();
                    var Values = new System.Collections.Generic.List<string>();
                    Editor.GetValues(S => Values.Add(S));
                    Console.WriteLine("{0}.{1} [{2}]  {3}", Pair.Item1.GetType().Name, Property, Editor.GetType().Name, string.Join(",", Values));
                }
            }

            var Verbs = Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(DataSet, null);
            for (int I = 0; I < Verbs.GetVerbCount(); I++)
                Console.WriteLine("{0} verb {1}  {2}", DataSet.GetType().Name, I, Verbs.GetVerb(I));
            Verbs.ExecuteVerb(Verbs.GetVerbCount() - 1);
            Console.WriteLine("executed  {0}", DataSet.CommandText);

            DataSet.CommandText = "SELECT * FROM " + TableName;
            var Monitor = new TSQLMonitor(null);
            foreach (var Pair in new[] { Tuple.Create((System.ComponentModel.Component)DataSet, "CommandText"), Tuple.Create((System.ComponentModel.Component)DataSet, "SortFieldNames"),
                Tuple.Create((System.ComponentModel.Component)DataSet, "Params"), Tuple.Create((System.ComponentModel.Component)Monitor, "FileName") })
            {
                string Property = Pair.Item2;
                Elrevia.Vcl.Design.DesignIntf.IProperty Editor = Jobs036.Properties(Pair.Item1)[Property];
                Editor.Activate();
                try
                {
                    Editor.Edit();
                    Console.WriteLine("{0} dialog closed", Property);
                }
                catch (Exception E)
                {
                    Console.WriteLine("{0} [{1}] dialog stops  {2} in {3}", Property, Editor.GetType().Name, E.GetType().Name, StopSite(E));
                }
            }
            Connection.Connected = false;
            return 0;
        }
    }
}
