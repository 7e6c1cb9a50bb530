/*
 * Defines class references for the Firebird metadata reader types and a type-filter cursor. Each
 * Meta class keeps one static Instance and records the type it stands for in FInstanceTypeHandle.
 * It links to its parent's Meta Instance through FClassParent, so the reference chain mirrors the
 * inheritance chain. Its virtual factory method builds a new object of the recorded type. A
 * derived Meta overrides that method, so a call through a parent reference yields the derived
 * type.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXFirebirdMetaDataReader")]
    public partial class TDBXFirebirdCustomMetaDataReader : TDBXBaseMetaDataReader
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTDBXFirebirdCustomMetaDataReader : TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader
        {
            /// <summary>
            /// Singleton set by the static constructor. MetaTDBXFirebirdMetaDataReader hides it
            /// with its own Instance, so the object a caller gets depends on which Meta type it
            /// names.
            /// </summary>
            public static MetaTDBXFirebirdCustomMetaDataReader Instance;

            public MetaTDBXFirebirdCustomMetaDataReader()
            {
                // When a derived Meta is constructed, this base constructor runs first. The
                // derived constructor then overwrites both fields with its own type and parent.
                FInstanceTypeHandle = typeof(TDBXFirebirdCustomMetaDataReader).TypeHandle;
                FClassParent = TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader.Instance;
            }

            static MetaTDBXFirebirdCustomMetaDataReader()
            {
                Instance = new MetaTDBXFirebirdCustomMetaDataReader();
            }

            /// <summary>
            /// Virtual so that MetaTDBXFirebirdMetaDataReader can override it. Called through a
            /// reference typed as this class, it then builds the derived reader.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result;
                Result = new TDBXFirebirdCustomMetaDataReader();
                return Result;
            }
        }
    }

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXFirebirdMetaDataReader")]
    public partial class TDBXFirebirdTypeFilterCursor : TDBXCustomMetaDataTable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTDBXFirebirdTypeFilterCursor : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable
        {
            public static MetaTDBXFirebirdTypeFilterCursor Instance;

            public MetaTDBXFirebirdTypeFilterCursor()
            {
                FInstanceTypeHandle = typeof(TDBXFirebirdTypeFilterCursor).TypeHandle;
                FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
            }

            static MetaTDBXFirebirdTypeFilterCursor()
            {
                Instance = new MetaTDBXFirebirdTypeFilterCursor();
            }

            /// <summary>
            /// Unlike the other factory methods here, it takes arguments and is protected internal.
            /// It passes all nine arguments to the cursor constructor in the same order, so it
            /// cannot stand in for the no-argument form.
            /// </summary>
            protected internal virtual object __n44d8890f883820620ec58307( [In] TDBXFirebirdCustomMetaDataReader Provider,  [In] string MetadataCollectionName,  [In] TDBXValueType[] Columns,  [In] TDBXTable Cursor,  [In] int OrdinalTypeName,  [In] int OrdinalFieldType,  [In] int OrdinalSubType,  [In] int OrdinalScale,  [In] int OrdinalDefaultValue)
            {
                object Result;
                Result = new TDBXFirebirdTypeFilterCursor( Provider,  MetadataCollectionName,  Columns,  Cursor,  OrdinalTypeName,  OrdinalFieldType,  OrdinalSubType,  OrdinalScale,  OrdinalDefaultValue);
                return Result;
            }
        }

        public partial class Tibase_const
        {
            [CLSCompliant(false)]
            [ComVisible(false)]
            public class MetaTibase_const : Elrevia.Delphi.ClassReference
            {
                public static MetaTibase_const Instance;

                public MetaTibase_const()
                {
                    FInstanceTypeHandle = typeof(TDBXFirebirdTypeFilterCursor.Tibase_const).TypeHandle;
                }

                static MetaTibase_const()
                {
                    Instance = new MetaTibase_const();
                }

                public virtual object __n44d8890f883820620ec58307()
                {
                    object Result;
                    Result = new TDBXFirebirdTypeFilterCursor.Tibase_const();
                    return Result;
                }
            }
        }
    }

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXFirebirdMetaDataReader")]
    public partial class TDBXFirebirdMetaDataReader : TDBXFirebirdCustomMetaDataReader
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTDBXFirebirdMetaDataReader : TDBXFirebirdCustomMetaDataReader.MetaTDBXFirebirdCustomMetaDataReader
        {
            /// <summary>
            /// Declared with new, hiding the parent Meta's Instance, so
            /// MetaTDBXFirebirdMetaDataReader.Instance and
            /// MetaTDBXFirebirdCustomMetaDataReader.Instance are distinct objects.
            /// </summary>
            public new static MetaTDBXFirebirdMetaDataReader Instance;

            public MetaTDBXFirebirdMetaDataReader()
            {
                FInstanceTypeHandle = typeof(TDBXFirebirdMetaDataReader).TypeHandle;
                // Points at the custom reader's Meta singleton, so the parent link goes one level
                // up rather than to the base reader.
                FClassParent = TDBXFirebirdCustomMetaDataReader.MetaTDBXFirebirdCustomMetaDataReader.Instance;
            }

            static MetaTDBXFirebirdMetaDataReader()
            {
                Instance = new MetaTDBXFirebirdMetaDataReader();
            }

            /// <summary>
            /// Overrides the custom reader's factory, so code holding this object through the
            /// parent Meta type still gets a TDBXFirebirdMetaDataReader.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object Result;
                Result = new TDBXFirebirdMetaDataReader();
                return Result;
            }
        }
    }
}
