/*
 * Start-up for the typed table storage unit. Its class constructor forces the common table,
 * metadata names, metadata reader, table factory and common units to initialize in a fixed order,
 * then calls InitializeTypedTableStorage, which has no body. The private class gathers one field
 * for each typed storage class, so all storage types are named in one place that matches the
 * collection pairs.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	public sealed class DBXTypedTableStorage
	{
		/// <summary>
		/// DBXTableFactory and DBXMetaDataReader come before InitializeTypedTableStorage, together
		/// with the name unit whose collection pairs match the storage types below.
		/// </summary>
		static DBXTypedTableStorage()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXTypedTableStorage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			// RunClassConstructor runs a type's static constructor at most once, so units that are
			// also started elsewhere do no repeat work. If a unit's constructor is already running
			// on this thread, the call returns without waiting for it.
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXTableFactory).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			// Runs last, after every unit above has initialized, so anything added to its body may
			// rely on them.
			InitializeTypedTableStorage();
		}
		public static void InitializeTypedTableStorage()
		{
		}

		/// <summary>
		/// One table storage type for each of the 22 collections that DBXMetaDataNames lists as a
		/// Columns and Index pair.
		/// </summary>
		private class TypedTableStorageTypes
		{
			/// <summary>
			/// One field per collection, named exactly as its storage type.
			/// </summary>
			private TDBXCatalogsTableStorage TDBXCatalogsTableStorage;
			private TDBXColumnConstraintsTableStorage TDBXColumnConstraintsTableStorage;
			private TDBXColumnsTableStorage TDBXColumnsTableStorage;
			private TDBXDataTypesTableStorage TDBXDataTypesTableStorage;
			private TDBXForeignKeyColumnsTableStorage TDBXForeignKeyColumnsTableStorage;
			private TDBXForeignKeysTableStorage TDBXForeignKeysTableStorage;
			private TDBXIndexColumnsTableStorage TDBXIndexColumnsTableStorage;
			private TDBXIndexesTableStorage TDBXIndexesTableStorage;
			private TDBXPackageProcedureParametersTableStorage TDBXPackageProcedureParametersTableStorage;
			private TDBXPackageProceduresTableStorage TDBXPackageProceduresTableStorage;
			private TDBXPackageSourcesTableStorage TDBXPackageSourcesTableStorage;
			private TDBXPackagesTableStorage TDBXPackagesTableStorage;
			private TDBXProcedureParametersTableStorage TDBXProcedureParametersTableStorage;
			private TDBXProcedureSourcesTableStorage TDBXProcedureSourcesTableStorage;
			private TDBXProceduresTableStorage TDBXProceduresTableStorage;
			private TDBXReservedWordsTableStorage TDBXReservedWordsTableStorage;
			private TDBXRolesTableStorage TDBXRolesTableStorage;
			private TDBXSchemasTableStorage TDBXSchemasTableStorage;
			private TDBXSynonymsTableStorage TDBXSynonymsTableStorage;
			private TDBXTablesTableStorage TDBXTablesTableStorage;
			private TDBXUsersTableStorage TDBXUsersTableStorage;
			private TDBXViewsTableStorage TDBXViewsTableStorage;
		}
	}
}
