using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Db
{
    /// <summary>
    /// The data set, in no file; written from its callers (the SQL data sets and 063's editors):
    /// Active, which opens and closes the descendant's cursor, Open and Close.
    /// </summary>
    public abstract class TDataSet : Component
    {
        internal bool FActive;

        public TDataSet(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        [DefaultValue(false)]
        public bool Active
        {
            get { return FActive; }
            set
            {
                if (value == FActive) return;
                if (value) OpenCursor(); else CloseCursor();
                FActive = value;
            }
        }

        public void Open() { Active = true; }

        public void Close() { Active = false; }

        protected internal abstract void OpenCursor();

        protected internal abstract void CloseCursor();
    }

    /// <summary>What a data set tells a provider (063's field link editor asks PSIsSQLBased).</summary>
    public interface IProviderSupport
    {
        bool PSIsSQLBased();
    }

    /// <summary>A parameter of a data set's command: its name and value.</summary>
    public class TParam : TCollectionItem
    {
        internal string FName = "";

        public TParam(TCollection Collection) : base(Collection)
        {
        }

        public string Name { get { return FName; } set { FName = value; } }

        [Browsable(false)]
        public object Value { get; set; }

        [CLSCompliant(false), ComVisible(false)]
        public class MetaTParam : TCollectionItem.MetaTCollectionItem
        {
            public static readonly MetaTParam Instance = new MetaTParam();
            public MetaTParam() { FInstanceTypeHandle = typeof(TParam).TypeHandle; }
            public override object __Create(TCollection Collection) { return new TParam(Collection); }
        }
    }

    /// <summary>A data set's parameters (the collection 063's TQueryParamsProperty edits).</summary>
    public class TParams : TOwnedCollection
    {
        public TParams(MarshalByRefObject AOwner) : base(AOwner, TParam.MetaTParam.Instance)
        {
        }
    }

    /// <summary>An index of a table: its name and fields (separated by ';').</summary>
    public class TIndexDef : TCollectionItem
    {
        public TIndexDef(TCollection Collection) : base(Collection)
        {
        }

        public string Name { get; set; }

        public string Fields { get; set; }

        [CLSCompliant(false), ComVisible(false)]
        public class MetaTIndexDef : TCollectionItem.MetaTCollectionItem
        {
            public static readonly MetaTIndexDef Instance = new MetaTIndexDef();
            public MetaTIndexDef() { FInstanceTypeHandle = typeof(TIndexDef).TypeHandle; }
            public override object __Create(TCollection Collection) { return new TIndexDef(Collection); }
        }
    }

    /// <summary>A table's indexes (TSQLTable.IndexDefs, read by 063's field link editor).</summary>
    public class TIndexDefs : TOwnedCollection
    {
        public TIndexDefs(MarshalByRefObject AOwner) : base(AOwner, TIndexDef.MetaTIndexDef.Instance)
        {
        }

        public TIndexDef get_Items(int Index)
        {
            return (TIndexDef)this[Index];
        }
    }
}
