/*
 * Declares class-reference objects for the InterBase metadata reader types and the type-filter
 * cursor. Each Meta class constructor records the type it creates and a parent class reference,
 * forming a chain that mirrors the inheritance. The InterBase reader's reference points to the
 * custom reader's reference r, which points to the base reader's Instance. Each static constructor
 * stores a new reference in a static field, then runs the outer type's static constructor.
 * CreateInstance builds a new object of that type, and the unit class only initializes
 * dependencies.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using ZaldeTix.Units;

    [TUnitName("ZaldeTix.DBXInterbaseMetaDataReader")]
    public partial class TDBXInterbaseCustomMetaDataReader : TDBXBaseMetaDataReader
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTDBXInterbaseCustomMetaDataReader : TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader
        {
            public MetaTDBXInterbaseCustomMetaDataReader()
            {
                // Records which type this reference creates; the parent link below lets code walk
                // up to the base metadata reader.
                FInstanceTypeHandle = typeof(TDBXInterbaseCustomMetaDataReader).TypeHandle;
                FClassParent = TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader.Instance;
            }

            static MetaTDBXInterbaseCustomMetaDataReader()
            {
                // Creates the reference before running the outer static constructor, so r is
                // already set if anything that constructor starts reads it.
                r = new TDBXInterbaseCustomMetaDataReader.MetaTDBXInterbaseCustomMetaDataReader();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseCustomMetaDataReader).TypeHandle);
            }

            /// <summary>
            /// Returns a new custom reader on each call; nothing is cached.
            /// </summary>
            public virtual object CreateInstance()
            {
                object Result;
                Result = new TDBXInterbaseCustomMetaDataReader();
                return Result;
            }
        }
    }

    [TUnitName("ZaldeTix.DBXInterbaseMetaDataReader")]
    public partial class TDBXInterbaseTypeFilterCursor : TDBXCustomMetaDataTable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTDBXInterbaseTypeFilterCursor : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable
        {
            public MetaTDBXInterbaseTypeFilterCursor()
            {
                FInstanceTypeHandle = typeof(TDBXInterbaseTypeFilterCursor).TypeHandle;
                // Makes the generic metadata table's reference the cursor's parent.
                FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
            }

            static MetaTDBXInterbaseTypeFilterCursor()
            {
                s = new TDBXInterbaseTypeFilterCursor.MetaTDBXInterbaseTypeFilterCursor();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseTypeFilterCursor).TypeHandle);
            }

            /// <summary>
            /// Forwards all nine arguments unchanged to the cursor constructor. The caller must
            /// supply the column ordinals for type name, field type, subtype, scale and default
            /// value.
            /// </summary>
            protected internal virtual object CreateInstance(TDBXInterbaseCustomMetaDataReader Provider, string MetadataCollectionName, TDBXValueType[] Columns, TDBXTable Cursor, int OrdinalTypeName, int OrdinalFieldType, int OrdinalSubType, int OrdinalScale, int OrdinalDefaultValue)
            {
                object Result;
                Result = new TDBXInterbaseTypeFilterCursor(Provider, MetadataCollectionName, Columns, Cursor, OrdinalTypeName, OrdinalFieldType, OrdinalSubType, OrdinalScale, OrdinalDefaultValue);
                return Result;
            }
        }

        public partial class Tibase_const
        {
            [CLSCompliant(false)]
            [ComVisible(false)]
            public partial class MetaTibase_const : Elrevia.Delphi.ClassReference
            {
                public MetaTibase_const()
                {
                    // Sets only the instance type; unlike the other references, this one gets no
                    // parent.
                    FInstanceTypeHandle = typeof(TDBXInterbaseTypeFilterCursor.Tibase_const).TypeHandle;
                }

                static MetaTibase_const()
                {
                    ab = new TDBXInterbaseTypeFilterCursor.Tibase_const.MetaTibase_const();
                    RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseTypeFilterCursor.Tibase_const).TypeHandle);
                }

                public virtual object CreateInstance()
                {
                    object Result;
                    Result = new TDBXInterbaseTypeFilterCursor.Tibase_const();
                    return Result;
                }
            }
        }


    }

    [TUnitName("ZaldeTix.DBXInterbaseMetaDataReader")]
    public partial class TDBXInterbaseMetaDataReader : TDBXInterbaseCustomMetaDataReader
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaTDBXInterbaseMetaDataReader : TDBXInterbaseCustomMetaDataReader.MetaTDBXInterbaseCustomMetaDataReader
        {
            public MetaTDBXInterbaseMetaDataReader()
            {
                FInstanceTypeHandle = typeof(TDBXInterbaseMetaDataReader).TypeHandle;
                // Uses r as the parent, so the chain passes through the custom reader before it
                // reaches the base reader.
                FClassParent = TDBXInterbaseCustomMetaDataReader.MetaTDBXInterbaseCustomMetaDataReader.r;
            }

            static MetaTDBXInterbaseMetaDataReader()
            {
                t = new TDBXInterbaseMetaDataReader.MetaTDBXInterbaseMetaDataReader();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseMetaDataReader).TypeHandle);
            }

            /// <summary>
            /// Declared with new, so it hides the base CreateInstance rather than overriding it. A
            /// call through a reference typed as MetaTDBXInterbaseCustomMetaDataReader creates a
            /// custom reader, not this class.
            /// </summary>
            public new virtual object CreateInstance()
            {
                object Result;
                Result = new TDBXInterbaseMetaDataReader();
                return Result;
            }
        }
    }
}

namespace ZaldeTix.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.Units;

    public sealed class DBXInterbaseMetaDataReader
    {

        // static field init
        static DBXInterbaseMetaDataReader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            // Initialization is empty; the call only completes the sequence after the dependency
            // units are initialized.
            DBXInterbaseMetaDataReader.Initialization();
        }
        // end of static field init

        public static void Initialization()
        {
        }
    }
}
