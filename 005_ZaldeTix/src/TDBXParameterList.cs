/*
 * Keeps a command's parameters in an ordered list and finds them by ordinal or by name. Every
 * parameter added or set is attached to one shared parameter row. That row comes from the
 * constructor or is created from the command on the first AddParameter or SetParameter. Lookup by
 * name resolves an ordinal through the list, then goes through the same range check as lookup by
 * ordinal. Dispose frees the row and the list once, guarded by a flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix {
    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public partial class TDBXParameterList : IDisposable {
        /// <summary>
        /// Ordered storage of the parameters; an ordinal is an index into it.
        /// </summary>
        internal TDBXValueTypeList FValueTypes;
        internal TDBXCommand FCommand;
        /// <summary>
        /// Row shared by all attached parameters; Dispose frees it.
        /// </summary>
        internal TDBXRow FParameterRow;
        protected internal TDBXContext FDBXContext;
        /// <summary>
        /// Set by Dispose so that a second call frees nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// An unknown name fails only if the ordinal returned by GetOrdinal falls outside
        /// 0..Count-1, in which case the range check throws.
        /// </summary>
        internal TDBXParameter GetParameterByName([In]string Name) {
            TDBXParameter Result = default(TDBXParameter);
            Result = GetParameterByOrdinal(GetOrdinal(Name));
            return Result;
        }

        /// <summary>
        /// Always throws TDBXError with code 8 and the ordinal formatted into the resource message;
        /// it never returns normally.
        /// </summary>
        internal void InvalidOrdinal(int Ordinal) {
                throw new TDBXError(8, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidOrdinal"), new object[] { Ordinal }));
        }

        /// <summary>
        /// Goes through the indexer, so an out-of-range ordinal throws before SetParameter is
        /// called.
        /// </summary>
        protected void SetPendingOutParameter([In]int Ordinal) {
            TDBXParameter Parameter;
            Parameter = this[Ordinal];
            Parameter.SetParameter();
        }

        /// <summary>
        /// Can be null for a list built from a command before any parameter has been added or set.
        /// </summary>
        protected virtual TDBXRow GetRow() {
            TDBXRow Result = default(TDBXRow);
            Result = FParameterRow;
            return Result;
        }

        /// <summary>
        /// The row stays null here and is created lazily from Command when the first parameter is
        /// added or set.
        /// </summary>
        protected internal TDBXParameterList(TDBXContext DBXContext, TDBXCommand Command) {
            FDBXContext = DBXContext;
            FCommand = Command;
            FValueTypes = new TDBXValueTypeList();
        }

        /// <summary>
        /// With Count 3, ordinals 0 to 2 pass, while -1 or 3 throw. The `as` cast yields null for
        /// an entry that is not a TDBXParameter.
        /// </summary>
        protected internal virtual TDBXParameter GetParameterByOrdinal([In]int Ordinal) {
            TDBXParameter Result = default(TDBXParameter);
            TDBXValueType Value = default(TDBXValueType);
            if (Ordinal < 0 || Ordinal >= Count) {
                InvalidOrdinal(Ordinal);
            }
            Value = FValueTypes[Ordinal];
            Result = (Value == null ? null : Value as TDBXParameter);
            return Result;
        }

        protected internal virtual int GetCount() {
            int Result = default(int);
            // Returns 0 when the list is null, for example after Dispose has set it to null.
            Result = FValueTypes == null ? 0 : FValueTypes.Count;
            return Result;
        }

        /// <summary>
        /// Uses a row supplied by the caller and has no command, so SetParameter never creates a
        /// row for this list.
        /// </summary>
        public TDBXParameterList(TDBXContext DBXContext, TDBXRow DBXRow) {
            FDBXContext = DBXContext;
            FParameterRow = DBXRow;
            FValueTypes = new TDBXValueTypeList();
        }

        [TIdentifierAttribute("Destroy")]
        public virtual void Dispose() {
            if (!Disposed_) {
                // FreeAndNil takes an object reference, so each field is copied to a local and the
                // nulled local is written back.
                object Row = FParameterRow;
                SysUtils.FreeAndNil(ref Row);
                FParameterRow = Row as TDBXRow;
                object ValueTypes = FValueTypes;
                SysUtils.FreeAndNil(ref ValueTypes);
                FValueTypes = ValueTypes as TDBXValueTypeList;
                Disposed_ = true;
            }
        }

        public virtual void SetCount([In]int Count) {
            FValueTypes.SetCount(Count);
        }

        /// <summary>
        /// The first add creates the shared row, and later adds reuse it. Appending gives the new
        /// parameter the ordinal equal to the previous Count.
        /// </summary>
        public virtual void AddParameter(TDBXParameter Parameter) {
            if (FParameterRow == null) {
                FParameterRow = FCommand.CreateParameterRow();
            }
            Parameter.SetDbxRow(FParameterRow);
            FValueTypes.Add(Parameter);
        }

        /// <summary>
        /// A row is created only when a command is present; otherwise the existing row, possibly
        /// null, is attached.
        /// </summary>
        public virtual void SetParameter([In]int Ordinal, [In]TDBXParameter Parameter) {
            if (FParameterRow == null && FCommand != null) {
                FParameterRow = FCommand.CreateParameterRow();
            }
            Parameter.SetDbxRow(FParameterRow);
            FValueTypes.SetValueType(Ordinal, Parameter);
        }

        /// <summary>
        /// Unlike AddParameter and SetParameter, this method does not attach the parameter to the
        /// shared row.
        /// </summary>
        public virtual void InsertParameter(int Ordinal, TDBXParameter Parameter) {
            FValueTypes.Insert(Ordinal, Parameter);
        }

        /// <summary>
        /// Looks the entry up by its ordinal and removes that entry from the list.
        /// </summary>
        public virtual void RemoveParameter(int Ordinal) {
            FValueTypes.Remove(FValueTypes[Ordinal]);
        }

        public virtual void RemoveParameter(TDBXParameter Parameter) {
            FValueTypes.Remove(Parameter.Ordinal);
        }

        /// <summary>
        /// Does nothing when the list is null.
        /// </summary>
        public virtual void ClearParameters() {
            if (FValueTypes != null) {
                FValueTypes.Clear();
            }
        }

        /// <summary>
        /// Does nothing when the list is null.
        /// </summary>
        public virtual void RemoveParameters() {
            if (FValueTypes != null) {
                FValueTypes.RemoveAll();
            }
        }

        public virtual int GetOrdinal([In]string Name) {
            int Result = default(int);
            Result = FValueTypes.GetOrdinal(Name);
            return Result;
        }

        /// <summary>
        /// Reading counts the entries; writing resizes the list through SetCount.
        /// </summary>
        [Browsable(false)]
        public int Count {
            get {
                int Result = default(int);
                Result = GetCount();
                return Result;
            }
            [param: In]
            set {
                SetCount(value);
            }
        }

        /// <summary>
        /// Both indexers share the name "Parameter". The ordinal indexer throws TDBXError for an
        /// out-of-range ordinal.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Parameter")]
[Browsable(false)]
        public TDBXParameter this[[In]int Ordinal] {
            get {
                TDBXParameter Result = default(TDBXParameter);
                Result = GetParameterByOrdinal(Ordinal);
                return Result;
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Parameter")]
[Browsable(false)]
        public TDBXParameter this[[In]string Name] {
            get {
                TDBXParameter Result = default(TDBXParameter);
                Result = GetParameterByName(Name);
                return Result;
            }
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4)]
        public static string ClassName(ci Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4)]
        public static bool ClassNameIs(ci Self, [In]string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ci Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4)]
        public static Type ClassInfo(ci Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4)]
        public static bool InheritsFrom(ci Self, Elrevia.Delphi.ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(ci Self, [In]string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4)]
        public static string MethodName(ci Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the DBXCommon unit's class constructor before this type is first used.
        /// </summary>
        static TDBXParameterList() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle); }

        /// <summary>
        /// Leaves every field null, so Count is 0 and the clear and remove-all methods do nothing.
        /// </summary>
        public TDBXParameterList() {
        }
    }
}
