/*
 * Reads a connection's database capabilities once through a metadata command and caches them in
 * fields that read-only properties return. Init creates a command from the connection, runs the
 * "GetDatabase" metadata request, reads the first row and copies each column into a field. The
 * reader and command are freed in a finally block, so they are released even when reading throws.
 * The row's column count decides whether the extended capability set is read and whether the
 * version is recorded as "4.0" or "3.0". The properties only return cached fields, so before Init
 * runs they report nulls, false and zero.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix {
    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public partial class TDBXDatabaseMetaData {
        /// <summary>
        /// Capability cache written only by Init; until then strings are null, flags false and
        /// FMaxCommands zero.
        /// </summary>
        internal string FQuoteChar;
        internal string FProcedureQuoteChar;
        internal bool FSupportsTransactions;
        internal bool FSupportsNestedTransactions;
        internal int FMaxCommands;
        internal bool FSupportsRowSetSize;
        /// <summary>
        /// QuotePrefix, QuoteSuffix, both identifier-case flags and the return-code flag are read
        /// only from rows with ten or more columns, and otherwise keep their defaults.
        /// </summary>
        internal string FQuotePrefix;
        internal string FQuoteSuffix;
        internal bool FSupportsLowerCaseIdentifiers;
        internal bool FSupportsUpperCaseIdentifiers;
        internal bool FSupportsSPReturnCode;
        internal string FMetaDataVersion;
        /// <summary>
        /// Needs both a row of ten or more columns and its own column being present, so it stays
        /// false when either is missing.
        /// </summary>
        internal bool FSupportsParameterMetadata;
        internal bool FSupportsCatalogFunctions;
        /// <summary>
        /// Context handed in by the constructor; Init does not use it.
        /// </summary>
        protected internal TDBXContext FDBXContext;


        /// <summary>
        /// The constructor does not call this, so it must run before the properties report real
        /// values. Calling it again re-queries and overwrites every field it reaches.
        /// </summary>
        internal void Init(TDBXConnection Connection) {
            TDBXReader DBXReader = null;
            TDBXCommand Command = null;
            try {
                Command = Connection.DerivedCreateCommand();
                // The "Dbx.MetaData" command type makes "GetDatabase" a metadata request rather
                // than SQL text.
                Command.CommandType = "Dbx.MetaData";
                Command.Text = "GetDatabase";
                DBXReader = Command.ExecuteQuery();
                // The result of Next is not checked; all reads below come from the first row.
                DBXReader.Next();
                FQuoteChar = DBXReader["QuoteChar"].GetWideString();
                FProcedureQuoteChar = DBXReader["ProcedureQuoteChar"].GetWideString();
                FMaxCommands = DBXReader["MaxCommands"].GetInt32();
                FSupportsTransactions = DBXReader["SupportsTransactions"].GetBoolean();
                FSupportsNestedTransactions = DBXReader["SupportsNestedTransactions"].GetBoolean();
                FSupportsRowSetSize = DBXReader["SupportsRowSetSize"].GetBoolean();
                // Ten columns is the threshold: a 9-column row records "3.0" and skips the block,
                // and a 10-column row records "4.0" and reads the extra fields.
                if (DBXReader.ColumnCount >= 10) {
                    FMetaDataVersion = "4.0";
                    FQuotePrefix = DBXReader["QuotePrefix"].GetWideString();
                    FQuoteSuffix = DBXReader["QuoteSuffix"].GetWideString();
                    FSupportsLowerCaseIdentifiers = DBXReader["SupportsLowerCaseIdentifiers"].GetBoolean();
                    FSupportsUpperCaseIdentifiers = DBXReader["SupportsUpperCaseIdentifiers"].GetBoolean();
                    FSupportsSPReturnCode = DBXReader["SupportsSPReturnCode"].GetBoolean();
                    // FindOrdinal searches ordinals 0 up to the value count and returns -1 when
                    // the name is absent, so the indexer is used only for a column that exists. A
                    // null Values array gives an empty range.
                    if (DBXReader.FindOrdinal("SupportsParameterMetadata", 0, DBXReader.Values == null ? 0 : DBXReader.Values.Length) != -1) {
                        FSupportsParameterMetadata = DBXReader["SupportsParameterMetadata"].GetBoolean();
                    }
                    if (DBXReader.FindOrdinal("SupportsCatalogFunctions", 0, DBXReader.Values == null ? 0 : DBXReader.Values.Length) != -1) {
                        FSupportsCatalogFunctions = DBXReader["SupportsCatalogFunctions"].GetBoolean();
                    }
                } else {
                    FMetaDataVersion = "3.0";
                }
            } finally {
                // The reader is freed before the command that produced it.
                Elrevia.Delphi.TObjectHelper.Free(DBXReader);
                Elrevia.Delphi.TObjectHelper.Free(Command);
            }
        }

        /// <summary>
        /// Stores only the context; the capability fields stay at defaults until Init.
        /// </summary>
        protected internal TDBXDatabaseMetaData(TDBXContext DBXContext) {
            FDBXContext = DBXContext;
        }

        /// <summary>
        /// Returns the value cached by Init, or null if Init has not run.
        /// </summary>
        [Browsable(false)]
        public string QuoteChar {
            get {
                string Result = default(string);
                Result = FQuoteChar;
                return Result;
            }
        }

        [Browsable(false)]
        public string ProcedureQuoteChar {
            get {
                string Result = default(string);
                Result = FProcedureQuoteChar;
                return Result;
            }
        }

        [Browsable(false)]
        public bool SupportsTransactions {
            get {
                bool Result = default(bool);
                Result = FSupportsTransactions;
                return Result;
            }
        }

        [Browsable(false)]
        public bool SupportsNestedTransactions {
            get {
                bool Result = default(bool);
                Result = FSupportsNestedTransactions;
                return Result;
            }
        }

        [Browsable(false)]
        public int MaxCommands {
            get {
                int Result = default(int);
                Result = FMaxCommands;
                return Result;
            }
        }

        [Browsable(false)]
        public bool SupportsRowSetSize {
            get {
                bool Result = default(bool);
                Result = FSupportsRowSetSize;
                return Result;
            }
        }

        [Browsable(false)]
        public string QuotePrefix {
            get {
                string Result = default(string);
                Result = FQuotePrefix;
                return Result;
            }
        }

        [Browsable(false)]
        public string QuoteSuffix {
            get {
                string Result = default(string);
                Result = FQuoteSuffix;
                return Result;
            }
        }

        [Browsable(false)]
        public bool SupportsLowerCaseIdentifiers {
            get {
                bool Result = default(bool);
                Result = FSupportsLowerCaseIdentifiers;
                return Result;
            }
        }

        [Browsable(false)]
        public bool SupportsUpperCaseIdentifiers {
            get {
                bool Result = default(bool);
                Result = FSupportsUpperCaseIdentifiers;
                return Result;
            }
        }

        /// <summary>
        /// "4.0" or "3.0" once Init has run, null before.
        /// </summary>
        [Browsable(false)]
        public string MetaDataVersion {
            get {
                string Result = default(string);
                Result = FMetaDataVersion;
                return Result;
            }
        }

        [Browsable(false)]
        public bool SupportsSPReturnCode {
            get {
                bool Result = default(bool);
                Result = FSupportsSPReturnCode;
                return Result;
            }
        }

        /// <summary>
        /// Also false for a 4.0 row that lacks the SupportsParameterMetadata column.
        /// </summary>
        [Browsable(false)]
        public bool SupportsParameterMetadata {
            get {
                bool Result = default(bool);
                Result = FSupportsParameterMetadata;
                return Result;
            }
        }

        /// <summary>
        /// Also false for a 4.0 row that lacks the SupportsCatalogFunctions column.
        /// </summary>
        [Browsable(false)]
        public bool SupportsCatalogFunctions {
            get {
                bool Result = default(bool);
                Result = FSupportsCatalogFunctions;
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

        /// <summary>
        /// The static helpers take the class as Self and forward to TObjectHelper.
        /// </summary>
        [TMethodAttribute(4)]
        public static string ClassName(cg Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4)]
        public static bool ClassNameIs(cg Self, [In]string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(cg Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4)]
        public static Type ClassInfo(cg Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4)]
        public static bool InheritsFrom(cg Self, Elrevia.Delphi.ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(cg Self, [In]string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4)]
        public static string MethodName(cg Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the DBXCommon unit's class constructor to run before this type is first used, so
        /// unit-level setup happens first.
        /// </summary>
        static TDBXDatabaseMetaData() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle); }
    }
}
