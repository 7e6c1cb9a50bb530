using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.Studio.TypeMappings;

namespace Microsoft.VSDesigner.Data {
    /// <summary>
    /// Abstract base class for classes implementing ConnectionStrings dependendent on a particular type of connection to for example a
    /// Sql Database or a Access Data File.
    /// </summary>
    abstract class ConnectionString {
        /// <summary>
        /// The first entry of each synonym array is the standard key; lookups try the entries in
        /// that order.
        /// </summary>
        private string[] applicationNameSynonyms = {APPLICATION_NAME_KEY, "app"};
        // Synonyms for the key values for fileName in Jet OLE DB strings
        private string[] fileNameSynonyms = {ATTACHDBFILENAME_KEY, "initial file name"};
        // Synonyms for timeout in SQL OLE DB strings
        private string[] timeoutSynonyms = {CONNECT_TIMEOUT_KEY, "connection timeout", "timeout"};
        // Synonyms for the current language
        private string[] currentLanguageSynonyms = {CURRENT_LANGUAGE_KEY, "language"};
        // Synonyms for network address in SQL OLE DB strings
        private string[] dataSourceSynonyms = {DATA_SOURCE_KEY, "addr", "address", "server", "network address"};
        // Synonyms for Initial Catalog in SQL OLE DB strings
        private string[] initialCatalogSynonyms = {INITIAL_CATALOG_KEY, DATABASE_KEY};
        // Synonyms for Trusted connection in SQL OLE DB strings
        private string[] integratedSecuritySynonyms = {INTEGRATED_SECURITY_KEY, TRUSTED_CONNECTION_KEY};
        // Synonyms for netlib connection in SQL OLE DB strings
        private string[] networkLibrarySynonyms = {NETWORK_LIBRARY_KEY, "net", "network"};
        // Synonyms for persistsecurityinfo in SQL OLE DB strings
        private string[] persistSecurityInfoSynonyms = {PERSIST_SECURITY_INFO_KEY, "persistsecurityinfo"};

        // List of keyword synonyms for internal keys
        // For each internal key there is a list of keyword synonyms
        // The keywords are bound to the related dictionary entry in the constructor through the keySetTable table
        private string[] passwordSynonyms =  {PASSWORD_KEY, PWD_KEY, "Jet OLEDB:Database Password", "Jet OLEDB:New Database Password"};
        private string[] uidSynonyms = {USER_ID_KEY, UID_KEY};
        private string[] workStationSynonyms = {WORKSTATION_ID_KEY, "wsid"};

        internal SecureHashtable properties = null;

        /// <summary>
        /// Creates an empty ConnectionString with case-insensitive keys.
        /// </summary>
        public ConnectionString() {
            // keySetTable must exist before the password synonyms are read from it below.
            SetupKeySynonymsCollection();
            properties = new SecureHashtable(
                    new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture),
                    new CaseInsensitiveComparer(CultureInfo.InvariantCulture),
                    (string[])keySetTable[PASSWORD_KEY]
                    );
        }

        /// <summary>
        /// Creates a ConnectionString using an existing property table.
        /// </summary>
        /// <param name="propertyTable">A SecureHashTable containing connectionstring keywords and values.</param>
        protected ConnectionString(SecureHashtable propertyTable) {
            SetupKeySynonymsCollection();
            properties = propertyTable;
        }


        /// <summary>
        /// Creates a ConnectionString by parsing a string.
        /// </summary>
        /// <param name="connectionString">A String containing connectionstring keywords and values.</param>
        public ConnectionString(string connectionString) : this() {
            SetString(connectionString);
        }

        /// <summary>
        /// Initializes the keySetTable to contain synonyms for various connectionstring keywords.
        /// </summary>
        private void SetupKeySynonymsCollection() {
            // keySetTable is static, so every new instance rebuilds the shared table.
            keySetTable = new Hashtable(new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture), new CaseInsensitiveComparer(CultureInfo.InvariantCulture));

            keySetTable.Add(APPLICATION_NAME_KEY, applicationNameSynonyms);
            keySetTable.Add("app", applicationNameSynonyms);	

            keySetTable.Add(ATTACHDBFILENAME_KEY, fileNameSynonyms);
            keySetTable.Add("initial file name", fileNameSynonyms);

            keySetTable.Add(CONNECT_TIMEOUT_KEY, timeoutSynonyms);
            keySetTable.Add("connection timeout", timeoutSynonyms);
            keySetTable.Add("timeout", timeoutSynonyms);

            keySetTable.Add(CURRENT_LANGUAGE_KEY, currentLanguageSynonyms);
            keySetTable.Add("language", currentLanguageSynonyms);

            keySetTable.Add(DATA_SOURCE_KEY, dataSourceSynonyms);
            keySetTable.Add("addr", dataSourceSynonyms);
            keySetTable.Add("address", dataSourceSynonyms);
            keySetTable.Add("server", dataSourceSynonyms);
            keySetTable.Add("network address", dataSourceSynonyms);

            keySetTable.Add(INITIAL_CATALOG_KEY, initialCatalogSynonyms);
            keySetTable.Add(DATABASE_KEY, initialCatalogSynonyms);

            keySetTable.Add(INTEGRATED_SECURITY_KEY, integratedSecuritySynonyms);
            keySetTable.Add(TRUSTED_CONNECTION_KEY, integratedSecuritySynonyms);

            keySetTable.Add(NETWORK_LIBRARY_KEY, networkLibrarySynonyms);
            keySetTable.Add("net", networkLibrarySynonyms);
            keySetTable.Add("network", networkLibrarySynonyms);

            keySetTable.Add(PASSWORD_KEY, passwordSynonyms);
            keySetTable.Add(PWD_KEY, passwordSynonyms);

            keySetTable.Add(PERSIST_SECURITY_INFO_KEY, persistSecurityInfoSynonyms);
            keySetTable.Add("persistsecurityinfo", persistSecurityInfoSynonyms);

            keySetTable.Add(USER_ID_KEY, uidSynonyms);
            keySetTable.Add(UID_KEY, uidSynonyms);

            keySetTable.Add(WORKSTATION_ID_KEY, workStationSynonyms);
            keySetTable.Add("wsid", workStationSynonyms);
        }

        /// <summary>
        /// Help method for SetString() method populating the property table.
        /// </summary>
        /// <param name="connectionString">A valid connectionstring</param>
        /// <returns>An array of stringparts.</returns>
        /// <remarks>An Array containing strings of the form "key=value" split from the connectionstring.</remarks>
        protected virtual string[] ExtractParts(string connectionString) {
            // Splits on ';' outside quotes, once a '=' has been seen; a ';' before any '=' stays
            // part of the key.
            ArrayList parts = new ArrayList();
            
            bool bQuoted = false;
            bool bDblQuoted = false;
            bool bKeyValue = false;

            int startIdx = 0;
            int length = connectionString.Length;
            for (int i = 0; i < length; i++) {
                char c = connectionString[i];
                
                if (c.Equals('=') && !bKeyValue) {
                    bKeyValue = true;
                    continue;
                }

                if (c.Equals('"')) {
                    if (bKeyValue) {
                        // Inside a double-quoted value, "" is an escaped quote and does not end
                        // the value.
                        if (bDblQuoted && i + 1 < length) {
                            if (connectionString[i + 1].Equals('"')) {
                                i++; //skip the escaped char
                                continue;
                            }
                        }
                        if (!bQuoted) {
                            bDblQuoted = !bDblQuoted;

                            continue;
                        }
                    }
                }

                // Single quotes count only inside a value and when not within double quotes, so
                // each quote style can contain the other.
                if (c.Equals('\'') && bKeyValue != false && !bDblQuoted) {
                    bQuoted = !bQuoted;
                    continue;
                }
                if (c.Equals(';') && !bDblQuoted && !bQuoted) {
                    if (bKeyValue) {
                        parts.Add(connectionString.Substring(startIdx, i - startIdx));
                        bKeyValue = false;
                        startIdx = i + 1;
                    }
                }


            }

            // Keeps a trailing part with no closing ';', so "a=1;b=2" yields both pairs.
            if (startIdx < length) {
                parts.Add(connectionString.Substring(startIdx, length - startIdx));
            }


            return (string[])parts.ToArray(typeof(string));
        }

        /// <summary>
        /// Checks whether this ConnectionString is similar to another Connectionstring
        /// using only connectionstring keywords specified by a list of keywords
        /// </summary>
        /// <param name="connection">The other Connectionstring</param>
        /// <param name="keywords">The array of keywords specifying which keywords to base
        /// the comparison upon.</param>
        /// <returns>True if the Connectionstrings is similar, False otherwise</returns>
        public bool CompareUsing(ConnectionString connection, string[] keywords) {
            // With no keywords given, this falls back to object equality, which is reference
            // equality unless Equals is overridden.
            if (keywords == null || keywords.Length == 0) {
                return this.Equals(connection);
            }
            foreach (string key in keywords) {
                if (!DesignerUtil.StringEqual(this[key], connection[key])) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Method for creating an exception used to report an attempt to initialize using
        /// an Unsupported or unexpected connectionstring
        /// </summary>
        /// <param name="cs">The Unknown connectionstring </param>
        /// <returns>An exception to be thrown.</returns>
        /// <remarks>This exception is usually used in connectionstring converstion scenarios where
        /// a connectionstring needs to be intitialized based upon another</remarks>
        protected ArgumentException CreateConversionException(ConnectionString cs) {
            return new ArgumentException(RM.GetString("CS_UnknownConnStrObj", cs.GetType().ToString()));
        }

        /// <summary>
        /// Applies a filter on the existing ConnectionString which results
        /// in a new ConnectionString which is based on a subset of the original keywords.
        /// </summary>
        /// <param name="keywords">Array of keywords used to select appropriate keywords from the current
        /// Connectionstring.</param>
        protected void FilterUsing(string[] keywords) {
            // Builds a new table so that only the listed keywords, read through their synonyms,
            // are kept and every other key is dropped.
            SecureHashtable temp = new SecureHashtable(
                    new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture),
                    new CaseInsensitiveComparer(CultureInfo.InvariantCulture),
                    (string[])keySetTable[PASSWORD_KEY]
                    );

            for (int i = 0; i < keywords.Length; i++) {
                string key = keywords[i];
                string val = this[key];

                if (val != null) {
                    // The value is stored under the requested keyword, not the synonym it was read
                    // from, so converted strings use the standard names.
                    temp[key.Trim()] = val;
                }
            }

            properties = temp;
        }

        /// <summary>
        /// Used to determine whether a particular ConnectionString has
        /// connection credentials - i.e. username and Password or
        /// is an IntegratedSecurity ConnectionString.
        /// </summary>
        /// <returns>True is the ConnectionString contains credentials, false otherwise</returns>
        public bool HasLoginInformation() {
            // Getters return null for keys that are absent, so both null and empty values
            // count as missing.
            if (!String.IsNullOrEmpty(this.UserName) && !String.IsNullOrEmpty(this.Password)) {
                return true;
            }
            // Check for Integrated Security in Db ConnectionStrings
            return this.IntegratedSecurity != null;
        }

        /// <summary>
        /// Used to determine whether this Connectionstring is empty or not,i.e.
        /// contains no keywords.
        /// </summary>
        /// <returns>True if the Connectionstring is empty, else False</returns>
        public bool IsEmpty() {
            return Count == 0;
        }

        /// <summary>
        /// Decorate a value using characters that are valid for that ConnectionString type.
        /// </summary>
        /// <param name="value">A connectionstring value.</param>
        /// <returns>
        /// Returns a quoted version of a attribute value type based upon whether the
        /// value is conforming.
        /// </returns>
        protected virtual string QuoteValue(string value) {
            // Quote the cs value if it contains invalid chars
            if (Regex.Match(value, "[^\\p{Ll}\\p{Lu}\\p{Lt}\\p{Lo}\\p{Nd}\\p{Pc}\\p{Zs}]").Success) {
                // A value containing both kinds of quote cannot be stored, because the indexer
                // setter rejects it.
                if (value.IndexOf("\"") != -1 && value.IndexOf("'") == -1) {
                    value = "'" + value + "'";
                } else {
                    value = "\"" + value + "\"";
                }
            }

            return value;
        }

        /// <summary>
        /// Removes a particular key and its values from the ConnectionString.
        /// </summary>
        /// <param name="key">A String containing the key to remove</param>
        public void Remove(string key) {
            properties.Remove(key);

            // Remove also all aliases
            string[] aliases = (string[])keySetTable[key];
            if (aliases != null) {
                foreach (string alias in aliases) {
                    properties.Remove(alias);
                }
            }
        }

        /// <summary>
        /// Sets an ConnectionString to represent the connectionstring contained in
        /// the string passed.
        /// First the PropertyTable's previous contents are cleared.
        /// </summary>
        /// <param name="connectionString">The string representation of a valid connectionstring</param>
        public void SetString(string connectionString) {
            // A string with no '=' at all is dropped without error.
            this.properties.Clear();
            string[] parts = ExtractParts(connectionString);

            foreach (string part in parts) {
                int i = part.IndexOf('=');

                if (i != -1) {
                    string key = part.Substring(0, i).Trim();
                    string val = part.Substring(i + 1).Trim();

                    // Empty values are not unquoted, because UnQuoteValue reads value[0].
                    if (val.Length > 0) {
                        val = UnQuoteValue(val);
                    }
                    properties.Add(key, val);
                }
            }
        }

        /// <summary>
        /// Returns the ConnectionString as a string.
        /// </summary>
        /// <returns>A String representing the ConnectionString.</returns>
        public override string ToString() {
            string returnVal = String.Empty;

            // Keys come out in Hashtable order, not in the order they were parsed.
            string[] keys = new String[Count];
            properties.Keys.CopyTo(keys, 0);

            foreach (string key in keys) {
                if (returnVal.Length != 0)
                    returnVal += ";";
                string val = QuoteValue((string)properties[key]);
                returnVal += key + "=" + val;
            }

            return returnVal;
        }

        /// <summary>
        /// Converts this connectionstring to a connectionstring filtered on a set of keywords
        /// </summary>
        /// <param name="keywords">Array og keywords to filter on</param>
        /// <returns> String representing the connectionstring with a subset of the contained keywords. </returns>
        public string ToStringUsing(string[] keywords) {
            string returnVal = String.Empty;
            foreach (string key in keywords) {
                string val = this[key];
                if (val != null) {
                    if (returnVal.Length != 0)
                        returnVal += ";";
                    returnVal += key + "=" + QuoteValue(val);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Reversal of the <see cref="QuoteValue"/>.
        /// </summary>
        /// <param name="value">A quoted version of a attribute value type based upon whether the
        /// value is conforming</param>
        /// <returns>A String containing the conformant connectionstring representation of a connectionstring value.</returns>
        protected virtual string UnQuoteValue(string value) {
            // Expects a value that is not empty; a one-character value such as a single " passes
            // both index checks and then fails Substring.
            if ((value[0] == '"') && (value[value.Length - 1] == '"')) {
                value = value.Substring(1, value.Length - 2);
                value = value.Replace("\"\"", "\"");
                return value;
            }

            if ((value[0] == '\'') && (value[value.Length - 1] == '\'')) {
                value = value.Substring(1, value.Length - 2);
                return value;
            }

            // No quoting
            return value;
        }

        /// <summary>
        /// Abstract method for determining the equivalency of one connection string with another.
        /// </summary>
        /// <param name="c2">The Connectionstring to compare this connectionstring to.</param>
        /// <returns>True if the two connection Strings are the same or similar, false otherwise.</returns>
        public abstract bool Equivalent(ConnectionString c2);

        /// <summary>
        /// Allows for initializing one connectionstring using another of the same
        /// type or a different type of connection string.
        /// </summary>
        /// <param name="cs">The Connectionstring to initialize this connectionstring contents with.</param>
        public abstract void InitFrom(ConnectionString cs);

        public const string APPLICATION_NAME_KEY = "application name";
        public const string ATTACHDBFILENAME_KEY = "attachdbfilename";
        public const string CONNECT_TIMEOUT_KEY = "connect timeout";
        public const string CONNECTION_LIFETIME_KEY = "connection lifetime";
        public const string CONNECTION_RESET_KEY = "connection reset";
        public const string CURRENT_LANGUAGE_KEY = "current language";
        public const string DATA_SOURCE_KEY = "data source";
        public const string DATABASE_KEY = "database";
        public const string DSN_KEY = "dsn";
        public const string ENLIST_KEY = "enlist";
        public const string EXTENDED_PROPERTIES_KEY = "extended properties";
        public const string INITIAL_CATALOG_KEY = "initial catalog";
        public const string INTEGRATED_SECURITY_KEY = "integrated security";
        public const string MAX_POOL_SIZE_KEY = "max pool size";
        public const string MIN_POOL_SIZE_KEY = "min pool size";
        public const string NETWORK_LIBRARY_KEY = "network library";
        public const string PACKET_SIZE_KEY = "packet size";
        public const string PASSWORD_KEY = "password";
        public const string PERSIST_SECURITY_INFO_KEY = "persist security info";
        public const string POOLING_KEY = "pooling";
        public const string PROMPT_KEY = "prompt";
        public const string PROVIDER_KEY = "provider";
        public const string PWD_KEY = "pwd";
        public const string TRUSTED_CONNECTION_KEY = "trusted_connection";
        public const string UID_KEY = "uid";
        public const string USER_ID_KEY = "user id";
        public const string WINDOWHANDLE_KEY = "window handle";
        public const string WORKSTATION_ID_KEY = "workstation id";


        /// <summary>
        /// Method returning an integer indicating the number of key-value pairs in the
        /// ConnectionString.
        /// </summary>
        /// <returns>An Integer indicating the number of key-value pairs</returns>
        public int Count {
            get {
                return properties.Count;
            }
        }

        /// <summary>
        /// Return an Integrated Security value - metastructure depends upon the type
        /// of ConnectionString
        /// </summary>
        /// <returns>A string representing the configuration for Integrated Security.</returns>
        public virtual string IntegratedSecurity {
            get {
                return this[INTEGRATED_SECURITY_KEY];
            }
            set {
                this[INTEGRATED_SECURITY_KEY] = value;
            }
        }

        /// <summary>
        /// Indexer and attribute for getting a value from the underlying PropertyTable using a specific key.
        /// </summary>
        /// <value>Input is a key, output is the value of the key (i.e. Password=TestPassword ==> input "password" 
        /// returns "TestPassword")</value>
        public string this[string key] {
            get {
                // A null key throws here, although the setter ignores null.
                key = key.Trim();
                // An exact key is found first; synonyms are tried only when it is absent.
                string val = (string)properties[key];
                if (val != null)
                    return val;

                // Could be a synonym for a constant
                string[] synonyms = (string[])keySetTable[key];
                if (synonyms != null) {
                    foreach (string alias in synonyms) {
                        val = (string)properties[alias];
                        if (val != null)
                            return val;
                    }
                }

                return null;
            }
            set {
                if (key == null)
                    return;

                key = key.Trim();

                if (value != null) {
                    // Null is stored as an empty string, so the key is still present afterwards.
                    value = value.Trim();
                } else {
                    value = String.Empty;
                }

                // Don't allow both ' and " characters in the value string
                if (value.IndexOf("'") >= 0 && value.IndexOf("\"") >= 0) {
                    throw new ArgumentException(RM.GetString("CS_InvalidConnectionStringValue"));
                }

                // If key is an keyword keep the original key
                if (properties.Contains(key)) {
                    this.properties[key] = value;
                    return;
                }

                // Use the standard key
                string[] synonyms = (string[])keySetTable[key];
                if (synonyms != null) {
                    foreach (string synonym in synonyms) {
                        if (properties.Contains(synonym)) {
                            this.properties[synonym] = value;
                            return;
                        }
                    }
                }


                // Key is either not a valid or the key does not exist 
                this.properties[key] = value;
            }
        }

        /// <summary>
        /// Return a Password value - metaattribute depends upon the type
        /// of ConnectionString
        /// </summary>
        public virtual string Password {
            get {
                return this[PASSWORD_KEY];
            }
            set {
                this[PASSWORD_KEY] = value;
            }
        }

        /// <summary>
        /// Return a prompt value - metaattribute depends upon the type
        /// of ConnectionString
        /// </summary>
        public virtual string Prompt {
            get {
                return this[PROMPT_KEY];
            }
            set {
                this[PROMPT_KEY] = value;
            }
        }

        /// <summary>
        /// Return a provider value - metaattribute depends upon the type
        /// of ConnectionString
        /// </summary>
        public virtual string Provider {
            get {
                return this[PROVIDER_KEY];
            }
            set {
                this[PROVIDER_KEY] = value;
            }
        }

        /// <summary>
        /// Indexer and attribute for getting a value from the underlying PropertyTable using a specific key.
        /// </summary>
        public virtual string UserName {
            get {
                return this[USER_ID_KEY];
            }
            set {
                this[USER_ID_KEY] = value;
            }
        }

        /// <summary>
        /// Return a WindowHandle value - metaattribute depends upon the type
        /// of ConnectionString
        /// </summary>
        public virtual string WindowHandle {
            get {
                return this[WINDOWHANDLE_KEY];
            }
            set {
                this[WINDOWHANDLE_KEY] = value;
            }
        }

        /// <summary>
        /// Hashtable containing connectionstring keywords (specific to the individual connectionstring types) and
        /// arrays of synonyms for that keyword.
        /// </summary>
        protected static Hashtable keySetTable = null;
    }
}
