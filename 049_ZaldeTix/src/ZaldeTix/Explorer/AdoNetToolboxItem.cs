/*
 * When dropped onto a designer, this toolbox item creates ADO.NET components for one database
 * object chosen in the explorer. CreateComponentsCore first reuses or adds a connection whose
 * connection string matches the named connection. For a table, view or synonym it then adds a data
 * adapter with a select-all command and a command builder. For a procedure it adds a
 * stored-procedure command whose parameters are read from the database. SetupConnection must run
 * first, because it sets m_conn, which the other two helpers use to create provider-specific
 * objects.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace ZaldeTix.Explorer
{
    [Serializable]
    internal class AdoNetToolboxItem : ToolboxItem
    {
        string m_connectionName;
        AdoNetConnectionManager m_connMgr = null;
        private string m_schemaName;
        private string m_objectName;
        private TVNodeType m_nodeType;
        /// <summary>
        /// Reset by SetupConnection each time components are created; it supplies the adapters,
        /// builders, parameters and procedure metadata for the current provider.
        /// </summary>
        private ConnWrapper m_conn;

        public AdoNetToolboxItem(AdoNetConnectionManager connMgr, string connectionName, string schemaName, string objectName, TVNodeType nodeType)
        {
            m_connMgr = connMgr;
            m_connectionName = connectionName;
            m_schemaName = schemaName;
            m_objectName = objectName;
            m_nodeType = nodeType;
        }

        private DbConnection SetupConnection(IDesignerHost host, ArrayList list)
        {
            DbConnection connection = null;
            string connString = m_connMgr.GetConnectionString(m_connectionName).ConnectionString;

            // If several existing connections match the string, the last one found is used.
            foreach(IComponent obj in host.Container.Components)
            {
                if(obj is DbConnection && ((DbConnection)obj).ConnectionString == connString)
                    connection = ((DbConnection)obj);
            }
            // A new wrapper is created even when an existing connection is reused, so that later
            // steps can always call m_conn's factory methods.
            m_conn = m_connMgr.NewConnection(m_connectionName);
            if(connection == null)
            {
                connection = m_conn.AdoNetConnection;
                // The provider's assembly is referenced in the project so the designer can resolve
                // the connection's type.
                ITypeResolutionService service = (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
                service.ReferenceAssembly(connection.GetType().Assembly.GetName());
                host.Container.Add(connection);
                // Only a newly added connection goes into the returned list; a reused one is
                // already on the designer.
                list.Add(connection);
            }
            return connection;
        }

        private DbDataAdapter SetupDataAdapter(IDesignerHost host, ArrayList list, DbConnection connection)
        {
            DbDataAdapter da = m_conn.CreateDataAdapter();
            da.SelectCommand = connection.CreateCommand();
            // The select command is hidden from the component tray but is still added to the
            // container below.
            da.SelectCommand.DesignTimeVisible = false;
            host.Container.Add(da.SelectCommand);
            list.Add(da.SelectCommand);
            da.SelectCommand.Connection = connection;
            // For example, an object named ORDERS gives "select * from ORDERS"; the schema name is
            // not used here.
            da.SelectCommand.CommandText = "select * from " + m_objectName;
            // Once linked to the adapter, the builder can derive insert, update and delete
            // commands from the select command.
            DbCommandBuilder builder = m_conn.CreateCommandBuilder();
            builder.DataAdapter = da;
            host.Container.Add(builder);
            list.Add(builder);
            host.Container.Add(da);
            list.Add(da);
            
            return da;
        }

        private DbCommand SetupDbCommandCall(IDesignerHost host, ArrayList list, DbConnection connection)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = m_objectName;
            command.Connection = connection;
            
            // Each metadata row becomes one parameter, in the order the table yields the rows.
            TProcedureParametersTable par = m_conn.getProcedureParams(m_schemaName, m_objectName);
            foreach(TProcedureParametersRow row in par)
            {
                DbParameter param = m_conn.CreateDbParameter();
                param.ParameterName = row.ParameterName;
                param.IsNullable = row.IsNullable;
                param.DbType = TAdoDbxProviderFactory.DbxToAdoType(row.DbxDataType, 0);
                // Any mode other than IN or INOUT, including an unexpected value, becomes Output.
                if (row.ParameterMode == "IN") param.Direction = ParameterDirection.Input;
                else if (row.ParameterMode == "INOUT") param.Direction = ParameterDirection.InputOutput;
                else param.Direction = ParameterDirection.Output;
                command.Parameters.Add(param);
            }
            host.Container.Add(command);
            list.Add(command);
            return command;
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            ArrayList components = new ArrayList();
            DbConnection connection = SetupConnection(host, components);
            // Any other node type gets only the connection.
            if(m_nodeType == TVNodeType.Table || m_nodeType == TVNodeType.View || m_nodeType == TVNodeType.Synonym)
                SetupDataAdapter(host, components, connection);
            else if (m_nodeType == TVNodeType.Procedure)
                SetupDbCommandCall(host, components, connection);
            
            // The array holds only components newly added to the container, in the order they were
            // added.
            return (IComponent[])components.ToArray(typeof(IComponent));
        }  

    }
}
