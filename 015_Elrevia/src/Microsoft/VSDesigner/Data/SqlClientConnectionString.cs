/*
 * Connection string type for SqlClient connections. Equivalent matches two strings on four
 * keywords. InitFrom copies from another SqlClient string as it is, or from an OleDb string
 * through a keyword filter. Clone copies the property table into a new instance. Every lookup goes
 * through the base indexer, so a synonym such as server counts as the same keyword as data source.
 */
using System;

namespace Microsoft.VSDesigner.Data {
    class SqlClientConnectionString : ConnectionString, ICloneable {
        /// <summary>
        /// Equivalent compares only these four values, so a different password or timeout still
        /// counts as the same connection. Example: "server=a;uid=u" and "data source=a;user id=u"
        /// match, because both keys resolve through the same synonym lists.
        /// </summary>
        private static string[] keysInDatConnectionLibrary = {
                                                            DATA_SOURCE_KEY,
                                                            INITIAL_CATALOG_KEY,
                                                            INTEGRATED_SECURITY_KEY,
                                                            USER_ID_KEY
                                                        };

        /// <summary>
        /// Keywords kept when converting from an OleDb string; any others, such as provider and
        /// extended properties, are dropped.
        /// </summary>
        private static string[] sqlConnectionStringKeywords = {
                                                                APPLICATION_NAME_KEY,
                                                                ATTACHDBFILENAME_KEY,
                                                                CONNECT_TIMEOUT_KEY,
                                                                CURRENT_LANGUAGE_KEY,
                                                                DATA_SOURCE_KEY,
                                                                INITIAL_CATALOG_KEY,
                                                                INTEGRATED_SECURITY_KEY,
                                                                NETWORK_LIBRARY_KEY,
                                                                PASSWORD_KEY,
                                                                PERSIST_SECURITY_INFO_KEY,
                                                                USER_ID_KEY,
                                                                WORKSTATION_ID_KEY,
                                                                CONNECTION_LIFETIME_KEY,
                                                                CONNECTION_RESET_KEY,
                                                                ENLIST_KEY,
                                                                MAX_POOL_SIZE_KEY,
                                                                MIN_POOL_SIZE_KEY,
                                                                PACKET_SIZE_KEY,
                                                                POOLING_KEY
                                                            };
        /// <summary>
        /// Constructor.
        /// </summary>
        public SqlClientConnectionString() { }

        /// <summary>
        /// Used by Clone to take over a table that is already copied, instead of parsing a string.
        /// </summary>
        protected SqlClientConnectionString(SecureHashtable propertyTable) : base(propertyTable) { }
        /// <summary>
        /// Constructor using a string representation of a SqlClientConnectionString
        /// </summary>
        /// <param name="connectionString">A String containing the ConnectionString.</param>
        public SqlClientConnectionString(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Compares 2 SqlConnectionStrings to determine if connecting using either ConnectionString
        /// would result in connecting to the same database.
        /// </summary>
        /// <param name="c2">The ConnectionString to compare to.</param>
        /// <returns>True if the 2 SqlClientConnectionStrings would lead to the same data connection.</returns>
        public override bool Equivalent(ConnectionString c2) {
            // A connection string of any other type, and a null one, is never equivalent.
            if (c2 as SqlClientConnectionString == null) {
                return false;
            }

            return CompareUsing(c2, keysInDatConnectionLibrary);
        }

        /// <summary>
        /// Initializes the ConnectionString from another ConnectionString.
        /// </summary>
        /// <param name="cs">The ConnectionString to initialize from.</param>
        public override void InitFrom(ConnectionString cs) {
            if (cs as SqlClientConnectionString != null) {
                // The table is cloned so that the two objects do not share, and later both edit,
                // the same SecureHashtable.
                properties = (SecureHashtable)cs.properties.Clone();
            } else if (cs as OleDbConnectionString != null) {
                properties = (SecureHashtable)cs.properties.Clone();
                // FilterUsing reads each keyword through the synonym-aware indexer and stores the
                // value under the keyword itself. So OleDb "server=x;provider=p" becomes "data
                // source=x", and the provider is gone.
                FilterUsing(sqlConnectionStringKeywords);
            } else {
                // Any other type, including Odbc and Oracle strings, is rejected with the
                // ArgumentException that CreateConversionException builds.
                throw CreateConversionException(cs);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// The copy is a new SecureHashtable with the same comparer and password synonyms, so
        /// changes to the clone leave this instance unchanged.
        /// </summary>
        object ICloneable.Clone() {
            return new SqlClientConnectionString((SecureHashtable)this.properties.Clone());
        }

        #endregion
    }
}
