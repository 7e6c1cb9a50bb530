/*
 * Forces static initialization of the metadata provider's dependent types, in one fixed order, the
 * first time this class is touched, and then calls an initialization hook. The nested
 * MetaDataProviderTypes class only declares fields typed with the provider's table, index, foreign
 * key, SQL execution and column classes.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	public sealed class DBXMetaDataProvider
	{
		/// <summary>
		/// Runs once, on first access to DBXMetaDataProvider. Each RunClassConstructor call makes
		/// the runtime finish that type's static constructor before the next line runs, so the
		/// listed types are initialized in exactly this order. A type that is already initialized
		/// is not run again.
		/// </summary>
		static DBXMetaDataProvider()
		{
			// This is the type whose static constructor is already running, so the runtime returns
			// at once instead of re-entering it.
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataProvider).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXTypedTableStorage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXTableFactory).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			// Runs only after every listed type has been initialized. Its body is empty, so the
			// forced initializations above are the whole effect of this constructor.
			InitializeMetaDataProvider();
		}
		public static void InitializeMetaDataProvider()
		{
		}

		private class MetaDataProviderTypes
		{
			private TDBXMetaDataProvider TDBXMetaDataProvider;
			private TDBXMetaDataIndex TDBXMetaDataIndex;
			private TDBXMetaDataColumn[] TDBXMetaDataColumnArray;
			private TDBXMetaDataColumn TDBXMetaDataColumn;
			private TDBXInt8Column TDBXInt8Column;
			private TDBXInt64Column TDBXInt64Column;
			private TDBXInt32Column TDBXInt32Column;
			private TDBXInt16Column TDBXInt16Column;
			private TDBXDoubleColumn TDBXDoubleColumn;
			private TDBXDecimalColumn TDBXDecimalColumn;
			private TDBXDateColumn TDBXDateColumn;
			private TDBXBooleanColumn TDBXBooleanColumn;
			private TDBXBinaryLongColumn TDBXBinaryLongColumn;
			private TDBXBinaryColumn TDBXBinaryColumn;
			private TDBXAnsiVarCharColumn TDBXAnsiVarCharColumn;
			private TDBXAnsiLongColumn TDBXAnsiLongColumn;
			private TDBXAnsiCharColumn TDBXAnsiCharColumn;
			private TDBXMetaDataForeignKey TDBXMetaDataForeignKey;
			private TDBXMetaDataTable TDBXMetaDataTable;
			private TDBXObjectColumn TDBXObjectColumn;
			private TDBXProductNames TDBXProductNames;
			private TDBXSingleColumn TDBXSingleColumn;
			private TDBXSqlExecution TDBXSqlExecution;
			private TDBXTimeColumn TDBXTimeColumn;
			private TDBXTimestampColumn TDBXTimestampColumn;
			private TDBXUInt16Column TDBXUInt16Column;
			private TDBXUInt32Column TDBXUInt32Column;
			private TDBXUInt64Column TDBXUInt64Column;
			private TDBXUInt8Column TDBXUInt8Column;
			private TDBXUnicodeCharColumn TDBXUnicodeCharColumn;
			private TDBXUnicodeLongColumn TDBXUnicodeLongColumn;
			private TDBXUnicodeVarCharColumn TDBXUnicodeVarCharColumn;
			private TDBXVarBinaryColumn TDBXVarBinaryColumn;
			private TDBXWideVarCharColumn TDBXWideVarCharColumn;
		}
	}
}
