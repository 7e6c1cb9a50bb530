/*
 * Forces the class constructors of several other classes to run first and then calls an empty
 * initialization hook. A private nested class declares one static field for each typed metadata
 * table and its row type, covering data types, catalogs, schemas, tables, views, synonyms,
 * columns, constraints, indexes, foreign keys, procedures, packages, users, roles and reserved
 * words. ODBC-specific table and row types sit beside the general ones for tables, synonyms,
 * columns, procedures and procedure parameters.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix;

namespace ZaldeTix.Units
{
    public sealed class ADOTypedTableStorage
    {
        /// <summary>
        /// Runs the listed class constructors in order before Initialize, so every type named here
        /// is initialized before this class's own setup runs.
        /// </summary>
        static ADOTypedTableStorage()
        {
            // This class's constructor is already running on this thread, and the runtime does not
            // re-enter it, so this call returns without recursion.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            // Runs last, after all dependencies above are initialized.
            Initialize();
        }

        /// <summary>
        /// Has an empty body, so calling it again from outside has no effect.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Its fields are private and static, so they can only be read or set from inside this
        /// nested class.
        /// </summary>
        private static class TableTypeHolder
        {
            /// <summary>
            /// Each field has the same name as its type; C# still resolves that name as a type
            /// where a type is expected.
            /// </summary>
            private static TDataTypesTable TDataTypesTable;
            private static TDataTypesRow TDataTypesRow;
            private static TCatalogsTable TCatalogsTable;
            private static TCatalogsRow TCatalogsRow;
            private static TSchemasTable TSchemasTable;
            private static TSchemasRow TSchemasRow;
            private static TTablesTable TTablesTable;
            /// <summary>
            /// Each ODBC variant is declared next to the general table or row type it sits beside.
            /// </summary>
            private static TOdbcTablesTable TOdbcTablesTable;
            private static TTablesRow TTablesRow;
            private static TOdbcTablesRow TOdbcTablesRow;
            private static TViewsTable TViewsTable;
            private static TViewsRow TViewsRow;
            private static TSynonymsTable TSynonymsTable;
            private static TOdbcSynonymsTable TOdbcSynonymsTable;
            private static TSynonymsRow TSynonymsRow;
            private static TOdbcSynonymsRow TOdbcSynonymsRow;
            private static TColumnsTable TColumnsTable;
            private static TOdbcColumnsTable TOdbcColumnsTable;
            private static TColumnsRow TColumnsRow;
            private static TOdbcColumnsRow TOdbcColumnsRow;
            private static TColumnConstraintsTable TColumnConstraintsTable;
            private static TColumnConstraintsRow TColumnConstraintsRow;
            private static TIndexesTable TIndexesTable;
            private static TIndexesRow TIndexesRow;
            private static TIndexColumnsTable TIndexColumnsTable;
            private static TIndexColumnsRow TIndexColumnsRow;
            private static TForeignKeysTable TForeignKeysTable;
            private static TForeignKeysRow TForeignKeysRow;
            private static TForeignKeyColumnsTable TForeignKeyColumnsTable;
            private static TForeignKeyColumnsRow TForeignKeyColumnsRow;
            private static TProceduresTable TProceduresTable;
            private static TOdbcProceduresTable TOdbcProceduresTable;
            private static TProceduresRow TProceduresRow;
            private static TOdbcProceduresRow TOdbcProceduresRow;
            private static TProcedureSourcesTable TProcedureSourcesTable;
            private static TProcedureSourcesRow TProcedureSourcesRow;
            private static TProcedureParametersTable TProcedureParametersTable;
            private static TOdbcProcedureParametersTable TOdbcProcedureParametersTable;
            private static TProcedureParametersRow TProcedureParametersRow;
            private static TOdbcProcedureParametersRow TOdbcProcedureParametersRow;
            private static TPackagesTable TPackagesTable;
            private static TPackagesRow TPackagesRow;
            private static TPackageProceduresTable TPackageProceduresTable;
            private static TPackageProceduresRow TPackageProceduresRow;
            private static TPackageProcedureParametersTable TPackageProcedureParametersTable;
            private static TPackageProcedureParametersRow TPackageProcedureParametersRow;
            private static TPackageSourcesTable TPackageSourcesTable;
            private static TPackageSourcesRow TPackageSourcesRow;
            private static TUsersTable TUsersTable;
            private static TUsersRow TUsersRow;
            private static TRolesTable TRolesTable;
            private static TRolesRow TRolesRow;
            private static TReservedWordsTable TReservedWordsTable;
            private static TReservedWordsRow TReservedWordsRow;
        }
    }
}
