using System;

namespace Microsoft.VSDesigner.Data {
    class OracleConnectionString : ConnectionString, ICloneable {
        /// <summary>
        /// Oracle strings have no catalog, so equivalence uses only data source, security mode and
        /// user.
        /// </summary>
        private static string[] keysInDacConnectionLibrary = {
											 DATA_SOURCE_KEY,
											 INTEGRATED_SECURITY_KEY,
											 USER_ID_KEY
														 };

        private static string[] oracleConnectionStringKeywords = {
											DATA_SOURCE_KEY,
											INTEGRATED_SECURITY_KEY,
											PASSWORD_KEY,
											PERSIST_SECURITY_INFO_KEY,
											USER_ID_KEY,
											CONNECTION_LIFETIME_KEY,
											ENLIST_KEY,
											MAX_POOL_SIZE_KEY,
											MIN_POOL_SIZE_KEY,
											POOLING_KEY
													 };
        /// <summary>
        /// Constructor.
        /// </summary>
        public OracleConnectionString() { }

        protected OracleConnectionString(SecureHashtable propertyTable) : base(propertyTable) { }

        /// <summary>
        /// Constructor using a string representation of a OracleConnectionString
        /// </summary>
        /// <param name="connectionString">A String containing the ConnectionString.</param>
        public OracleConnectionString(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Compares 2 OracleConnectionStrings to determine if connecting using either ConnectionString
        /// would result in connecting to the same database.
        /// </summary>
        /// <param name="c2">The ConnectionString to compare to.</param>
        /// <returns>True if the 2 OracleConnectionStrings would lead to the same data connection.</returns>
        public override bool Equivalent(ConnectionString c2) {
            if (c2 as OracleConnectionString == null) {
                return false;
            }

            return CompareUsing(c2, keysInDacConnectionLibrary);
        }

        /// <summary>
        /// Initializes the ConnectionString from another ConnectionString.
        /// </summary>
        /// <param name="cs">The ConnectionString to initialize from.</param>
        public override void InitFrom(ConnectionString cs) {
            if (cs as OracleConnectionString != null) {
                properties = (SecureHashtable)cs.properties.Clone();
            } else if (cs as OleDbConnectionString != null) {
                properties = (SecureHashtable)cs.properties.Clone();
                // Removes keys the Oracle client does not know, such as provider and initial
                // catalog.
                FilterUsing(OracleConnectionString.oracleConnectionStringKeywords);
            } else {
                throw CreateConversionException(cs);
            }
        }

        #region ICloneable Members

        object ICloneable.Clone() {
            return new OracleConnectionString((SecureHashtable)this.properties.Clone());
        }

        #endregion

    }
}
