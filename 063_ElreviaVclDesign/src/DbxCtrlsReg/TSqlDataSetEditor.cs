/*
 * Component editor for SQL datasets. It adds an execute-command verb after the TDataSetEditor
 * verbs, shown only when CommandText is set, and offers EditCommandText for editing the command in
 * the SQL editor. GetVerbCount decides whether the extra verb exists, and GetVerb and ExecuteVerb
 * map the first index past the base verbs to it.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Db;
    using Elrevia.Vcl.SqlExpr;
    using Elrevia.Vcl.Design.SqlEdit;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.FldProp;
    using System;
    using System.ComponentModel;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Component editor 'TSqlDataSetEditor'
    /// </summary>
    public partial class TSqlDataSetEditor : TDataSetEditor
    {
        static TSqlDataSetEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TSqlDataSetEditor([In] Component AComponent, [In] IDesigner ADesigner) : 
                base(AComponent, ADesigner)
        {
        }
        
        /// <summary>
        /// Method 'TSqlDataSetEditor.ExecuteVerb'
        /// </summary>
        public override void ExecuteVerb([In] int Index)
        {
            // Indexes up to the base count minus one go to the base editor. For example, with 3
            // base verbs, index 3 becomes 0 after the subtraction and runs the command with
            // ExecSQL(false).
            if (Index <= (base.GetVerbCount() - 1))
            {
                base.ExecuteVerb(Index);
            }
            else
            {
                Index -= base.GetVerbCount();
                if (Index == 0)
                {
                    ((this.Component as Elrevia.Vcl.SqlExpr.TSQLDataSet)).ExecSQL(false);
                }
            }
        }
        
        /// <summary>
        /// Method 'TSqlDataSetEditor.GetVerb'
        /// </summary>
        public override string GetVerb([In] int Index)
        {
            string Result = default(string);
            if (Index <= (base.GetVerbCount() - 1))
            {
                Result = base.GetVerb(Index);
            }
            else
            {
                Index -= base.GetVerbCount();
                if (Index == 0)
                {
                    // An index past the execute verb leaves Result null.
                    Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit), "Elrevia.Vcl.Design.DsnDBCst:SCommandExecute");
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Method 'TSqlDataSetEditor.GetVerbCount'
        /// </summary>
        public override int GetVerbCount()
        {
            int Result = default(int);
            Result = base.GetVerbCount();
            // CommandText is compared with a single space. An empty CommandText, or one that is
            // exactly " ", adds no verb, while "select * from t" adds one.
            if (Elrevia.Delphi.Units.System.CompareStr(((this.Component as Elrevia.Vcl.SqlExpr.TSQLDataSet)).CommandText, " ") > 0)
            {
                Result++;
            }
            return Result;
        }
        
        /// <summary>
        /// Method 'TSqlDataSetEditor.EditCommandText'
        /// </summary>
        public bool EditCommandText([In] TSQLDataSet ds)
        {
            bool Result = default(bool);
            TSQLConnection conn;
            string query;
            string schemaName;
            string quoteChar;
            // query is the working copy passed to EditSQL by reference, and the dataset's
            // CommandText is replaced only if the editor is confirmed.
            query = ds.CommandText;
            conn = ds.SQLConnection;
            // The connection is opened so that the table-name and field-name callbacks can query
            // it, and it is left connected afterwards.
            conn.Connected = true;
            quoteChar = ((TCustomSQLDataSet) ds).GetQuoteChar();
            schemaName = null;
            if (Elrevia.Delphi.Units.System.CompareStr(ds.CommandText, "") != 0)
            {
                // The table name parsed from the existing command is passed to EditSQL as its
                // start table; when the command is empty it stays null.
                schemaName = Elrevia.Vcl.DBCommon.Unit.GetTableNameFromSQL(ds.CommandText);
            }
            // The connection's GetTableNames and GetFieldNames are wrapped as delegates so the
            // editor can list tables and fields. No quote-needed predicate is passed, and the
            // dataset's SchemaName becomes the editor's table name filter.
            if (Elrevia.Vcl.Design.SqlEdit.Unit.EditSQL(ref query, new Elrevia.Vcl.Design.SqlEdit.TGetTableNamesProc(conn.GetTableNames), new Elrevia.Vcl.Design.SqlEdit.TGetFieldNamesProc(conn.GetFieldNames), schemaName, quoteChar, null, ((TCustomSQLDataSet) ds).SchemaName) == true)
            {
                ds.CommandText = query;
            }
            // Returns true whether the editor was confirmed or cancelled.
            Result = true;
            return Result;
        }
    }
}
