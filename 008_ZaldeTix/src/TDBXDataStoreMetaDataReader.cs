/*
 * Supplies the store-specific parts of the metadata reader: a fixed product name, the SQL text
 * behind each metadata query, and empty cursors for collections that have no query. Each GetSqlFor
 * method returns a CALL of a DB_ADMIN stored procedure whose :NAME markers are named parameters.
 * The empty-collection overrides ignore their arguments and build a TDBXEmptyTableCursor from the
 * standard column layout, a numeric collection id and the collection name. Callers therefore get
 * zero rows in the expected shape instead of an error.
 */
using global::ZaldeTix;
using global::ZaldeTix.Units;
using global::Elrevia.Delphi;
using global::System;
using global::System.Collections;
using global::Elrevia.Vcl;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXDataStoreMetaDataReader")]
    public class TDBXDataStoreMetaDataReader : TDBXDataStoreCustomMetaDataReader
    {
        public override TDBXTableStorage FetchCatalogs()
        {
            TDBXTableStorage Result;
            TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
            // The id and name passed here describe the collection to the cursor; each empty
            // override below pairs its own id and name with its own layout.
            Result = new TDBXEmptyTableCursor(2, "Catalogs", Columns);
            return Result;
        }
        
        public override TDBXTableStorage FetchSynonyms(string CatalogName, string SchemaName, string SynonymName)
        {
            TDBXTableStorage Result;
            // The name filters are ignored, and the result is always an empty cursor with the
            // synonyms layout.
            TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
            Result = new TDBXEmptyTableCursor(6, "Synonyms", Columns);
            return Result;
        }
        
        public override TDBXTableStorage FetchColumnConstraints(string CatalogName, string SchemaName, string TableName)
        {
            TDBXTableStorage Result;
            // Empty regardless of the table asked for, so no column constraints are ever reported.
            TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
            Result = new TDBXEmptyTableCursor(8, "ColumnConstraints", Columns);
            return Result;
        }
        
        // Packages
        public override TDBXTableStorage FetchPackages(string CatalogName, string SchemaName, string PackageName)
        {
            TDBXTableStorage Result;
            // This override and the package overrides below all return empty cursors, each with
            // its own layout, id and name.
            TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
            Result = new TDBXEmptyTableCursor(16, "Packages", Columns);
            return Result;
        }

        // PackageProcedures
        public override TDBXTableStorage FetchPackageProcedures(string CatalogName, string SchemaName, string PackageName, string ProcedureName, string ProcedureType)
        {
            TDBXTableStorage Result;
            TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
            Result = new TDBXEmptyTableCursor(17, "PackageProcedures", Columns);
            return Result;
        }

        // PackageProcedureParameters
        public override TDBXTableStorage FetchPackageProcedureParameters(string CatalogName, string SchemaName, string PackageName, string ProcedureName, string ParameterName)
        {
            TDBXTableStorage Result;
            TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
            Result = new TDBXEmptyTableCursor(18, "PackageProcedureParameters", Columns);
            return Result;
        }

        // PackageSources
        public override TDBXTableStorage FetchPackageSources(string CatalogName, string SchemaName, string PackageName)
        {
            TDBXTableStorage Result;
            TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
            Result = new TDBXEmptyTableCursor(19, "PackageSources", Columns);
            return Result;
        }

        protected internal override string GetProductName()
        {
            // A constant string reported as the product name; it is not read from the server.
            string Result = "BlackfishSQL";
            return Result;
        }

        protected internal override string GetSqlForSchemas()
        {
            // Only the catalog is passed, so schemas are not filtered by name.
            string Result = "CALL DB_ADMIN.GET_SCHEMAS(:CATALOG_NAME)";
            return Result;
        }

        protected internal override string GetSqlForTables()
        {
            // The five markers after :TABLE_NAME are bound as named parameters, the same way as
            // the name filters.
            string Result = "CALL DB_ADMIN.GET_TABLES_EXT(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,:TABLES,:VIEWS,:SYSTEM_TABLES,:SYSTEM_VIEWS,:SYNONYMS)";
            return Result;
        }

        protected internal override string GetSqlForViews()
        {
            string Result = "CALL DB_ADMIN.GET_VIEWS(:CATALOG_NAME,:SCHEMA_NAME,:VIEW_NAME)";
            return Result;
        }

        protected internal override string GetSqlForColumns()
        {
            // The fourth argument is a literal NULL, so this query never filters by column name.
            string Result = "CALL DB_ADMIN.GET_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,NULL)";
            return Result;
        }

        protected internal override string GetSqlForIndexes()
        {
            string Result = "CALL DB_ADMIN.GET_INDEXES(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME)";
            return Result;
        }

        protected internal override string GetSqlForIndexColumns()
        {
            string Result = "CALL DB_ADMIN.GET_INDEX_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,:INDEX_NAME)";
            return Result;
        }

        protected internal override string GetSqlForForeignKeys()
        {
            string Result = "CALL DB_ADMIN.GET_FOREIGN_KEYS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME)";
            return Result;
        }

        protected internal override string GetSqlForForeignKeyColumns()
        {
            // The foreign key side and the primary key side each get their own catalog, schema,
            // table and key-name parameters.
            string Result = "CALL DB_ADMIN.GET_FOREIGN_KEY_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,:FOREIGN_KEY_NAME,:PRIMARY_CATALOG_NAME,:PRIMARY_SCHEMA_NAME,:PRIMARY_TABLE_NAME,:PRIMARY_KEY_NAME)";
            return Result;
        }

        protected internal override string GetSqlForProcedures()
        {
            string Result = "CALL DB_ADMIN.GET_PROCEDURES(:CATALOG_NAME,:SCHEMA_NAME,:PROCEDURE_NAME,:PROCEDURE_TYPE)";
            return Result;
        }

        protected internal override string GetSqlForProcedureSources()
        {
            // Sources come from the same procedure as FetchProcedures, with the type argument
            // fixed to NULL.
            string Result = "CALL DB_ADMIN.GET_PROCEDURES(:CATALOG_NAME,:SCHEMA_NAME,:PROCEDURE_NAME,NULL)";
            return Result;
        }

        protected internal override string GetSqlForProcedureParameters()
        {
            string Result = "CALL DB_ADMIN.GET_PROCEDURE_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:PROCEDURE_NAME,:PARAMETER_NAME)";
            return Result;
        }

        protected internal override string GetSqlForUsers()
        {
            // Called with no parameters, so users are not filtered; the roles, data types and
            // keywords queries below are also parameterless.
            string Result = "CALL DB_ADMIN.GET_USERS()";
            return Result;
        }

        protected internal override string GetSqlForRoles()
        {
            string Result = "CALL DB_ADMIN.GET_ROLES()";
            return Result;
        }

        protected internal override string GetSqlForDataTypes()
        {
            string Result = "CALL DB_ADMIN.GET_DATATYPES()";
            return Result;
        }

        protected internal override string GetSqlForReservedWords()
        {
            string Result = "CALL DB_ADMIN.GET_KEYWORDS()";
            return Result;
        }
    }
}
