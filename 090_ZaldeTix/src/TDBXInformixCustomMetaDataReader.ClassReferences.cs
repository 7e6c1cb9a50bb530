/*
 * Builds class references for the Informix metadata reader and five of its nested types, so that
 * generic code can create those objects from a reference rather than by calling a constructor.
 * Each reference's instance constructor records the type handle of the type it builds. Every
 * reference except ParameterClass also links FClassParent to its base type's reference, so the
 * chain of references follows the inheritance chain. Each static constructor first creates one
 * object of the reference class and then forces the built type's static constructor to run. Each
 * Create method only calls the matching constructor and returns the result as object, so callers
 * must cast it.
 */
using System;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXInformixMetaDataReader")]
    public partial class TDBXInformixCustomMetaDataReader : TDBXBaseMetaDataReader
    {
        /// <summary>
        /// Its Create builds a TDBXInformixCustomMetaDataReader with no arguments, and its parent
        /// link is the base reader's MetaTDBXBaseMetaDataReader.Instance.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class ReaderClass : TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader
        { // TClassType
            public ReaderClass()
            { // TClassType.Create
                // The type handle ties this reference to the reader type. FClassParent mirrors
                // TDBXInformixCustomMetaDataReader deriving from TDBXBaseMetaDataReader, so
                // changing the reader's base class means changing this line as well.
                FInstanceTypeHandle = typeof(TDBXInformixCustomMetaDataReader).TypeHandle;
                FClassParent = TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader.Instance;
            }

            /// <summary>
            /// Runs once, the first time ReaderClass is used. The assignment comes before the
            /// reader's static constructor is forced, so anything that constructor reaches through
            /// this field already finds it set.
            /// </summary>
            static ReaderClass()
            { // TClassType.Create
                u = new TDBXInformixCustomMetaDataReader.ReaderClass();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixCustomMetaDataReader).TypeHandle);
            }

            /// <summary>
            /// Each call returns a new, separate reader typed as object. Callers cast it back to
            /// the reader type.
            /// </summary>
            public virtual object Create()
            {
                object ao;
                ao = new TDBXInformixCustomMetaDataReader();
                return ao;
            }
        }

        public partial class TDBXInformixColumnsCursor : TDBXCustomMetaDataTable
        {
            /// <summary>
            /// Its Create passes the reader, the column descriptors and an inner TDBXTable
            /// unchanged to the columns cursor constructor. Because Create is protected internal,
            /// only code in this assembly or a derived reference can call it.
            /// </summary>
            [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
            public class ColumnsCursorClass : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable
            { // TClassType
                public ColumnsCursorClass()
                { // TClassType.Create
                    FInstanceTypeHandle = typeof(TDBXInformixCustomMetaDataReader.TDBXInformixColumnsCursor).TypeHandle;
                    FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
                }

                /// <summary>
                /// Same order as the reader reference: the field is set first, then the cursor
                /// type's static constructor is forced.
                /// </summary>
                static ColumnsCursorClass()
                { // TClassType.Create
                    ad = new TDBXInformixCustomMetaDataReader.TDBXInformixColumnsCursor.ColumnsCursorClass();
                    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixCustomMetaDataReader.TDBXInformixColumnsCursor).TypeHandle);
                }

                protected internal virtual object Create([global::System.Runtime.InteropServices.In /* original: const ZaldeTix.DBXInformixMetaDataReader.TDBXInformixCustomMetaDataReader */] TDBXInformixCustomMetaDataReader Reader, [global::System.Runtime.InteropServices.In /* original: ZaldeTix.DBXCommon.TDBXValueType[] */] TDBXValueType[] Columns, [global::System.Runtime.InteropServices.In /* original: const ZaldeTix.DBXCommon.TDBXTable */] TDBXTable Cursor)
                {
                    object ao;
                    ao = new TDBXInformixCustomMetaDataReader.TDBXInformixColumnsCursor(Reader, Columns, Cursor);
                    return ao;
                }
            }
        }

        public partial class TDBXInformixIndexColumnsCursor : TDBXCustomMetaDataTable
        {
            /// <summary>
            /// Same shape as the columns cursor reference. Here the first Create argument is named
            /// Provider but is still a TDBXInformixCustomMetaDataReader, and it is passed straight
            /// through.
            /// </summary>
            [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
            public class IndexColumnsCursorClass : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable
            { // TClassType
                public IndexColumnsCursorClass()
                { // TClassType.Create
                    FInstanceTypeHandle = typeof(TDBXInformixCustomMetaDataReader.TDBXInformixIndexColumnsCursor).TypeHandle;
                    FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
                }

                static IndexColumnsCursorClass()
                { // TClassType.Create
                    ae = new TDBXInformixCustomMetaDataReader.TDBXInformixIndexColumnsCursor.IndexColumnsCursorClass();
                    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixCustomMetaDataReader.TDBXInformixIndexColumnsCursor).TypeHandle);
                }

                protected internal virtual object Create([global::System.Runtime.InteropServices.In /* original: ZaldeTix.DBXInformixMetaDataReader.TDBXInformixCustomMetaDataReader */] TDBXInformixCustomMetaDataReader Provider, [global::System.Runtime.InteropServices.In /* original: ZaldeTix.DBXCommon.TDBXValueType[] */] TDBXValueType[] Columns, [global::System.Runtime.InteropServices.In /* original: const ZaldeTix.DBXCommon.TDBXTable */] TDBXTable Cursor)
                {
                    object ao;
                    ao = new TDBXInformixCustomMetaDataReader.TDBXInformixIndexColumnsCursor(Provider, Columns, Cursor);
                    return ao;
                }
            }
        }

        public partial class TDBXInformixForeignKeyColumnsCursor : TDBXCustomMetaDataTable
        {
            /// <summary>
            /// Same shape again, building a foreign key columns cursor from the reader, the column
            /// descriptors and an inner table.
            /// </summary>
            [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
            public class ForeignKeyColumnsCursorClass : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable
            { // TClassType
                public ForeignKeyColumnsCursorClass()
                { // TClassType.Create
                    FInstanceTypeHandle = typeof(TDBXInformixCustomMetaDataReader.TDBXInformixForeignKeyColumnsCursor).TypeHandle;
                    FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
                }

                static ForeignKeyColumnsCursorClass()
                { // TClassType.Create
                    af = new TDBXInformixCustomMetaDataReader.TDBXInformixForeignKeyColumnsCursor.ForeignKeyColumnsCursorClass();
                    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixCustomMetaDataReader.TDBXInformixForeignKeyColumnsCursor).TypeHandle);
                }

                protected internal virtual object Create([global::System.Runtime.InteropServices.In /* original: const ZaldeTix.DBXInformixMetaDataReader.TDBXInformixCustomMetaDataReader */] TDBXInformixCustomMetaDataReader Reader, [global::System.Runtime.InteropServices.In /* original: ZaldeTix.DBXCommon.TDBXValueType[] */] TDBXValueType[] Columns, [global::System.Runtime.InteropServices.In /* original: const ZaldeTix.DBXCommon.TDBXTable */] TDBXTable Cursor)
                {
                    object ao;
                    ao = new TDBXInformixCustomMetaDataReader.TDBXInformixForeignKeyColumnsCursor(Reader, Columns, Cursor);
                    return ao;
                }
            }
        }

        public partial class TInformixParameter
        {
            /// <summary>
            /// Derives directly from ClassReference and sets no FClassParent, because
            /// TInformixParameter has no class-reference parent here. Its Create takes no
            /// arguments.
            /// </summary>
            [global::System.Runtime.InteropServices.ComVisible(false), global::System.CLSCompliant(false)]
            public class ParameterClass : global::Elrevia.Delphi.ClassReference
            { // TClassType
                public ParameterClass()
                { // TClassType.Create
                    FInstanceTypeHandle = typeof(TDBXInformixCustomMetaDataReader.TInformixParameter).TypeHandle;
                }

                static ParameterClass()
                { // TClassType.Create
                    ag = new TDBXInformixCustomMetaDataReader.TInformixParameter.ParameterClass();
                    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixCustomMetaDataReader.TInformixParameter).TypeHandle);
                }

                public virtual object Create()
                {
                    object ao;
                    ao = new TDBXInformixCustomMetaDataReader.TInformixParameter();
                    return ao;
                }
            }
        }

        public partial class TDBXInformixProcedureParametersCursor : TDBXCustomMetaDataTable
        {
            /// <summary>
            /// Unlike the other cursor references, its Create is public and takes an extra string
            /// Parameter as its third argument. That string goes to the cursor constructor in the
            /// same position.
            /// </summary>
            [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
            public class ProcedureParametersCursorClass : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable
            { // TClassType
                public ProcedureParametersCursorClass()
                { // TClassType.Create
                    FInstanceTypeHandle = typeof(TDBXInformixCustomMetaDataReader.TDBXInformixProcedureParametersCursor).TypeHandle;
                    FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
                }

                static ProcedureParametersCursorClass()
                { // TClassType.Create
                    ah = new TDBXInformixCustomMetaDataReader.TDBXInformixProcedureParametersCursor.ProcedureParametersCursorClass();
                    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixCustomMetaDataReader.TDBXInformixProcedureParametersCursor).TypeHandle);
                }

                public virtual object Create([global::System.Runtime.InteropServices.In /* original: const ZaldeTix.DBXInformixMetaDataReader.TDBXInformixCustomMetaDataReader */] TDBXInformixCustomMetaDataReader Reader, [global::System.Runtime.InteropServices.In /* original: ZaldeTix.DBXCommon.TDBXValueType[] */] TDBXValueType[] Columns, [global::System.Runtime.InteropServices.In /* original: const System.String */] string Parameter, [global::System.Runtime.InteropServices.In /* original: const ZaldeTix.DBXCommon.TDBXTable */] TDBXTable Cursor)
                {
                    object ao;
                    ao = new TDBXInformixCustomMetaDataReader.TDBXInformixProcedureParametersCursor(Reader, Columns, Parameter, Cursor);
                    return ao;
                }
            }
        }
    }
}
