// Class references of the data framework's classes, under the names their units give them (a
// class method takes one as Self). Each holds the type it stands for.
using System;
using Elrevia.Delphi;

namespace ZaldeTix
{
    // ZaldeTix.TClassRegistry ad TClassRegistry.cs
    partial class TClassRegistry
    {
        public partial class ad : ClassReference
        {
            /// <summary>
            /// No shared instance is kept for ad, so each new ad() is a separate object with the
            /// same handle. Being partial, the class can gain members in other parts.
            /// </summary>
            public ad()
            {
                // FInstanceTypeHandle belongs to the ClassReference base. Setting it to
                // TClassRegistry's RuntimeTypeHandle is this constructor's only work, and the same
                // holds for every reference below except TMetaClass.
                FInstanceTypeHandle = typeof(TClassRegistry).TypeHandle;
            }
        }
    }

    // ZaldeTix.TClassRegistryItem ae TClassRegistryItem.cs
    partial class TClassRegistryItem
    {
        public partial class ae : ClassReference
        {
            /// <summary>
            /// ae stands for TClassRegistryItem; new objects are made on each call.
            /// </summary>
            public ae()
            {
                FInstanceTypeHandle = typeof(TClassRegistryItem).TypeHandle;
            }
        }
    }

    // ZaldeTix.TClassRegistryObject ah TClassRegistryObject.cs
    partial class TClassRegistryObject
    {
        public partial class ah : ClassReference
        {
            /// <summary>
            /// ah stands for TClassRegistryObject.
            /// </summary>
            public ah()
            {
                FInstanceTypeHandle = typeof(TClassRegistryObject).TypeHandle;
            }
        }
    }

    // ZaldeTix.TClassRegistryPackageItem af TClassRegistryPackageItem.cs
    partial class TClassRegistryPackageItem
    {
        public partial class af : ClassReference
        {
            /// <summary>
            /// af stands for TClassRegistryPackageItem.
            /// </summary>
            public af()
            {
                FInstanceTypeHandle = typeof(TClassRegistryPackageItem).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXByteReader an ZaldeTix_DbxCommonDriver.cs
    partial class TDBXByteReader
    {
        public partial class an : ClassReference
        {
            /// <summary>
            /// an stands for TDBXByteReader, with no parent link.
            /// </summary>
            public an()
            {
                FInstanceTypeHandle = typeof(TDBXByteReader).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXCallback dk ZaldeTix.DBXJSON.Callback.cs
    partial class TDBXCallback
    {
        public partial class dk : ClassReference
        {
            /// <summary>
            /// dk stands for TDBXCallback.
            /// </summary>
            public dk()
            {
                FInstanceTypeHandle = typeof(TDBXCallback).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXCommand bs TDBXCommand.cs
    partial class TDBXCommand
    {
        public partial class bs : ClassReference
        {
            /// <summary>
            /// bs records TDBXCommand's handle, as TDBXCommand.Class does. Neither class derives
            /// from the other, so they are two unrelated reference types for one class.
            /// </summary>
            public bs()
            {
                FInstanceTypeHandle = typeof(TDBXCommand).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXCommandTypes dy TDBXCommandTypes.cs
    partial class TDBXCommandTypes
    {
        public partial class dy : ClassReference
        {
            /// <summary>
            /// dy stands for TDBXCommandTypes.
            /// </summary>
            public dy()
            {
                FInstanceTypeHandle = typeof(TDBXCommandTypes).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXConnection bt DBXCommonConnection.cs
    partial class TDBXConnection
    {
        public partial class bt : ClassReference
        {
            /// <summary>
            /// bt stands for TDBXConnection.
            /// </summary>
            public bt()
            {
                FInstanceTypeHandle = typeof(TDBXConnection).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXConnectionBuilder bu DBXCommonConnection.cs
    partial class TDBXConnectionBuilder
    {
        public partial class bu : ClassReference
        {
            /// <summary>
            /// bu stands for TDBXConnectionBuilder.
            /// </summary>
            public bu()
            {
                FInstanceTypeHandle = typeof(TDBXConnectionBuilder).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXContext al ZaldeTix_DbxCommonDriver.cs
    partial class TDBXContext
    {
        public partial class al : ClassReference
        {
            /// <summary>
            /// al stands for TDBXContext.
            /// </summary>
            public al()
            {
                FInstanceTypeHandle = typeof(TDBXContext).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXDatabaseMetaData cg TDBXDatabaseMetaData.cs
    partial class TDBXDatabaseMetaData
    {
        public partial class cg : ClassReference
        {
            /// <summary>
            /// cg stands for TDBXDatabaseMetaData.
            /// </summary>
            public cg()
            {
                FInstanceTypeHandle = typeof(TDBXDatabaseMetaData).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXDriver MetaClass TDBXDriverRegistry.cs
    partial class TDBXDriver
    {
        public partial class MetaClass : ClassReference
        {
            /// <summary>
            /// TDBXDriver's second reference class, beside TDBXDriver.Class. Unlike that Class, it
            /// declares no Create and keeps no shared instance here.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDBXDriver).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXDriverRegistry MetaClass TDBXDriverRegistry.cs
    partial class TDBXDriverRegistry
    {
        public partial class MetaClass : ClassReference
        {
            /// <summary>
            /// Stands for TDBXDriverRegistry.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDBXDriverRegistry).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXEqualityComparer Meta ZaldeTix.DbxCommonDriver.cs
    partial class TDBXEqualityComparer
    {
        public partial class Meta : ClassReference
        {
            /// <summary>
            /// Meta stands for TDBXEqualityComparer.
            /// </summary>
            public Meta()
            {
                FInstanceTypeHandle = typeof(TDBXEqualityComparer).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXErrorCodes dr ZaldeTix.DBXCommon.ErrorCodes.cs
    partial class TDBXErrorCodes
    {
        public partial class dr : ClassReference
        {
            /// <summary>
            /// dr stands for TDBXErrorCodes.
            /// </summary>
            public dr()
            {
                FInstanceTypeHandle = typeof(TDBXErrorCodes).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXIsolations ds TDBXIsolations.cs
    partial class TDBXIsolations
    {
        public partial class ds : ClassReference
        {
            /// <summary>
            /// ds stands for TDBXIsolations.
            /// </summary>
            public ds()
            {
                FInstanceTypeHandle = typeof(TDBXIsolations).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXMetaDataCommands dz DBXCommonGenerated.cs
    partial class TDBXMetaDataCommands
    {
        public partial class dz : ClassReference
        {
            /// <summary>
            /// dz stands for TDBXMetaDataCommands.
            /// </summary>
            public dz()
            {
                FInstanceTypeHandle = typeof(TDBXMetaDataCommands).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXMetaDataKeyword ea DBXCommonGenerated.cs
    partial class TDBXMetaDataKeyword
    {
        public partial class ea : ClassReference
        {
            /// <summary>
            /// ea stands for TDBXMetaDataKeyword.
            /// </summary>
            public ea()
            {
                FInstanceTypeHandle = typeof(TDBXMetaDataKeyword).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXMetaDataProcedureTypes ed DBXCommonGenerated.cs
    partial class TDBXMetaDataProcedureTypes
    {
        public partial class ed : ClassReference
        {
            /// <summary>
            /// ed stands for TDBXMetaDataProcedureTypes.
            /// </summary>
            public ed()
            {
                FInstanceTypeHandle = typeof(TDBXMetaDataProcedureTypes).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXMetaDataTableTypes ec DBXCommonGenerated.cs
    partial class TDBXMetaDataTableTypes
    {
        public partial class ec : ClassReference
        {
            /// <summary>
            /// ec stands for TDBXMetaDataTableTypes.
            /// </summary>
            public ec()
            {
                FInstanceTypeHandle = typeof(TDBXMetaDataTableTypes).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXMetaDatabaseColumnNames eb DBXCommonGenerated.cs
    partial class TDBXMetaDatabaseColumnNames
    {
        public partial class eb : ClassReference
        {
            /// <summary>
            /// eb stands for TDBXMetaDatabaseColumnNames.
            /// </summary>
            public eb()
            {
                FInstanceTypeHandle = typeof(TDBXMetaDatabaseColumnNames).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXParameterDirections dt TDBXParameterDirections.cs
    partial class TDBXParameterDirections
    {
        public partial class dt : ClassReference
        {
            /// <summary>
            /// dt stands for TDBXParameterDirections.
            /// </summary>
            public dt()
            {
                FInstanceTypeHandle = typeof(TDBXParameterDirections).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXParameterList ci TDBXParameterList.cs
    partial class TDBXParameterList
    {
        public partial class ci : ClassReference
        {
            /// <summary>
            /// ci stands for TDBXParameterList.
            /// </summary>
            public ci()
            {
                FInstanceTypeHandle = typeof(TDBXParameterList).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXPlatform PlatformMetaclass DBXPlatform.cs
    partial class TDBXPlatform
    {
        public partial class PlatformMetaclass : ClassReference
        {
            /// <summary>
            /// Stands for TDBXPlatform. A class method of TDBXPlatform takes an instance of it as
            /// Self.
            /// </summary>
            public PlatformMetaclass()
            {
                FInstanceTypeHandle = typeof(TDBXPlatform).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXPropertyNames dx TDBXPropertyNames.cs
    partial class TDBXPropertyNames
    {
        public partial class dx : ClassReference
        {
            /// <summary>
            /// dx stands for TDBXPropertyNames.
            /// </summary>
            public dx()
            {
                FInstanceTypeHandle = typeof(TDBXPropertyNames).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXRow av TDBXRow.cs
    partial class TDBXRow
    {
        public partial class av : ClassReference
        {
            /// <summary>
            /// av records TDBXRow's handle, as TDBXRow.Class does, but it is a separate class and
            /// object.
            /// </summary>
            public av()
            {
                FInstanceTypeHandle = typeof(TDBXRow).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXSemaphore SemaphoreMetaclass DBXPlatform.cs
    partial class TDBXSemaphore
    {
        public partial class SemaphoreMetaclass : ClassReference
        {
            /// <summary>
            /// Stands for TDBXSemaphore.
            /// </summary>
            public SemaphoreMetaclass()
            {
                FInstanceTypeHandle = typeof(TDBXSemaphore).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXStateItem ee DBXCommonGenerated.cs
    partial class TDBXStateItem
    {
        public partial class ee : ClassReference
        {
            /// <summary>
            /// ee stands for TDBXStateItem.
            /// </summary>
            public ee()
            {
                FInstanceTypeHandle = typeof(TDBXStateItem).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXStateItemList ef DBXCommonGenerated.cs
    partial class TDBXStateItemList
    {
        public partial class ef : ClassReference
        {
            /// <summary>
            /// ef stands for TDBXStateItemList.
            /// </summary>
            public ef()
            {
                FInstanceTypeHandle = typeof(TDBXStateItemList).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXStreamReader ay TDBXStreamReader.cs
    partial class TDBXStreamReader
    {
        public partial class ay : ClassReference
        {
            /// <summary>
            /// ay stands for TDBXStreamReader.
            /// </summary>
            public ay()
            {
                FInstanceTypeHandle = typeof(TDBXStreamReader).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXSubDataTypes dp ZaldeTix.DBXCommon.SubDataTypes.cs
    partial class TDBXSubDataTypes
    {
        public partial class dp : ClassReference
        {
            /// <summary>
            /// dp stands for TDBXSubDataTypes.
            /// </summary>
            public dp()
            {
                FInstanceTypeHandle = typeof(TDBXSubDataTypes).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXTraceFlags dv TDBXTraceFlags.cs
    partial class TDBXTraceFlags
    {
        public partial class dv : ClassReference
        {
            /// <summary>
            /// dv stands for TDBXTraceFlags.
            /// </summary>
            public dv()
            {
                FInstanceTypeHandle = typeof(TDBXTraceFlags).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXTraceLevels dw TDBXTraceLevels.cs
    partial class TDBXTraceLevels
    {
        public partial class dw : ClassReference
        {
            /// <summary>
            /// dw stands for TDBXTraceLevels.
            /// </summary>
            public dw()
            {
                FInstanceTypeHandle = typeof(TDBXTraceLevels).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXValueType au ZaldeTix.DbxCommonDriver.ValueType.cs
    partial class TDBXValueType
    {
        public partial class au : ClassReference
        {
            /// <summary>
            /// au stands for TDBXValueType.
            /// </summary>
            public au()
            {
                FInstanceTypeHandle = typeof(TDBXValueType).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXValueTypeFlags du TDBXValueTypeFlags.cs
    partial class TDBXValueTypeFlags
    {
        public partial class du : ClassReference
        {
            /// <summary>
            /// du stands for TDBXValueTypeFlags.
            /// </summary>
            public du()
            {
                FInstanceTypeHandle = typeof(TDBXValueTypeFlags).TypeHandle;
            }
        }
    }

    // ZaldeTix.TJSONByteReader cx TJSONByteReader.cs
    partial class TJSONByteReader
    {
        public partial class cx : ClassReference
        {
            /// <summary>
            /// cx stands for TJSONByteReader.
            /// </summary>
            public cx()
            {
                FInstanceTypeHandle = typeof(TJSONByteReader).TypeHandle;
            }
        }
    }

    // ZaldeTix.TJSONException cy TJSONException.cs
    partial class TJSONException
    {
        public partial class cy : ClassReference
        {
            /// <summary>
            /// cy stands for the exception class TJSONException.
            /// </summary>
            public cy()
            {
                FInstanceTypeHandle = typeof(TJSONException).TypeHandle;
            }
        }
    }

    // ZaldeTix.TJSONPairEnumerator cz TJSONPairEnumerator.cs
    partial class TJSONPairEnumerator
    {
        public partial class cz : ClassReference
        {
            /// <summary>
            /// cz stands for TJSONPairEnumerator.
            /// </summary>
            public cz()
            {
                FInstanceTypeHandle = typeof(TJSONPairEnumerator).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXMetaDataUtil MetaClass DBXMetaDataUtil.cs
    partial class TDBXMetaDataUtil
    {
        public partial class MetaClass : ClassReference
        {
            /// <summary>
            /// Stands for TDBXMetaDataUtil.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDBXMetaDataUtil).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXSqlScanner MetaClass DBXMetaDataUtil.cs
    partial class TDBXSqlScanner
    {
        public partial class MetaClass : ClassReference
        {
            /// <summary>
            /// Stands for TDBXSqlScanner; it shares its source unit with TDBXMetaDataUtil but has
            /// its own reference class.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDBXSqlScanner).TypeHandle;
            }
        }
    }
}

namespace ZaldeTix
{
    // ZaldeTix.TDBXProductNames MetaClass DBXMetaDataProvider.cs
    partial class TDBXProductNames
    {
        public partial class MetaClass : ClassReference
        {
            /// <summary>
            /// Stands for TDBXProductNames.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDBXProductNames).TypeHandle;
            }
        }
    }
}

namespace ZaldeTix
{
    // ZaldeTix.TFactoryObject TMetaClass (the name 004's transport files give it): a class reference
    // of a factory object's class, made on the class's type, that creates its instances.
    partial class TFactoryObject
    {
        /// <summary>
        /// Unlike the references above, the type is not fixed in the class: one TMetaClass serves
        /// any factory object's class. It derives from TFactoryObjectMeta rather than directly from
        /// ClassReference.
        /// </summary>
        public class TMetaClass : TFactoryObjectMeta
        {
            /// <summary>
            /// A null AType throws NullReferenceException when TypeHandle is read, before any field
            /// is set.
            /// </summary>
            public TMetaClass(Type AType)
            {
                // Example: new TMetaClass(typeof(X)) records X's handle, so this reference stands
                // for X.
                FInstanceTypeHandle = AType.TypeHandle;
            }

            /// <summary>
            /// Overrides the base method to build an instance of the type InstanceType() returns.
            /// Activator.CreateInstance calls that type's public parameterless constructor, and it
            /// throws if the type is abstract or has no such constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                // The new instance is returned as object, so callers cast it to the factory
                // object's class.
                return Activator.CreateInstance(InstanceType());
            }

            /// <summary>
            /// Forwards to the method above, so a subclass that overrides it also changes what
            /// Create returns.
            /// </summary>
            public object Create()
            {
                return __n44d8890f883820620ec58307();
            }
        }
    }
}

namespace ZaldeTix
{
    // The base metadata writer's, reader's and collection table's class references under the
    // names the Firebird and ASA readers' and writers' class references (089, 093) derive theirs
    // from; each static instance is their parent link.
    partial class TDBXBaseMetaDataWriter
    {
        /// <summary>
        /// The base writer's reference. The Firebird and ASA writers' references take its Instance
        /// as their parent link.
        /// </summary>
        public class MetaTDBXBaseMetaDataWriter : ClassReference
        {
            /// <summary>
            /// Created once by the static initializer and read-only, so every subclass reference
            /// points at the same parent object.
            /// </summary>
            public static readonly MetaTDBXBaseMetaDataWriter Instance = new MetaTDBXBaseMetaDataWriter();

            /// <summary>
            /// Records TDBXBaseMetaDataWriter's handle and no parent, making it the root of that
            /// chain.
            /// </summary>
            public MetaTDBXBaseMetaDataWriter()
            {
                FInstanceTypeHandle = typeof(TDBXBaseMetaDataWriter).TypeHandle;
            }
        }
    }
}

namespace ZaldeTix
{
    partial class TDBXBaseMetaDataReader
    {
        /// <summary>
        /// The base reader's reference, the parent of the Firebird and ASA readers' references.
        /// </summary>
        public class MetaTDBXBaseMetaDataReader : ClassReference
        {
            /// <summary>
            /// A single read-only instance, made before first access.
            /// </summary>
            public static readonly MetaTDBXBaseMetaDataReader Instance = new MetaTDBXBaseMetaDataReader();

            /// <summary>
            /// Records TDBXBaseMetaDataReader's handle; no parent.
            /// </summary>
            public MetaTDBXBaseMetaDataReader()
            {
                FInstanceTypeHandle = typeof(TDBXBaseMetaDataReader).TypeHandle;
            }
        }
    }

    partial class TDBXCustomMetaDataTable
    {
        /// <summary>
        /// The custom metadata table's reference, the parent of those readers' collection tables.
        /// </summary>
        public class MetaTDBXCustomMetaDataTable : ClassReference
        {
            /// <summary>
            /// A single read-only instance shared as the parent link.
            /// </summary>
            public static readonly MetaTDBXCustomMetaDataTable Instance = new MetaTDBXCustomMetaDataTable();

            /// <summary>
            /// Records TDBXCustomMetaDataTable's handle.
            /// </summary>
            public MetaTDBXCustomMetaDataTable()
            {
                FInstanceTypeHandle = typeof(TDBXCustomMetaDataTable).TypeHandle;
            }
        }
    }
    // ZaldeTix.TBcdObject MetaClass DBXReaderTableStorage.cs
    partial class TBcdObject
    {
        public partial class MetaClass : ClassReference
        {
            /// <summary>
            /// Stands for TBcdObject; no instance is kept here.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TBcdObject).TypeHandle;
            }
        }
    }
}

namespace ZaldeTix
{
    // ZaldeTix.TDBXDb2MetaDataCommandFactory de 008's TDBXDb2MetaDataCommandFactory.cs; the
    // DBXDb2ReadOnlyMetaData unit registers its instance jt
    partial class TDBXDb2MetaDataCommandFactory
    {
        public partial class de : ClassReference
        {
            /// <summary>
            /// jt is the one read-only instance of de that the DBXDb2ReadOnlyMetaData unit
            /// registers.
            /// </summary>
            public static readonly de jt = new de();

            /// <summary>
            /// Records TDBXDb2MetaDataCommandFactory's handle; no parent link.
            /// </summary>
            public de()
            {
                FInstanceTypeHandle = typeof(TDBXDb2MetaDataCommandFactory).TypeHandle;
            }
        }
    }
}

namespace ZaldeTix
{
    // ZaldeTix.TDBXDynalinkPropertyNames ho TDBXDynalinkPropertyNames.cs
    partial class TDBXDynalinkPropertyNames
    {
        public partial class ho : ClassReference
        {
            /// <summary>
            /// ho stands for TDBXDynalinkPropertyNames.
            /// </summary>
            public ho()
            {
                // Like the other references in this file, it sets only the type handle and keeps
                // no shared instance.
                FInstanceTypeHandle = typeof(TDBXDynalinkPropertyNames).TypeHandle;
            }
        }
    }
}
