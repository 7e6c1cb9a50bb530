/*
 * Component editor for SQL queries that adds an execute verb after the TDataSetEditor verbs when
 * the query's SQL holds text. GetVerbCount decides whether the verb exists. GetVerb and
 * ExecuteVerb map the first index past the base verbs to it, and executing it runs the query with
 * ExecSQL(false).
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Db;
    using Elrevia.Vcl.SqlExpr;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.FldProp;
    using System;
    using System.ComponentModel;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Component editor 'TSqlQueryEditor'
    /// </summary>
    public partial class TSqlQueryEditor : TDataSetEditor
    {
        static TSqlQueryEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TSqlQueryEditor([In] Component AComponent, [In] IDesigner ADesigner) : base(
                AComponent, ADesigner)
        {
        }
        
        /// <summary>
        /// Method 'TSqlQueryEditor.ExecuteVerb'
        /// </summary>
        public override void ExecuteVerb([In] int Index)
        {
            // For example, with 3 base verbs, indexes 0 to 2 go to the base editor, and index 3 is
            // reduced to 0, the execute verb; higher indexes do nothing.
            if (Index <= (base.GetVerbCount() - 1))
            {
                base.ExecuteVerb(Index);
            }
            else
            {
                Index -= base.GetVerbCount();
                if (Index == 0)
                {
                    ((this.Component as Elrevia.Vcl.SqlExpr.TSQLQuery)).ExecSQL(false);
                }
            }
        }
        
        /// <summary>
        /// Method 'TSqlQueryEditor.GetVerb'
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
                // Any index beyond the execute verb leaves Result null.
                if (Index == 0)
                {
                    Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit), "Elrevia.Vcl.Design.DsnDBCst:SCommandExecute");
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Method 'TSqlQueryEditor.GetVerbCount'
        /// </summary>
        public override int GetVerbCount()
        {
            int Result = default(int);
            Result = base.GetVerbCount();
            // There are two tests. The SQL list must have at least one line, and its comma-joined
            // text must still contain characters once every comma is removed, so a text made of
            // nothing but commas adds no verb.
            if (((this.Component as Elrevia.Vcl.SqlExpr.TSQLQuery)).SQL.Count > 0)
            {
                if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.StringReplace(((this.Component as Elrevia.Vcl.SqlExpr.TSQLQuery)).SQL.CommaText, ",", "", default(TReplaceFlags)), "") != 0)
                {
                    Result++;
                }
            }
            return Result;
        }
    }
}
