/*
 * Component editor for stored procedures that adds an execute verb after the TDataSetEditor verbs
 * once a procedure name is set. GetVerbCount decides whether the verb exists. GetVerb and
 * ExecuteVerb map the first index past the base verbs to it, and executing it calls ExecProc on
 * the component.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Db;
    using Elrevia.Vcl.SqlExpr;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.FldProp;
    using System;
    using System.ComponentModel;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Component editor 'TSqlStoredProcEditor'
    /// </summary>
    public partial class TSqlStoredProcEditor : TDataSetEditor
    {
        static TSqlStoredProcEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TSqlStoredProcEditor([In] Component AComponent, [In] IDesigner ADesigner) : 
                base(AComponent, ADesigner)
        {
        }
        
        /// <summary>
        /// Method 'TSqlStoredProcEditor.ExecuteVerb'
        /// </summary>
        public override void ExecuteVerb([In] int Index)
        {
            // With 3 base verbs, index 3 becomes 0 after the base count is subtracted and runs the
            // procedure; higher indexes do nothing.
            if (Index <= (base.GetVerbCount() - 1))
            {
                base.ExecuteVerb(Index);
            }
            else
            {
                Index -= base.GetVerbCount();
                if (Index == 0)
                {
                    ((this.Component as Elrevia.Vcl.SqlExpr.TSQLStoredProc)).ExecProc();
                }
            }
        }
        
        /// <summary>
        /// Method 'TSqlStoredProcEditor.GetVerb'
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
                // An index past the execute verb leaves Result null.
                if (Index == 0)
                {
                    Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit), "Elrevia.Vcl.Design.DsnDBCst:SCommandExecute");
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Method 'TSqlStoredProcEditor.GetVerbCount'
        /// </summary>
        public override int GetVerbCount()
        {
            int Result = default(int);
            Result = base.GetVerbCount();
            // The name is compared with a single space, so an empty name, or one that is exactly "
            // ", adds no verb, while "GET_ORDERS" adds one.
            if (Elrevia.Delphi.Units.System.CompareStr(((this.Component as Elrevia.Vcl.SqlExpr.TSQLStoredProc)).StoredProcName, " ") > 0)
            {
                Result++;
            }
            return Result;
        }
    }
}
