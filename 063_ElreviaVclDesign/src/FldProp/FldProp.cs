using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.FldProp
{
    /// <summary>The FldProp unit, in no file; its start is run by DbxCtrlsReg's.</summary>
    public class Unit
    {
    }

    /// <summary>
    /// The DB name property editor, in no file; written from its callers (DbxCtrlsReg's name
    /// editors): a string property whose values are the list its descendant's GetValueList fills,
    /// offered sorted in a drop-down.
    /// </summary>
    public class TDBStringProperty : TStringProperty
    {
        public TDBStringProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }

        public override TPropertyAttributes GetAttributes()
        {
            return TPropertyAttributes.paValueList | TPropertyAttributes.paSortList | TPropertyAttributes.paMultiSelect;
        }

        public virtual void GetValueList(TStrings List)
        {
        }

        public override void GetValues(TGetStrProc Proc)
        {
            TStringList Values = new TStringList();
            try
            {
                GetValueList(Values);
                for (int I = 0; I < Values.Count; I++)
                    Proc(Values[I]);
            }
            finally
            {
                Values.Free();
            }
        }
    }

    /// <summary>
    /// The data sets' component editor, in no file; written from its callers (DbxCtrlsReg's
    /// data set, query and stored procedure editors, which add their verbs after its own). Its
    /// fields editor form is in no part, so its verbs are the component editor's.
    /// </summary>
    public class TDataSetEditor : TComponentEditor
    {
        public TDataSetEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }
    }
}
