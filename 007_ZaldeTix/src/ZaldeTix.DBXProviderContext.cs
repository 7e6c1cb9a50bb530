/*
 * Applies the same nested ClassReflect pattern to one SQL class, one platform type-name class, one
 * provider context and a family of metadata writer classes; each reflect class exposes only a
 * parameterless Create. Through FClassParent the reflect objects form chains that follow the C#
 * inheritance. Most writers link to a Custom writer, which in turn links to
 * TDBXBaseMetaDataWriter, while TDBXDb2MetaDataWriter and TDBXOracleMetaDataWriter link straight
 * to the base writer. Each nested static constructor stores its own reflect instance in
 * _TBCLReflect_ before running the outer class's type initializer, and each instance constructor
 * records the outer type's handle. TDBXSQL's reflect object sets no parent and is the root of its
 * own chain.
 */
using System;
using System.CodeDom.Compiler;
using Elrevia.Delphi;
using System.Data.Common;
using System.Security;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ZaldeTix
{
    using CultureInfo = System.Globalization.CultureInfo;

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataWriter")]
    public partial class TDBXSQL
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ClassReflect : Elrevia.Delphi.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds a TDBXSQL through its parameterless constructor and returns it as an Object.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXSQL();
            }
            #endregion

            /// <summary>
            /// Stores this reflect object before forcing TDBXSQL's own type initializer, the order
            /// used throughout this set.
            /// </summary>
            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXSQL).TypeHandle);
            }

            /// <summary>
            /// No FClassParent is set, so this reflect object is a root, like the column root; the
            /// this qualifier makes no difference compared with the other constructors.
            /// </summary>
            public ClassReflect()
            {
                this.FInstanceTypeHandle = typeof(TDBXSQL).TypeHandle;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.ADOPlatformTypeNames")]
    public partial class TADOPlatformTypeNames : TDBXPlatformTypeNames
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXPlatformTypeNames.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds a TADOPlatformTypeNames; it is the only class in this set derived from
            /// TDBXPlatformTypeNames.
            /// </summary>
            public virtual Object Create()
            {
                return new TADOPlatformTypeNames();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TADOPlatformTypeNames).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TADOPlatformTypeNames).TypeHandle;
                // The parent is TDBXPlatformTypeNames' reflect object, matching the C# base class.
                FClassParent = TDBXPlatformTypeNames.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.ADOProviderContext")]
    public partial class TADOProviderContext : TDBXProviderContext
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXProviderContext.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Parameterless factory for TADOProviderContext.
            /// </summary>
            public virtual Object Create()
            {
                return new TADOProviderContext();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                // Makes sure TADOProviderContext's static initialization has run once this reflect
                // object exists.
                RuntimeHelpers.RunClassConstructor(typeof(TADOProviderContext).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TADOProviderContext).TypeHandle;
                // Links to TDBXProviderContext's reflect object, one level up.
                FClassParent = TDBXProviderContext.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXDataStoreMetaDataWriter")]
    public partial class
        TDBXDataStoreCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// First level of the data-store writer pair; TDBXDataStoreMetaDataWriter below derives
            /// from this class.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXDataStoreCustomMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDataStoreCustomMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXDataStoreCustomMetaDataWriter).TypeHandle;
                // Custom writers link straight to TDBXBaseMetaDataWriter's reflect object.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXDataStoreMetaDataWriter")]
    public partial class
        TDBXDataStoreMetaDataWriter : TDBXDataStoreCustomMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXDataStoreCustomMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds the concrete data-store writer, not its Custom base.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXDataStoreMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDataStoreMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXDataStoreMetaDataWriter).TypeHandle;
                // This gives a two-step chain: TDBXDataStoreMetaDataWriter's reflect object points
                // to TDBXDataStoreCustomMetaDataWriter's, which points to
                // TDBXBaseMetaDataWriter's.
                FClassParent = TDBXDataStoreCustomMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXDb2MetaDataWriter")]
    public partial class TDBXDb2MetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// TDBXDb2MetaDataWriter has no Custom class between it and the base writer.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXDb2MetaDataWriter();
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDb2MetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXDb2MetaDataWriter).TypeHandle;
                // Its parent is therefore the base writer's reflect object itself, a one-step
                // chain.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXInformixMetaDataWriter")]
    public partial class
        TDBXInformixCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// First level of the Informix writer pair, derived directly from
            /// TDBXBaseMetaDataWriter.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXInformixCustomMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixCustomMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInformixCustomMetaDataWriter).TypeHandle;
                // Parent is the base writer's reflect object, as for every Custom writer here.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXInformixMetaDataWriter")]
    public partial class
        TDBXInformixMetaDataWriter : TDBXInformixCustomMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXInformixCustomMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds the concrete Informix writer.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXInformixMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInformixMetaDataWriter).TypeHandle;
                // Points to TDBXInformixCustomMetaDataWriter's reflect object, one level below the
                // base writer.
                FClassParent = TDBXInformixCustomMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXInterbaseMetaDataWriter")]
    public partial class
        TDBXInterbaseMetaDataWriter : TDBXInterbaseCustomMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXInterbaseCustomMetaDataWriter.ClassReflect
        {
            #region methods

            /// <summary>
            /// This concrete writer is declared before its Custom base class; C# resolves base
            /// classes regardless of declaration order, so the order has no effect on compilation.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXInterbaseMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInterbaseMetaDataWriter).TypeHandle;
                // Reads the Custom Interbase writer's _TBCLReflect_, which gives the chain
                // concrete writer, then Custom writer, then base writer.
                FClassParent = TDBXInterbaseCustomMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXInterbaseMetaDataWriter")]
    public partial class
        TDBXInterbaseCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds the Custom Interbase writer that the class above derives from.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXInterbaseCustomMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseCustomMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInterbaseCustomMetaDataWriter).TypeHandle;
                // Links to the base writer's reflect object, closing the Interbase chain.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMsSqlMetaDataWriter")]
    public partial class
        TDBXMsSqlCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// First level of the MsSql writer pair.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXMsSqlCustomMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXMsSqlCustomMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXMsSqlCustomMetaDataWriter).TypeHandle;
                // Parent is TDBXBaseMetaDataWriter's reflect object.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMsSqlMetaDataWriter")]
    public partial class
        TDBXMsSqlMetaDataWriter : TDBXMsSqlCustomMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMsSqlCustomMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds the concrete MsSql writer through its parameterless constructor.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXMsSqlMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXMsSqlMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXMsSqlMetaDataWriter).TypeHandle;
                // For example, a walk up the parents from TDBXMsSqlMetaDataWriter.ClassReflect
                // visits TDBXMsSqlCustomMetaDataWriter.ClassReflect and then
                // TDBXBaseMetaDataWriter.ClassReflect, two steps.
                FClassParent = TDBXMsSqlCustomMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMySqlMetaDataWriter")]
    public partial class
        TDBXMySqlCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// First level of the MySql writer pair.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXMySqlCustomMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXMySqlCustomMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXMySqlCustomMetaDataWriter).TypeHandle;
                // Parent is TDBXBaseMetaDataWriter's reflect object.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMySqlMetaDataWriter")]
    public partial class
        TDBXMySqlMetaDataWriter : TDBXMySqlCustomMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMySqlCustomMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds the concrete MySql writer.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXMySqlMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXMySqlMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXMySqlMetaDataWriter).TypeHandle;
                // Points to the Custom MySql writer's reflect object, mirroring the C# base class.
                FClassParent = TDBXMySqlCustomMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXOracleMetaDataWriter")]
    public partial class TDBXOracleMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Like TDBXDb2MetaDataWriter, TDBXOracleMetaDataWriter has no Custom class in between.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXOracleMetaDataWriter();
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXOracleMetaDataWriter).TypeHandle;
                // Its parent is therefore the base writer's reflect object directly.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXSybaseASAMetaDataWriter")]
    public partial class
        TDBXSybaseASACustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// First level of the SybaseASA writer pair.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXSybaseASACustomMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASACustomMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXSybaseASACustomMetaDataWriter).TypeHandle;
                // Parent is TDBXBaseMetaDataWriter's reflect object.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXSybaseASAMetaDataWriter")]
    public partial class
        TDBXSybaseASAMetaDataWriter : TDBXSybaseASACustomMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXSybaseASACustomMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds the concrete SybaseASA writer.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXSybaseASAMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASAMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXSybaseASAMetaDataWriter).TypeHandle;
                // Points to TDBXSybaseASACustomMetaDataWriter's reflect object.
                FClassParent = TDBXSybaseASACustomMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXSybaseASEMetaDataWriter")]
    public partial class
        TDBXSybaseASECustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXBaseMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// First level of the SybaseASE writer pair; it is kept separate from the SybaseASA
            /// pair above.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXSybaseASECustomMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASECustomMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXSybaseASECustomMetaDataWriter).TypeHandle;
                // Parent is TDBXBaseMetaDataWriter's reflect object.
                FClassParent = TDBXBaseMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXSybaseASEMetaDataWriter")]
    public partial class
        TDBXSybaseASEMetaDataWriter : TDBXSybaseASECustomMetaDataWriter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXSybaseASECustomMetaDataWriter.ClassReflect
        {
            #region ClassReflect methods

            /// <summary>
            /// Builds the concrete SybaseASE writer.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXSybaseASEMetaDataWriter();
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASEMetaDataWriter).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXSybaseASEMetaDataWriter).TypeHandle;
                // Points to TDBXSybaseASECustomMetaDataWriter's reflect object, the last writer
                // chain in this set.
                FClassParent = TDBXSybaseASECustomMetaDataWriter.ClassReflect._TBCLReflect_;
            }
        }
    }
}
