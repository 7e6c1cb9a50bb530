using System;

namespace Microsoft.VSDesigner.Data {
    class OleDbConnectionString : ConnectionString, ICloneable {
        /// <summary>
        /// Equivalence also takes the provider into account, since the same server reached through
        /// different providers is a different connection.
        /// </summary>
        private static string[] keysInDacConnectionLibrary = { 
                                                                PROVIDER_KEY,
                                                                DATA_SOURCE_KEY,
                                                                INITIAL_CATALOG_KEY,
                                                                INTEGRATED_SECURITY_KEY,
                                                                USER_ID_KEY
                                                            };
        /// <summary>
        /// Constructor.
        /// </summary>
        public OleDbConnectionString() { }

        protected OleDbConnectionString(SecureHashtable propertyTable) : base(propertyTable) { }

        /// <summary>
        /// Constructor using a string representation of a OleDbConnectionString
        /// </summary>
        /// <param name="connectionString">A String containing the ConnectionString.</param>
        public OleDbConnectionString(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Compares 2 OleDbConnectionStrings to determine if connecting using either ConnectionString
        /// would result in connecting to the same database.
        /// </summary>
        /// <param name="c2">The ConnectionString to compare to.</param>
        /// <returns>True if the 2 OleDbConnectionStrings would lead to the same data connection.</returns>
        public override bool Equivalent(ConnectionString c2) {
            if (c2 as OleDbConnectionString == null) {
                return false;
            }

            return CompareUsing(c2, keysInDacConnectionLibrary);
        }

        /// <summary>
        /// Initializes the ConnectionString from another ConnectionString.
        /// </summary>
        /// <param name="cs">The ConnectionString to initialize from.</param>
        public override void InitFrom(ConnectionString cs) {
            if (cs as OleDbConnectionString != null) {
                properties = (SecureHashtable)cs.properties.Clone();
            } else if (cs as OdbcConnectionString != null) {
                properties.Clear();
                // The whole ODBC string is stored as one extended-properties value under the ODBC
                // bridge provider, not as separate keys.
                this[EXTENDED_PROPERTIES_KEY] = cs.ToString();
                this[PROVIDER_KEY] = KnownOleDbProviderNames.KAGERA;
            } else if (cs as SqlClientConnectionString != null) {
                properties = (SecureHashtable)cs.properties.Clone();
                // Setting the provider after cloning leaves all SQL keys in place and adds or
                // overwrites only the provider.
                this[PROVIDER_KEY] = KnownOleDbProviderNames.SQL_OLEDB;
            } else if (cs as OracleConnectionString != null) {
                properties = (SecureHashtable)cs.properties.Clone();
                this[PROVIDER_KEY] = KnownOleDbProviderNames.MS_ORACLE;
            } else {
                throw CreateConversionException(cs);
            }
        }

        #region ICloneable Members

        object ICloneable.Clone() {
            return new OleDbConnectionString((SecureHashtable)this.properties.Clone());
        }

        #endregion
    }
}
