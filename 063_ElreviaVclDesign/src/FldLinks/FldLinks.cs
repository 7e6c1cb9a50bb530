using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Db;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.FldLinks
{
    /// <summary>The FldLinks unit, in no file; its start is run by DbxCtrlsReg's.</summary>
    public class Unit
    {
    }

    /// <summary>
    /// The master/detail link property editor, in no file; written from its caller (DbxCtrlsReg's
    /// TSQLTableFieldLinkProperty): the edited data set and the index and link settings a
    /// descendant reads and writes for it. Its link designer dialog is in no part: Edit is the
    /// property editor's.
    /// </summary>
    public abstract class TFieldLinkProperty : TStringProperty
    {
        public TFieldLinkProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }

        /// <summary>The data set whose property is edited.</summary>
        public TDataSet DataSet { get { return GetComponent(0) as TDataSet; } }

        public override TPropertyAttributes GetAttributes()
        {
            return TPropertyAttributes.paDialog | TPropertyAttributes.paRevertable;
        }

        protected internal abstract void GetFieldNamesForIndex(TStrings List);
        protected internal abstract bool GetIndexBased();
        protected internal abstract TIndexDefs GetIndexDefs();
        protected internal abstract string GetIndexFieldNames();
        protected internal abstract string GetIndexName();
        protected internal abstract string GetMasterFields();
        protected internal abstract void SetIndexFieldNames(string Value);
        protected internal abstract void SetIndexName(string Value);
        protected internal abstract void SetMasterFields(string Value);
    }
}
