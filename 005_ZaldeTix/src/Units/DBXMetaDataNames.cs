/*
 * Start-up point for the metadata name unit, plus a private class that references every metadata
 * collection type through one field each. The class constructor forces System to initialize and
 * then calls InitializeMetaDataNames, which has no body. The unit's whole start-up effect is
 * therefore to bring up its dependency. DBXTypedTableStorage runs this class constructor before
 * its own start-up.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	public sealed class DBXMetaDataNames
	{
		/// <summary>
		/// Depends on System alone. Several other units list it, and the runtime initializes it
		/// only once; later calls return at once.
		/// </summary>
		static DBXMetaDataNames()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			// InitializeMetaDataNames is public and empty, so calling it again, directly or from
			// here, changes nothing.
			InitializeMetaDataNames();
		}
		public static void InitializeMetaDataNames()
		{
		}

		/// <summary>
		/// Each metadata collection appears as a pair, a Columns type and an Index type, alongside
		/// TDBXMetaDataCollectionIndex and TDBXMetaDataCollectionName.
		/// </summary>
		private class MetaDataNameTypes
		{
			/// <summary>
			/// Fields run in case-insensitive order of type name, so PackagesColumns comes before
			/// PackageSourcesColumns. The storage list in DBXTypedTableStorage sorts by its own
			/// type names and so puts PackageSources before Packages.
			/// </summary>
			private TDBXCatalogsColumns TDBXCatalogsColumns;
			private TDBXCatalogsIndex TDBXCatalogsIndex;
			private TDBXColumnConstraintsColumns TDBXColumnConstraintsColumns;
			private TDBXColumnConstraintsIndex TDBXColumnConstraintsIndex;
			private TDBXColumnsColumns TDBXColumnsColumns;
			private TDBXColumnsIndex TDBXColumnsIndex;
			private TDBXDataTypesColumns TDBXDataTypesColumns;
			private TDBXDataTypesIndex TDBXDataTypesIndex;
			private TDBXForeignKeyColumnsColumns TDBXForeignKeyColumnsColumns;
			private TDBXForeignKeyColumnsIndex TDBXForeignKeyColumnsIndex;
			private TDBXForeignKeysColumns TDBXForeignKeysColumns;
			private TDBXForeignKeysIndex TDBXForeignKeysIndex;
			private TDBXIndexColumnsColumns TDBXIndexColumnsColumns;
			private TDBXIndexColumnsIndex TDBXIndexColumnsIndex;
			private TDBXIndexesColumns TDBXIndexesColumns;
			// These two wait: no file of this version holds them.
			// private TDBXIndexesIndex TDBXIndexesIndex;
			// private TDBXMetaDataCollectionIndex TDBXMetaDataCollectionIndex;
			private TDBXMetaDataCollectionName TDBXMetaDataCollectionName;
			/// <summary>
			/// Each field has the same name as its type, which C# accepts; inside this class the
			/// bare name resolves by context as either the field or the type.
			/// </summary>
			private TDBXPackageProcedureParametersColumns TDBXPackageProcedureParametersColumns;
			private TDBXPackageProcedureParametersIndex TDBXPackageProcedureParametersIndex;
			private TDBXPackageProceduresColumns TDBXPackageProceduresColumns;
			private TDBXPackageProceduresIndex TDBXPackageProceduresIndex;
			private TDBXPackagesColumns TDBXPackagesColumns;
			private TDBXPackagesIndex TDBXPackagesIndex;
			private TDBXPackageSourcesColumns TDBXPackageSourcesColumns;
			private TDBXPackageSourcesIndex TDBXPackageSourcesIndex;
			private TDBXProcedureParametersColumns TDBXProcedureParametersColumns;
			private TDBXProcedureParametersIndex TDBXProcedureParametersIndex;
			private TDBXProceduresColumns TDBXProceduresColumns;
			private TDBXProceduresIndex TDBXProceduresIndex;
			private TDBXProcedureSourcesColumns TDBXProcedureSourcesColumns;
			private TDBXProcedureSourcesIndex TDBXProcedureSourcesIndex;
			private TDBXReservedWordsColumns TDBXReservedWordsColumns;
			private TDBXReservedWordsIndex TDBXReservedWordsIndex;
			private TDBXRolesColumns TDBXRolesColumns;
			private TDBXRolesIndex TDBXRolesIndex;
			private TDBXSchemasColumns TDBXSchemasColumns;
			private TDBXSchemasIndex TDBXSchemasIndex;
			private TDBXSynonymsColumns TDBXSynonymsColumns;
			private TDBXSynonymsIndex TDBXSynonymsIndex;
			private TDBXTablesColumns TDBXTablesColumns;
			private TDBXTablesIndex TDBXTablesIndex;
			private TDBXUsersColumns TDBXUsersColumns;
			private TDBXUsersIndex TDBXUsersIndex;
			private TDBXViewsColumns TDBXViewsColumns;
			/// <summary>
			/// Views closes the list. Each collection here has exactly one storage type in
			/// DBXTypedTableStorage, which keeps the two lists pairing one to one.
			/// </summary>
			private TDBXViewsIndex TDBXViewsIndex;
		}
	}
}
