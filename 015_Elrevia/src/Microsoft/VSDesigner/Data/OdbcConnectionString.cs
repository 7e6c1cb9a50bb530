using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Microsoft.VSDesigner.Data {
    class OdbcConnectionString : ConnectionString, ICloneable {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OdbcConnectionString() { }

        protected OdbcConnectionString(SecureHashtable propertyTable) : base(propertyTable) { }
        /// <summary>
        /// Constructor using a string representation of a OdbcConnectionString.
        /// </summary>
        /// <param name="connectionString">A String containing the ConnectionString.</param>
        public OdbcConnectionString(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Compares 2 OdbcConnectionStrings to determine if connecting using either ConnectionString
        /// would result in connecting to the same database.
        /// </summary>
        /// <param name="c2">The ConnectionString to compare to.</param>
        /// <returns>True if the 2 OdbcConnectionStrings would lead to the same data connection.</returns>
        public override bool Equivalent(ConnectionString c2) {
            if (c2 as OdbcConnectionString == null) {
                return false;
            }

            return CompareUsing(c2, ImportantOdbcConnectionStringKeywords);
        }

        /// <summary>
        /// Help method for SetString() method populating the property table
        /// - Our parsing has to take special precaition on values containing ';' to allow for an entirely
        /// conformant ODBC connectionstring.
        /// </summary>
        /// <param name="connectionString">valid connectionstring.</param>
        /// <returns>An array of stringparts - each of the form "key=value" from the connectionstring.</returns>
        protected override string[] ExtractParts(string connectionString) {

            ArrayList parts = new ArrayList();
            // ODBC values are quoted only with { }; ' and " have no special meaning here.
            bool bQuoted = false;
            bool bKeyValue = false;

            int length = connectionString.Length;
            int startIdx = 0;
            for (int i = 0; i < length; i++) {
                char c = connectionString[i];

                if (c.Equals('=') && !bKeyValue) {
                    bKeyValue = true;
                } else if (c.Equals('{') && bKeyValue != false && !bQuoted) {
                    // A ';' between { and } belongs to the value, for example Driver={A;B}.
                    bQuoted = true;
                } else if (c.Equals('}') && bKeyValue != false && bQuoted != false) {
                    bQuoted = false;
                } else if (c.Equals(';') && !bQuoted) {
                    if (bKeyValue) {
                        parts.Add(connectionString.Substring(startIdx, i - startIdx));
                        bKeyValue = false;
                        startIdx = i + 1;
                    }
                }
            }

            if (startIdx < length) {
                parts.Add(connectionString.Substring(startIdx, length - startIdx));
            }
            string[] returnVal = (string[])parts.ToArray(typeof(string));
            return returnVal;
            
        }
                
        /// <summary>
        /// Initializes the ConnectionString from another ConnectionString.
        /// An OleDbConnectionString carrying extended properties is initialized from those;
        /// otherwise its keywords are copied without the provider.
        /// </summary>
        /// <param name="cs">The Connectionstring used for initializing.</param>
        public override void InitFrom(ConnectionString cs) {
            if (cs as OdbcConnectionString != null) {
                properties = (SecureHashtable)cs.properties.Clone();
            } else if (cs as OleDbConnectionString != null) {
                // Strings built from ODBC carry the ODBC string in extended properties, so that
                // text is parsed again as ODBC.
                string extendedProperties = cs[EXTENDED_PROPERTIES_KEY];
                if (extendedProperties != null) {
                    this.SetString(extendedProperties);
                } else {
                    properties = (SecureHashtable)cs.properties.Clone();
                    // Remove also clears the provider's synonyms.
                    Remove(PROVIDER_KEY);
                }

                // These removals change this object, not the source object that was passed in.
                Remove(WINDOWHANDLE_KEY);
                Remove(PROMPT_KEY);
            } else {
                throw CreateConversionException(cs);
            }
        }

        /// <summary>
        /// Quoting of values is different for ODBC so we override the method.
        /// </summary>
        /// <param name="value">The value to return a quoted version of.</param>
        /// <returns>A quoted version of the supplied value.</returns>
        protected override string QuoteValue(string value) {
            // Values that contain ODBC delimiter characters are wrapped in braces; braces already
            // inside the value are not escaped.
            if (Regex.Match(value, "[\\[\\]\\{\\}\\(\\),;\\?\\*=!@]").Success) {
                value = "{" + value + "}";
            }
            return value;
        }


        #region ICloneable Members

        object ICloneable.Clone() {
            return new OdbcConnectionString((SecureHashtable)this.properties.Clone());
        }

        #endregion

        /// <summary>
        /// Unquoting reverses the quoting process.
        /// </summary>
        /// <param name="value">A value passed quoted with "{"  and "}" characters.</param>
        /// <returns>A value passed which had quotes stripped.</returns>
        protected override string UnQuoteValue(string value) {
            // Only one pair of enclosing braces is removed.
            if ((value[0] == '{') && (value[value.Length - 1] == '}')) {
                value = value.Substring(1, value.Length - 2);
            }
            return value;
        }

        /// <summary>
        /// ODBC equivalence is judged on DSN, database, user and trusted connection.
        /// </summary>
        public static string[] ImportantOdbcConnectionStringKeywords = { TRUSTED_CONNECTION_KEY, DSN_KEY, UID_KEY, DATABASE_KEY };

        // Make sure Odbc aliases Uid and Pwd redirect to UserName and Password
        /// <summary>
        /// Indexer and attribute for getting a value from the underlying PropertyTable using a specific key.
        /// </summary>
        public override string Password {
            get {
                // ODBC uses pwd; reading through the indexer still finds password, because the two
                // are synonyms.
                return this[PWD_KEY];
            }
            set {
                this[PWD_KEY] = value;
            }
        }

        /// <summary>
        /// Indexer and attribute for getting a value from the underlying PropertyTable using a specific key.
        /// </summary>
        public override string UserName {
            get {
                return this[UID_KEY];
            }
            set {
                this[UID_KEY] = value;
            }
        }

    }
}
