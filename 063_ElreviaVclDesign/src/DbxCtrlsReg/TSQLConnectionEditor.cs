/*
 * Component editor for SQL connections that adds one verb, which opens the connection editor,
 * after the verbs of TComponentEditor. GetVerbCount, GetVerb and ExecuteVerb share one indexing
 * scheme. Indexes below the base count go to the base class, and the first index past them is the
 * added verb.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignEditors;
    using System;
    using System.ComponentModel;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Component editor 'TSQLConnectionEditor'
    /// </summary>
    public partial class TSQLConnectionEditor : TComponentEditor
    {
        static TSQLConnectionEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TSQLConnectionEditor([In] Component AComponent, [In] IDesigner ADesigner) : 
                base(AComponent, ADesigner)
        {
        }
        
        /// <summary>
        /// Method 'TSQLConnectionEditor.ExecuteVerb'
        /// </summary>
        public override void ExecuteVerb([In] int Index)
        {
            int ComponentVerbs;
            int DesignerVerbs;
            ComponentVerbs = base.GetVerbCount();
            // For example, with 2 base verbs, indexes 0 and 1 go to the base class. Index 2 gives
            // DesignerVerbs 0 and opens the connection editor, and higher indexes do nothing.
            if (Index < ComponentVerbs)
            {
                base.ExecuteVerb(Index);
            }
            else
            {
                DesignerVerbs = Index - ComponentVerbs;
                if (DesignerVerbs == 0)
                {
                    // The designer is marked modified only when EditConnection returns true, so a
                    // cancelled edit leaves the form unmodified.
                    if (Elrevia.Vcl.Design.DBConnEd.Unit.EditConnection(this.Component as Elrevia.Vcl.SqlExpr.TSQLConnection))
                    {
                        ((IDesigner60) (base.Designer)).Modified();
                    }
                }
            }
        }
        
        /// <summary>
        /// Method 'TSQLConnectionEditor.GetVerb'
        /// </summary>
        public override string GetVerb([In] int Index)
        {
            string Result = default(string);
            int ComponentVerbs;
            int DesignerVerbs;
            int DesignerOffset;
            ComponentVerbs = base.GetVerbCount();
            if (Index < ComponentVerbs)
            {
                Result = base.GetVerb(Index);
            }
            else
            {
                DesignerVerbs = Index - ComponentVerbs;
                DesignerOffset = 0;
                // An index past the added verb leaves Result at its default of null.
                if (DesignerVerbs == (DesignerOffset + 0))
                {
                    Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SqlConst.Unit), "Elrevia.Vcl.SqlConst:SConnectionEditor");
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Method 'TSQLConnectionEditor.GetVerbCount'
        /// </summary>
        public override int GetVerbCount()
        {
            // This must stay in step with GetVerb and ExecuteVerb, which each handle exactly one
            // index past the base verbs.
            return base.GetVerbCount() + 1;
        }
    }
}
