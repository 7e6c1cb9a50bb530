/*
 * Metadata reader that answers each schema query by building a text command and sending it through
 * the context, instead of reading catalog tables itself. Most Fetch methods quote each catalog,
 * schema and object name they are given and join them with dots. They then trim one trailing dot,
 * add a semicolon and hand the text to FetchCollection, which adds the "Dbx.MetaData " prefix and
 * runs it with ExecuteQuery. Data type descriptions and data type population are instead forwarded
 * by reflection to a wrapped inner reader. That reader must be set through InnerReader first, or
 * those two steps return null or do nothing. Column constraints are never queried; an empty table
 * comes back.
 */
namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXDataSnapMetaDataReader")]
    public partial class TDBXDataSnapMetaDataReader : TDBXBaseMetaDataReader
    {
        /// <summary>
        /// Wrapped reader that receives the reflected data type calls; while it is null,
        /// GetDataTypeDescriptions returns null and PopulateDataTypes does nothing.
        /// </summary>
        internal TDBXMetaDataReader FInnerReader;
        
        /// <summary>
        /// Reports a fixed product name string to the base reader.
        /// </summary>
        protected override string GetProductName()
        {
            string result = "Datasnap";
            return result;
        }
        
        /// <summary>
        /// Reads the value of DataTypeDescriptions from the runtime type of the inner reader. The
        /// as cast yields null if that value is not a TDBXDataTypeDescription array, and having no
        /// inner reader also gives null.
        /// </summary>
        protected override ZaldeTix.TDBXDataTypeDescription[] GetDataTypeDescriptions()
        {
            System.Type type;
            System.Reflection.PropertyInfo childProperty;
            ZaldeTix.TDBXDataTypeDescription[] result;
            if (this.FInnerReader != null)
            {
                type = this.FInnerReader.GetType();
                // The binding flags limit the search to non-public instance members, so a public
                // property with this name is not matched.
                childProperty = type.GetProperty("DataTypeDescriptions", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
                result = childProperty.GetValue(this.FInnerReader, null) as ZaldeTix.TDBXDataTypeDescription[];
            }
            else
                result = null;

            return result;
        }
        
        /// <summary>
        /// Passes Hash, Types and Descr unchanged to the inner reader's non-public instance
        /// PopulateDataTypes method. With no inner reader, Hash and Types are left as they were. As
        /// with any MethodInfo.Invoke call, an exception thrown by the target arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        protected override void PopulateDataTypes([System.Runtime.InteropServices.In] TDBXObjectStore Hash, [System.Runtime.InteropServices.In] System.Collections.ArrayList Types, [System.Runtime.InteropServices.In] ZaldeTix.TDBXDataTypeDescription[] Descr)
        {
            if (this.FInnerReader != null)
            {
                System.Type type = this.FInnerReader.GetType();
                System.Reflection.MethodInfo methodInfo = type.GetMethod("PopulateDataTypes", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
                methodInfo.Invoke(this.FInnerReader, new object[] {
                    Hash,
                    Types,
                    Descr});
            }
        }
        
        /// <summary>
        /// Every restricted fetch ends here. The command text gets a prefix, so "GetDataTypes" is
        /// sent as "Dbx.MetaData GetDataTypes" through Context.ExecuteQuery, and its table is
        /// returned as is.
        /// </summary>
        public override TDBXTable FetchCollection([System.Runtime.InteropServices.In] string MetaDataCommand)
        {
            TDBXTable result;
            string CommandText;
            string[] argv;
            CommandText = "Dbx.MetaData ";
            CommandText = System.String.Concat(CommandText, MetaDataCommand);
            // One empty array serves as both extra arguments to ExecuteQuery, so no parameters go
            // with the command.
            argv = new string[0];
            result = this.Context.ExecuteQuery(CommandText, argv, argv);
            return result;
        }
        
        /// <summary>
        /// Builds the restriction apart from the command name so that an empty one can be swapped
        /// for a wildcard. Example: no catalog, schema dbo, name P1 and type FUNCTION give
        /// GetProcedures "dbo"."P1" FUNCTION; as the final text.
        /// </summary>
        public override TDBXTable FetchProcedures([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string ProcedureName, [System.Runtime.InteropServices.In] string ProcedureType)
        {
            TDBXTable result;
            string commandText;
            string restrictionText;
            commandText = "GetProcedures ";
            restrictionText = "";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                restrictionText = System.String.Concat(System.String.Concat(restrictionText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                restrictionText = System.String.Concat(System.String.Concat(restrictionText, "\""), System.String.Concat(Schema, "\"."));
            if (((ProcedureName != null) 
                        && (ProcedureName.Length > 0)))
                restrictionText = System.String.Concat(System.String.Concat(restrictionText, "\""), System.String.Concat(ProcedureName, "\""));
            // Only one dot is removed; it is there when the last name supplied was a catalog or
            // schema, because only those are followed by a dot.
            if (restrictionText.EndsWith("."))
                // Remove any trailing $2E$ characters
                restrictionText = restrictionText.Substring(0, (restrictionText.Length - 1));
            // restrictionText starts as an empty string, so only the length test matters. When no
            // names are given, a quoted percent sign is sent in place of a restriction.
            if (((restrictionText != null) 
                        && (restrictionText.Length > 0)))
                commandText = (commandText + restrictionText);
            else
                commandText = (commandText + "\"%\"");
            // The procedure type, when given, follows a space outside the quotes, after the dotted
            // path.
            if (((ProcedureType != null) 
                        && (ProcedureType.Length > 0)))
                commandText = System.String.Concat(commandText, System.String.Concat(" ", System.String.Concat(ProcedureType, "")));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        /// <summary>
        /// Quotes each supplied part in catalog, schema, procedure, parameter order, with a dot
        /// after every part except the parameter. Example: Procedure P1 alone gives
        /// GetProcedureParameters "P1"; once the dot is trimmed. With every argument empty, the
        /// text is the command name, a space and a semicolon.
        /// </summary>
        public override TDBXTable FetchProcedureParameters([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Procedure, [System.Runtime.InteropServices.In] string Parameter)
        {
            TDBXTable result;
            string commandText;
            commandText = "GetProcedureParameters ";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Schema, "\"."));
            if (((Procedure != null) 
                        && (Procedure.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Procedure, "\"."));
            if (((Parameter != null) 
                        && (Parameter.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Parameter, "\""));
            if (commandText.EndsWith("."))
                // Remove any trailing $2E$ characters
                commandText = commandText.Substring(0, (commandText.Length - 1));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        /// <summary>
        /// Sent without a trailing semicolon, unlike the commands built by the restricted fetches.
        /// </summary>
        public override TDBXTable FetchDataTypes()
        {
            TDBXTable result = this.FetchCollection("GetDataTypes");
            return result;
        }
        
        /// <summary>
        /// Takes no restrictions; the result is whatever table ExecuteQuery returns for the
        /// prefixed command.
        /// </summary>
        public override TDBXTable FetchReservedWords()
        {
            TDBXTable result = this.FetchCollection("GetReservedWords");
            return result;
        }
        
        /// <summary>
        /// The table is quoted without a following dot, so catalog c, schema s and table t give
        /// GetColumns "c"."s"."t"; and the trim only matters when the table is left out.
        /// </summary>
        public override TDBXTable FetchColumns([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table)
        {
            TDBXTable result;
            string commandText;
            commandText = "GetColumns ";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Schema, "\"."));
            if (((Table != null) 
                        && (Table.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Table, "\""));
            if (commandText.EndsWith("."))
                // Remove any trailing $2E$ characters
                commandText = commandText.Substring(0, (commandText.Length - 1));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        /// <summary>
        /// Uses the same restriction layout as FetchColumns under GetIndexes. A skipped middle part
        /// simply adds nothing, so catalog c and table t give GetIndexes "c"."t"; as the command.
        /// </summary>
        public override TDBXTable FetchIndexes([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table)
        {
            TDBXTable result;
            string commandText;
            commandText = "GetIndexes ";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Schema, "\"."));
            if (((Table != null) 
                        && (Table.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Table, "\""));
            if (commandText.EndsWith("."))
                // Remove any trailing $2E$ characters
                commandText = commandText.Substring(0, (commandText.Length - 1));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        public override TDBXTable FetchIndexColumns([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table, [System.Runtime.InteropServices.In] string Index)
        {
            TDBXTable result;
            string commandText;
            commandText = "GetIndexColumns ";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Schema, "\"."));
            if (((Table != null) 
                        && (Table.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Table, "\""));
            if (commandText.EndsWith("."))
                // Remove any trailing $2E$ characters
                commandText = commandText.Substring(0, (commandText.Length - 1));
            if (((Index != null) 
                        && (Index.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, " \""), System.String.Concat(Index, "\""));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        /// <summary>
        /// Follows the FetchProcedures pattern, but an empty restriction becomes a pair of empty
        /// quotes instead of a wildcard. So no names with type TABLE give GetTables "" TABLE; as
        /// the command.
        /// </summary>
        public override TDBXTable FetchTables([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string TableName, [System.Runtime.InteropServices.In] string TableType)
        {
            TDBXTable result;
            string commandText;
            string restrictionText;
            commandText = "GetTables ";
            restrictionText = "";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                restrictionText = System.String.Concat(System.String.Concat(restrictionText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                restrictionText = System.String.Concat(System.String.Concat(restrictionText, "\""), System.String.Concat(Schema, "\"."));
            if (((TableName != null) 
                        && (TableName.Length > 0)))
                restrictionText = System.String.Concat(System.String.Concat(restrictionText, "\""), System.String.Concat(TableName, "\""));
            if (restrictionText.EndsWith("."))
                // Remove any trailing $2E$ characters
                restrictionText = restrictionText.Substring(0, (restrictionText.Length - 1));
            if (((restrictionText != null) 
                        && (restrictionText.Length > 0)))
                commandText = (commandText + restrictionText);
            else
                commandText = (commandText + "\"\"");
            // The table type sits after a space outside the quotes and is not quoted itself.
            if (((TableType != null) 
                        && (TableType.Length > 0)))
                commandText = System.String.Concat(commandText, System.String.Concat(" ", System.String.Concat(TableType, "")));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        /// <summary>
        /// Returns an empty cursor named ColumnConstraints whose columns come from
        /// CreateColumnConstraintsColumns, so callers still get the expected column layout.
        /// </summary>
        public override TDBXTable FetchColumnConstraints([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table)
        {
            TDBXTable result;
            TDBXValueType[] types;
            types = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
            // Currently there's no attempt to go against the MetaData tables
            result = new TDBXEmptyTableCursor("ColumnConstraints", types);
            return result;
        }
        
        /// <summary>
        /// Example: catalog C and table T with no schema give GetForeignKeys "C"."T"; because the
        /// missing schema adds nothing between them.
        /// </summary>
        public override TDBXTable FetchForeignKeys([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table)
        {
            TDBXTable result;
            string commandText;
            // Sends the foreign keys server command, restricted here to catalog, schema and
            // table, with no key name.
            commandText = "GetForeignKeys ";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Schema, "\"."));
            if (((Table != null) 
                        && (Table.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Table, "\""));
            if (commandText.EndsWith("."))
                // Remove any trailing $2E$ characters
                commandText = commandText.Substring(0, (commandText.Length - 1));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        /// <summary>
        /// Unlike the other fetches, the table is followed by a dot, since the key name may come
        /// after it. Table T with key FK gives GetForeignKeyColumns "T"."FK"; while table T alone
        /// is trimmed to "T" before the semicolon.
        /// </summary>
        public override TDBXTable FetchForeignKeyColumns([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table, [System.Runtime.InteropServices.In] string ForeignKeyName, [System.Runtime.InteropServices.In] string PrimaryCatalog, [System.Runtime.InteropServices.In] string PrimarySchema, [System.Runtime.InteropServices.In] string PrimaryTable, [System.Runtime.InteropServices.In] string PrimaryKeyName)
        {
            TDBXTable result;
            string commandText;
            commandText = "GetForeignKeyColumns ";
            if (((Catalog != null) 
                        && (Catalog.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Catalog, "\"."));
            if (((Schema != null) 
                        && (Schema.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Schema, "\"."));
            if (((Table != null) 
                        && (Table.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(Table, "\"."));
            if (((ForeignKeyName != null) 
                        && (ForeignKeyName.Length > 0)))
                commandText = System.String.Concat(System.String.Concat(commandText, "\""), System.String.Concat(ForeignKeyName, "\""));
            if (commandText.EndsWith("."))
                // Remove any trailing $2E$ characters
                commandText = commandText.Substring(0, (commandText.Length - 1));
            commandText = (commandText + ";");
            result = this.FetchCollection(commandText);
            return result;
        }
        
        /// <summary>
        /// Hidden from designer property lists by Browsable(false). Setting it decides whether
        /// GetDataTypeDescriptions and PopulateDataTypes delegate or fall back.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ZaldeTix.TDBXMetaDataReader InnerReader
        {
            get
            {
                TDBXMetaDataReader result = this.FInnerReader;
                return result;
            }
            set
            {
                this.FInnerReader = value;
            }
        }
        /// <summary>
        /// Runs the type initializer of the unit class before this reader type is first used.
        /// </summary>
        static TDBXDataSnapMetaDataReader()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataSnapMetaDataReader).TypeHandle);
        }
    }
}
