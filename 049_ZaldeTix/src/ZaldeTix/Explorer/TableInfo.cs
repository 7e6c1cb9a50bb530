namespace ZaldeTix.Explorer
{
    /// <summary>
    /// A table a tree node stands for: its schema and table names on a connection, and their
    /// quoted forms as the connection quotes them (asked when read, since a node made without a
    /// connection carries only nulls).
    /// </summary>
    public class TableInfo
    {
        public string schemaName;
        public string tableName;
        private ConnWrapper connection;

        public TableInfo(string schemaName, string tableName, ConnWrapper connection)
        {
            this.schemaName = schemaName;
            this.tableName = tableName;
            this.connection = connection;
        }

        /// <summary>The schema-qualified name, each part quoted where the database needs it.</summary>
        public string quotedName
        {
            get { return connection.QuoteIfNecessary(schemaName, tableName); }
        }

        public string quotedSchemaName
        {
            get { return schemaName == null || schemaName == "" ? schemaName : connection.QuoteIfNecessary(null, schemaName); }
        }

        public string quotedTableName
        {
            get { return connection.QuoteIfNecessary(null, tableName); }
        }
    }
}
