// The class references named Class, which the pool and trace drivers', the ADO tables' and the
// dynalink loader's class-reference halves (TDBXPoolDriver.cs, TDBXTraceReader.ClassReference.cs, API.cs,
// TDBXDynalinkDriverLoader.cs ...) derive from and set: each holds the type it stands
// for, and its shared instance __DBX_CLASS__ is the one its static constructor makes, as the halves
// do. The driver's and the loader's Create on a definition are overridden by their subclasses' halves.
using Elrevia.Delphi;

namespace ZaldeTix
{
    partial class TDBXDriver
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// Holds the one instance the rest of the code shares for TDBXDriver. C# runs the
            /// static constructor below before this field is first read, so readers outside that
            /// constructor never see it unassigned.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Stores TDBXDriver's RuntimeTypeHandle in the base's FInstanceTypeHandle and sets no
            /// parent link. Each call makes a new object, so only the one kept in __DBX_CLASS__ is
            /// shared.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDriver).TypeHandle; }
            /// <summary>
            /// Runs once, before the first read of __DBX_CLASS__ or the first new Class(). The
            /// object it makes has already run the instance constructor above, so the shared
            /// instance carries its type handle as soon as the field is assigned.
            /// </summary>
            static Class() { __DBX_CLASS__ = new Class(); }
            /// <summary>The driver is abstract: its subclasses make the instance.</summary>
            public virtual object Create(TDBXDriverDef DriverDef) { return null; }
        }
    }

    partial class TDBXDriverLoader
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// The loader's shared instance. TDBXDynalinkDriverCommonLoader.Class reads it as its
            /// parent link, so it must be set before that class is initialised; reading it triggers
            /// the static constructor below first.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Records TDBXDriverLoader's handle. A subclass constructor runs this first and then
            /// overwrites the handle with its own type's.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDriverLoader).TypeHandle; }
            /// <summary>
            /// Same one-time set-up as the driver's. Subclasses of this Class declare their own
            /// hiding __DBX_CLASS__, so this field always keeps the loader's own instance.
            /// </summary>
            static Class() { __DBX_CLASS__ = new Class(); }
            /// <summary>The loader is abstract: its subclasses make the instance.</summary>
            public virtual object Create() { return null; }
        }
    }

    partial class TDBXCommand
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// TDBXCommand also has the reference class bs in ClassReferences.cs, which records the
            /// same handle. The two are different classes with different objects; only this one
            /// keeps a shared instance.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Sets only the type handle; TDBXCommand.Class has no parent link.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXCommand).TypeHandle; }
            /// <summary>
            /// Created once on first use, like the other shared instances here.
            /// </summary>
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXDelegateConnection
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// Shared instance for TDBXDelegateConnection, set by the static constructor below.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Records TDBXDelegateConnection's handle and no parent.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDelegateConnection).TypeHandle; }
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXReader
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// TDBXDelegateReader.Class's constructor stores this field as its parent. Reading it
            /// from there triggers this class's static constructor first, so the parent link gets
            /// the assigned instance.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Also runs as the first step of every TDBXDelegateReader.Class construction, so the
            /// base handle set here is always overwritten there.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXReader).TypeHandle; }
            /// <summary>
            /// Assigned once. The derived class's new field hides this one without replacing it, so
            /// the two shared instances stay separate.
            /// </summary>
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXDelegateReader
    {
        public partial class Class : TDBXReader.Class
        {
            /// <summary>
            /// The new modifier hides the inherited TDBXReader.Class.__DBX_CLASS__. These are two
            /// static fields, so TDBXDelegateReader.Class.__DBX_CLASS__ yields the delegate
            /// reader's instance and TDBXReader.Class.__DBX_CLASS__ still yields the reader's.
            /// </summary>
            public static new ClassReference __DBX_CLASS__;
            /// <summary>
            /// Trace: new TDBXDelegateReader.Class() first runs the base constructor, which sets
            /// FInstanceTypeHandle to TDBXReader's handle. This body then overwrites it with
            /// TDBXDelegateReader's handle and sets FClassParent to the reader's shared instance.
            /// The object therefore ends up standing for the delegate reader, with the reader as
            /// its parent.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDelegateReader).TypeHandle; FClassParent = TDBXReader.Class.__DBX_CLASS__; }
            /// <summary>
            /// Makes the delegate reader's single shared instance. Its construction reads the
            /// base's field, so the base class is initialised before this assignment completes.
            /// </summary>
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXRow
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// TDBXRow also has the reference class av in ClassReferences.cs, which records the
            /// same handle as a separate object with no shared instance.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Records TDBXRow's handle only; no parent link.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXRow).TypeHandle; }
            /// <summary>
            /// One shared instance, created on first use.
            /// </summary>
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXTraceOutput
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// Shared instance for TDBXTraceOutput.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Handle of TDBXTraceOutput; no parent link is set here.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXTraceOutput).TypeHandle; }
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXDelegateParameterList
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// Shared instance for TDBXDelegateParameterList.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Records TDBXDelegateParameterList's handle.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDelegateParameterList).TypeHandle; }
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXDelegateParameter
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// Shared instance for TDBXDelegateParameter.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Records TDBXDelegateParameter's handle.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDelegateParameter).TypeHandle; }
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXDelegateWritableValue
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// Shared instance for TDBXDelegateWritableValue.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Records TDBXDelegateWritableValue's handle.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDelegateWritableValue).TypeHandle; }
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXDynalinkDriverCommonLoader
    {
        public partial class Class : TDBXDriverLoader.Class
        {
            /// <summary>
            /// Hides TDBXDriverLoader.Class.__DBX_CLASS__ as a separate field. The virtual Create()
            /// inherited from the loader's Class returns null unless another part of this partial
            /// class overrides it.
            /// </summary>
            public static new ClassReference __DBX_CLASS__;
            /// <summary>
            /// As for the delegate reader: the base constructor first sets the loader's handle,
            /// then this body replaces it with TDBXDynalinkDriverCommonLoader's handle and sets the
            /// parent to the loader's shared instance.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXDynalinkDriverCommonLoader).TypeHandle; FClassParent = TDBXDriverLoader.Class.__DBX_CLASS__; }
            /// <summary>
            /// Created once. Reading the loader's field in the constructor initialises the loader's
            /// Class first.
            /// </summary>
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    partial class TDBXRowTable
    {
        public partial class Class : ClassReference
        {
            /// <summary>
            /// Shared instance for TDBXRowTable.
            /// </summary>
            public static ClassReference __DBX_CLASS__;
            /// <summary>
            /// Records TDBXRowTable's handle; there is no parent link, although TDBXRow's reference
            /// is kept separately.
            /// </summary>
            public Class() { FInstanceTypeHandle = typeof(TDBXRowTable).TypeHandle; }
            static Class() { __DBX_CLASS__ = new Class(); }
        }
    }

    // The shared instances of the halves' own class references.
    partial class TDBXPool { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolPropertyNames { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolCommands { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolsTable { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXTracePropertyNames { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXTraceFlagNames { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXTraceWriter { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXConsoleTraceWriter { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolCommand { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolConnection { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolDriver { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolDriverLoader { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolReader { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXPoolRow { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXConsoleTraceOutput { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXFileTraceOutput { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXTraceDriverLoader { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXTraceReader { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXTraceParameterList { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXTraceParameter { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXTraceWritableValue { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDynalinkDriverLoader { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXTableFactory { partial class Class { public static ClassReference __DBX_CLASS__; } }
    partial class TDBXADOTable { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDataRowTable { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDataRowRow { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDataReaderRow { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDataReaderTable { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDataTableRow { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDataTableTable { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDataViewTable { partial class Class { public static new ClassReference __DBX_CLASS__; } }
    partial class TDBXDataViewRow { partial class Class { public static new ClassReference __DBX_CLASS__; } }
}

namespace ZaldeTix
{
    // The bases and shared instances of 006's class-reference halves of the dynalink classes
    // (ZaldeTix.DBXDynalinkReader.pas.cs, ZaldeTix.DBXDynalinkManaged.pas.cs), under their names.
    partial class TDBXReader
    {
        /// <summary>
        /// A second reference class for TDBXReader, separate from TDBXReader.Class. It derives
        /// straight from ClassReference, so it is not part of that Class chain, and it sets no
        /// parent.
        /// </summary>
        public class MetaTDBXReader : ClassReference
        {
            /// <summary>
            /// A static readonly initializer with no static constructor, so the runtime may create
            /// it at any point before first access. It cannot be reassigned afterwards.
            /// </summary>
            public static readonly MetaTDBXReader Instance = new MetaTDBXReader();
            /// <summary>
            /// Records the same TDBXReader handle as TDBXReader.Class, but in a different object.
            /// </summary>
            public MetaTDBXReader() { FInstanceTypeHandle = typeof(TDBXReader).TypeHandle; }
        }
    }

    partial class TDBXDynalinkDriver
    {
        /// <summary>
        /// d stands for TDBXDynalinkDriver and derives straight from ClassReference, with no parent
        /// link.
        /// </summary>
        public class d : ClassReference
        {
            /// <summary>
            /// aa is d's single read-only instance, created by the static initializer.
            /// </summary>
            public static readonly d aa = new d();
            /// <summary>
            /// Records TDBXDynalinkDriver's handle.
            /// </summary>
            public d() { FInstanceTypeHandle = typeof(TDBXDynalinkDriver).TypeHandle; }
        }
    }

    partial class TDBXDynalinkDriverCommonLoader
    {
        /// <summary>
        /// b stands for TDBXDynalinkDriverCommonLoader. Unlike that type's Class above, it does not
        /// derive from the loader's reference and sets no FClassParent.
        /// </summary>
        public class b : ClassReference
        {
            /// <summary>
            /// y is b's single read-only instance.
            /// </summary>
            public static readonly b y = new b();
            /// <summary>
            /// Records the same handle that TDBXDynalinkDriverCommonLoader.Class records.
            /// </summary>
            public b() { FInstanceTypeHandle = typeof(TDBXDynalinkDriverCommonLoader).TypeHandle; }
        }
    }

    partial class TDBXMethodTable { partial class TDBXMethodTableClass { public static TDBXMethodTableClass z; } }
    partial class TDBXDynalinkReader { partial class TDBXDynalinkReaderClass { public static TDBXDynalinkReaderClass ag; } }
    partial class TManagedMethodTable { partial class TManagedMethodTableClass { public static TManagedMethodTableClass ai; } }
    partial class TDBXDynalinkDriverManaged { partial class TDBXDynalinkDriverManagedClass { public static TDBXDynalinkDriverManagedClass ah; } }
    partial class TDBXDynalinkDriverLoader { partial class TDBXDynalinkDriverLoaderClass { public static TDBXDynalinkDriverLoaderClass x; } }
}

namespace ZaldeTix
{
    // The shared instances of 007's class-reference halves of the ADO.NET typed tables and rows
    // (CatalogsTable.cs, DataTypesTable.cs ... ViewsTable.cs) and of the dialect configuration
    // section (DialectConfigurationSection.cs), compiled here.
    partial class TCatalogsTable { partial class MetaClass { public static MetaClass jd; } }
    partial class TCatalogsRow { partial class MetaClass { public static MetaClass je; } }
    partial class TDataTypesTable { partial class MetaClass { public static MetaClass jb; } }
    partial class TDataTypesRow { partial class MetaClass { public static MetaClass jc; } }
    partial class TSchemasTable { partial class MetaClass { public static MetaClass jf; } }
    partial class TSchemasRow { partial class MetaClass { public static MetaClass jg; } }
    partial class TTablesTable { partial class MetaClass { public static MetaClass jh; } }
    partial class TTablesRow { partial class MetaClass { public static MetaClass ji; } }
    partial class TViewsTable { partial class MetaClass { public static MetaClass jj; } }
    partial class TViewsRow { partial class MetaClass { public static MetaClass jk; } }
    partial class TSynonymsTable { partial class MetaClass { public static MetaClass jl; } }
    partial class TSynonymsRow { partial class MetaClass { public static MetaClass jm; } }
    partial class TMetaDataDialectElement { partial class MetaClass { public static MetaClass ix; } }
    partial class TMetaDataDialectCollection { partial class MetaClass { public static MetaClass iy; } }
    partial class TDialectConfigurationSection { partial class MetaClass { public static MetaClass iz; } }
}

namespace ZaldeTix
{
    // The base and shared instances of 007's class-reference halves of the metadata provider and
    // its tables, keys, indexes and columns (DBXMetaDataProvider.ClassReferences.cs, TAdoMetaDataProvider.cs),
    // compiled here: the column's class reference under the name the columns' halves derive from.
    partial class TDBXMetaDataColumn
    {
        /// <summary>
        /// az stands for TDBXMetaDataColumn, directly under ClassReference.
        /// </summary>
        public class az : ClassReference
        {
            /// <summary>
            /// hm is az's one read-only instance, created at type initialisation.
            /// </summary>
            public static readonly az hm = new az();
            /// <summary>
            /// Records TDBXMetaDataColumn's handle; no parent is set.
            /// </summary>
            public az() { FInstanceTypeHandle = typeof(TDBXMetaDataColumn).TypeHandle; }
        }
    }

    partial class TDBXMetaDataProvider { partial class MetaClass { public static MetaClass ic; } }
    partial class TDBXMetaDataTable { partial class MetaClass { public static MetaClass ie; } }
    partial class TDBXMetaDataForeignKey { partial class MetaClass { public static MetaClass ia; } }
    partial class TDBXMetaDataIndex { partial class MetaClass { public static MetaClass ib; } }
    partial class TDBXSqlExecution { partial class MetaClass { public static MetaClass id; } }
    partial class TDBXSingleColumn { partial class MetaClass { public static MetaClass ih; } }
    partial class TDBXUInt64Column { partial class MetaClass { public static MetaClass im; } }
    partial class TDBXUInt8Column { partial class MetaClass { public static MetaClass io; } }
    partial class TDBXObjectColumn { partial class MetaClass { public static MetaClass ig; } }
    partial class TDBXUnicodeCharColumn { partial class MetaClass { public static MetaClass ip; } }
    partial class TDBXUnicodeVarCharColumn { partial class MetaClass { public static MetaClass ir; } }
    partial class TDBXVarBinaryColumn { partial class MetaClass { public static MetaClass it; } }
    partial class TDBXWideVarCharColumn { partial class MetaClass { public static MetaClass iu; } }
    partial class TDBXUnicodeLongColumn { partial class MetaClass { public static MetaClass iq; } }
    partial class TDBXTimeColumn { partial class MetaClass { public static MetaClass ii; } }
    partial class TDBXTimestampColumn { partial class MetaClass { public static MetaClass ij; } }
    partial class TDBXUInt16Column { partial class MetaClass { public static MetaClass ik; } }
    partial class TDBXUInt32Column { partial class MetaClass { public static MetaClass il; } }
    partial class TAdoMetaDataProvider { partial class MetaClass { public static MetaClass ja; } }
}
