// The metadata enumerator of a designer data connection (Elrevia.Studio.AdoDesign; in no part),
// written from its caller, WebFormDesignerDataSchema: it reads the database through the
// connection's ADO.NET provider.
using System;
using System.Collections;
using System.ComponentModel.Design.Data;
using System.Data;
using System.Data.Common;

namespace Elrevia.Studio.AdoDesign
{
    /// <summary>
    /// Reads tables, views and stored procedures of a designer data connection. The connection
    /// comes from the data environment where the designer has one (it expands the connection
    /// string's macros), else from the provider's factory.
    /// </summary>
    public class DBXMetaDataEnumerator : IMetaDataEnumerator
    {
        /// <summary>
        /// Both fields are fixed at construction. Each enumeration opens and disposes its own
        /// connection through Open.
        /// </summary>
        private readonly IServiceProvider serviceProvider;
        private readonly DesignerDataConnection connection;

        public DBXMetaDataEnumerator(IServiceProvider serviceProvider, DesignerDataConnection connection)
        {
            this.serviceProvider = serviceProvider;
            this.connection = connection;
        }

        private DbConnection Open()
        {
            // When there is no service provider, or it offers no IDataEnvironment, the provider
            // factory named by the connection's ProviderName builds the connection.
            IDataEnvironment environment = serviceProvider == null ? null
                : (IDataEnvironment)serviceProvider.GetService(typeof(IDataEnvironment));
            DbConnection dbConnection = environment != null
                ? environment.GetDesignTimeConnection(connection)
                : DbProviderFactories.GetFactory(connection.ProviderName).CreateConnection();
            // Only the factory-built connection needs the connection string copied in. The
            // environment's connection is used as it comes back.
            if (environment == null)
            {
                dbConnection.ConnectionString = connection.ConnectionString;
            }
            // The connection is returned open. The caller owns it and must dispose it, as every
            // caller here does with a using block.
            dbConnection.Open();
            return dbConnection;
        }

        /// <summary>The names in a schema collection's column, of the rows whose type column is one of the types.</summary>
        private ArrayList Names(string collection, string[] nameColumns, string typeColumn, params string[] types)
        {
            ArrayList names = new ArrayList();
            using (DbConnection dbConnection = Open())
            {
                DataTable schema = dbConnection.GetSchema(collection);
                DataColumn nameColumn = null;
                // Columns[name] yields null for an absent column, so the first listed name the
                // collection has wins. For example, in a Procedures collection offering only
                // ROUTINE_NAME, that column is chosen.
                foreach (string column in nameColumns)
                {
                    nameColumn = nameColumn ?? schema.Columns[column];
                }
                foreach (DataRow row in schema.Rows)
                {
                    // The type filter applies only when a type column is named and present;
                    // otherwise every row is kept. The value is upper-cased before the exact
                    // match, so "base table" passes as BASE TABLE while "SYSTEM TABLE" is skipped.
                    if (typeColumn != null && schema.Columns.Contains(typeColumn)
                        && Array.IndexOf(types, Convert.ToString(row[typeColumn]).ToUpperInvariant()) < 0)
                    {
                        continue;
                    }
                    names.Add(Convert.ToString(row[nameColumn]));
                }
            }
            return names;
        }

        ICollection IMetaDataEnumerator.EnumerateTables()
        {
            ArrayList tables = new ArrayList();
            // Rows of type TABLE and BASE TABLE both count as tables here.
            foreach (string name in Names("Tables", new[] { "TABLE_NAME" }, "TABLE_TYPE", "TABLE", "BASE TABLE"))
            {
                tables.Add(new MetaDataTable(this, name));
            }
            return tables;
        }

        ICollection IMetaDataEnumerator.EnumerateViews()
        {
            ArrayList views = new ArrayList();
            foreach (string name in Names("Views", new[] { "TABLE_NAME" }, "TABLE_TYPE", "VIEW"))
            {
                views.Add(new MetaDataView(this, name));
            }
            return views;
        }

        ICollection IMetaDataEnumerator.EnumerateStoredProcedures()
        {
            ArrayList procedures = new ArrayList();
            // No type column is given, so every row of the Procedures collection is listed.
            foreach (string name in Names("Procedures", new[] { "PROCEDURE_NAME", "ROUTINE_NAME" }, null))
            {
                procedures.Add(new MetaDataStoredProcedure(this, name));
            }
            return procedures;
        }

        /// <summary>
        /// A procedure's parameters as its provider's command builder derives them; none where the
        /// provider cannot derive them.
        /// </summary>
        internal ICollection EnumerateParameters(string procedureName)
        {
            ArrayList parameters = new ArrayList();
            using (DbConnection dbConnection = Open())
            using (DbCommand command = dbConnection.CreateCommand())
            {
                // The procedure name becomes the text of a stored-procedure command, which is the
                // form DeriveParameters is handed.
                command.CommandText = procedureName;
                command.CommandType = CommandType.StoredProcedure;
                // The builder comes from the provider factory even when Open took its connection
                // from the data environment.
                DbCommandBuilder builder = DbProviderFactories.GetFactory(connection.ProviderName).CreateCommandBuilder();
                // DeriveParameters is looked up by reflection, using the command's concrete type,
                // and invoked with a null target as a static method. When the builder is null or
                // has no such method, the command keeps no parameters and the result is empty.
                System.Reflection.MethodInfo derive = builder == null ? null
                    : builder.GetType().GetMethod("DeriveParameters", new[] { command.GetType() });
                if (derive != null)
                {
                    derive.Invoke(null, new object[] { command });
                }
                // Only the name, DbType and direction of each derived parameter are kept.
                foreach (DbParameter parameter in command.Parameters)
                {
                    parameters.Add(new MetaDataParameter { Name = parameter.ParameterName, DbType = parameter.DbType, Direction = parameter.Direction });
                }
            }
            return parameters;
        }

        /// <summary>A table's or view's columns, as the provider describes a query of all of them.</summary>
        internal ICollection EnumerateColumns(string tableName)
        {
            ArrayList columns = new ArrayList();
            using (DbConnection dbConnection = Open())
            using (DbCommand command = dbConnection.CreateCommand())
            {
                // Embedded double quotes are doubled inside the quoted name, so my"tab becomes
                // "my""tab". WHERE 1 = 0 keeps the query from returning any rows.
                command.CommandText = "SELECT * FROM \"" + tableName.Replace("\"", "\"\"") + "\" WHERE 1 = 0";
                // SchemaOnly requests column metadata alone, and KeyInfo adds key information such
                // as IsKey to the schema table.
                using (DbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                {
                    foreach (DataRow row in reader.GetSchemaTable().Rows)
                    {
                        // Length is taken from ColumnSize only for string columns; every other
                        // type reports 0.
                        Type type = (Type)row[SchemaTableColumn.DataType];
                        columns.Add(new MetaDataColumn
                        {
                            Name = (string)row[SchemaTableColumn.ColumnName],
                            DbType = DbTypeOf(type),
                            IsIdentity = Flag(row, SchemaTableOptionalColumn.IsAutoIncrement),
                            IsNullable = Flag(row, SchemaTableColumn.AllowDBNull),
                            IsPrimaryKey = Flag(row, SchemaTableColumn.IsKey),
                            Precision = Number(row, SchemaTableColumn.NumericPrecision),
                            Scale = Number(row, SchemaTableColumn.NumericScale),
                            Length = type == typeof(string) ? Number(row, SchemaTableColumn.ColumnSize) : 0
                        });
                    }
                }
            }
            return columns;
        }

        /// <summary>
        /// Returns false when the schema table lacks the column, or when the value is DBNull or not
        /// a bool.
        /// </summary>
        private static bool Flag(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] is bool && (bool)row[column];
        }

        /// <summary>
        /// Returns 0 when the column is absent or DBNull. Otherwise any numeric value is converted,
        /// so a short 18 becomes 18.
        /// </summary>
        private static int Number(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !(row[column] is DBNull) ? Convert.ToInt32(row[column]) : 0;
        }

        private static DbType DbTypeOf(Type type)
        {
            // TypeCode covers the simple types. Guid and byte[] have TypeCode.Object, so they are
            // checked after the switch.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.String;
            }
            if (type == typeof(Guid)) return DbType.Guid;
            if (type == typeof(byte[])) return DbType.Binary;
            // Everything else, such as char or TimeSpan, falls back to DbType.Object.
            return DbType.Object;
        }
    }
}
