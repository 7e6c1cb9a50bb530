/*
 * Initialization module for the metadata reader types: its static constructor makes the runtime
 * initialize the common, table, platform, SQL scanner, error, name, provider, math, SysUtils and
 * resource string types, in that order, before calling the empty InitModule. The nested
 * ModuleTypes class declares one static field for each type named in its regions. Several other
 * modules in this program list this class among their dependencies, so initializing any of them
 * also initializes this one.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace ZaldeTix.Units
{
    public sealed class DBXMetaDataReader
    {
        /// <summary>
        /// A static constructor runs once per type, before the first access to a static member such
        /// as InitModule. The calls below run depth-first, so each listed type's own dependencies
        /// are initialized before the next line here runs.
        /// </summary>
        static DBXMetaDataReader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXSqlScanner).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataError).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataProvider).TypeHandle);
            // The Vcl math unit is initialized after the metadata provider and before SysUtils.
            // These calls set the order in which the types initialize, except for any type already
            // initialized by an earlier line or by another module.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            InitModule();
        }
        public static void InitModule()
        {
        }
        /// <summary>
        /// Private nested holder: the fields below are visible only inside DBXMetaDataReader, and
        /// because they are static they are shared by all code there.
        /// </summary>
        private static class ModuleTypes
        {
            #region SV TDBXDataTypeDescription
            /// <summary>
            /// Array-typed field for TDBXDataTypeDescription; the single-value field for the same
            /// type sits in a second region further down.
            /// </summary>
            internal static TDBXDataTypeDescription[] TDBXDataTypeDescriptionArray;
            #endregion
            #region SV TDBXColumnsTableCursor
            internal static TDBXColumnsTableCursor TDBXColumnsTableCursor;
            #endregion
            #region SV TDBXCustomMetaDataTable
            internal static TDBXCustomMetaDataTable TDBXCustomMetaDataTable;
            #endregion
            #region SV TDBXDataTypeCursor
            internal static TDBXDataTypeCursor TDBXDataTypeCursor;
            #endregion
            #region SV TDBXDataTypeDescription
            internal static TDBXDataTypeDescription TDBXDataTypeDescription;
            #endregion
            #region SV TDBXEmptyTableCursor
            internal static TDBXEmptyTableCursor TDBXEmptyTableCursor;
            #endregion
            #region SV TDBXIndexColumnValue
            // Waits: TDBXIndexColumnValue is in no file of this version.
            // internal static TDBXIndexColumnValue TDBXIndexColumnValue;
            #endregion
            #region SV TDBXMetaDataCollectionColumns
            internal static TDBXMetaDataCollectionColumns TDBXMetaDataCollectionColumns;
            #endregion
            #region SV TDBXMetaDataCommandParseResult
            internal static TDBXMetaDataCommandParseResult TDBXMetaDataCommandParseResult;
            #endregion
            #region SV TDBXMetaDataReader
            internal static TDBXMetaDataReader TDBXMetaDataReader;
            #endregion
            #region SV TDBXBaseMetaDataReader
            internal static TDBXBaseMetaDataReader TDBXBaseMetaDataReader;
            #endregion
            #region SV TDBXParameterName
            internal static TDBXParameterName TDBXParameterName;
            #endregion
            #region SV TDBXPlatformTypeNames
            internal static TDBXPlatformTypeNames TDBXPlatformTypeNames;
            #endregion
            #region SV TDBXProcedureType
            internal static TDBXProcedureType TDBXProcedureType;
            #endregion
            #region SV TDBXProviderContext
            internal static TDBXProviderContext TDBXProviderContext;
            #endregion
            #region SV TDBXReservedWordsCursor
            internal static TDBXReservedWordsCursor TDBXReservedWordsCursor;
            #endregion
            #region SV TDBXSourceTableCursor
            internal static TDBXSourceTableCursor TDBXSourceTableCursor;
            #endregion
            #region SV TDBXTableType
            internal static TDBXTableType TDBXTableType;
            #endregion
            #region SV TDBXTableTypeFlag
            internal static TDBXTableTypeFlag TDBXTableTypeFlag;
            #endregion
            #region SV TDBXTableTypeParser
            internal static TDBXTableTypeParser TDBXTableTypeParser;
            #endregion
            #region SV TDBXTypeFlag
            internal static TDBXTypeFlag TDBXTypeFlag;
            #endregion
            #region SV TDBXVersion
            internal static TDBXVersion TDBXVersion;
            #endregion
        }
    }
}
