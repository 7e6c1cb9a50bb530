namespace ZaldeTix
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Security.Permissions;

    /// <summary>
    /// Each instance is one dialect entry. The product name plus the optional connection type form
    /// its key in the collection, and the dialect type names the class that is created for it.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DialectConfigurationSection")]
	public sealed class TMetaDataDialectElement : ConfigurationElement
	{
        /// <summary>Key used to look up the database product name in the dialect
        /// configuration section</summary>
        /// <remarks><para>A value associated with this key can be found in configuration 
        /// files. The value is used to uniquely identify a specific ADO.NET connection.
        /// The value corresponds to metadata returned from the
        /// <see cref="System.Data.DataTable">DataTable</see> of the 
        /// <see cref="DbConnection.GetSchema(string)">GetSchema()</see> method. For
        /// more information see the documentation for 
        /// <see cref="DbMetaDataColumnNames.DataSourceProductName">
        /// DataSourceProductName.</see></para></remarks>
        internal const string ProductNameKey = "ProductName";
        /// <summary>Key used to look up the connection type in the dialect
        /// configuration section</summary>
        /// <remarks><para>A value associated with this key can be found in configuration 
        /// files. The value is a String representation of the connection type, and is
        /// used to uniquely identify a specific ADO.NET connection. The most common
        /// case would not need to populate this value.</para></remarks>
        internal const string ConnectionTypeKey = "ConnectionType";
        /// <summary>Key used to look up the Dialect type in the dialect configuration
        /// section</summary>
        /// <remarks><para>A value associated with this key can be found in configuration 
        /// files. The value is a String representation of the .NET Framework Type. The
        /// relevant type inherits the <see cref="TAdoMetaDataDialect">TAdoMetaDataDialect</see>
        /// class.</para></remarks>
        internal const string DialectTypeKey = "DialectType";
        internal string GetProductName()
        {
            // The "as" cast yields null when the attribute is absent. This matters only for
            // ConnectionType, which is optional. ProduceKey treats a null ConnectionType as "no
            // type".
            string Result = base[ProductNameKey] as string;
            return Result;
        }
        internal void SetProductName(string Value)
        {
            base[ProductNameKey] = Value;
        }
        internal string GetConnectionType()
        {
            string Result = base[ConnectionTypeKey] as string;
            return Result;
        }
        internal void SetConnectionType(string Value)
        {
            base[ConnectionTypeKey] = Value;
        }
        internal string GetDialectType()
        {
            string Result = base[DialectTypeKey] as string;
            return Result;
        }
        internal void SetDialectType(string Value)
        {
            base[DialectTypeKey] = Value;
        }

        /// <returns>
        ///   <para>The value from the metadata GetSchema function MetaDataCollections.DataSourceProductName</para>
        /// </returns>
        /// <summary>
        ///   <para>The DataSourceProductName value of the data source</para>
        /// </summary>
        [ConfigurationProperty("ProductName", IsRequired = true)]
        [System.ComponentModel.Browsable(false)]
        public string ProductName
        {
            get
            {
                string Result = GetProductName();
                return Result;
            }
            set
            {
                SetProductName(value);
            }

        }
        /// <returns>
        ///   <para>The value that uniquely identifies the ADO.NET connection
        /// class of the data source.</para>
        /// </returns>
        /// <summary>
        ///   <para>The connection type for the data source</para>
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [ConfigurationProperty("ConnectionType", IsRequired = false)]
        public string ConnectionType
        {
            get
            {
                string Result = GetConnectionType();
                return Result;
            }
            set
            {
                SetConnectionType(value);
            }

        }
        /// <returns>
        ///   <para>The type of the configured dialect</para>
        /// </returns>
        /// <summary>
        ///   <para>The dialect type that should be used for metadata.</para>
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [ConfigurationProperty("DialectType", IsRequired = true)]
        public string DialectType
        {
            get
            {
                string Result = GetDialectType();
                return Result;
            }
            set
            {
                SetDialectType(value);
            }

        }
        static TMetaDataDialectElement()
        {
            // Forces the static constructor of the unit class to run before any member of this
            // element is used. Without it, state that the unit sets up could still be
            // uninitialized when configuration loading first touches this type.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DialectConfigurationSection).TypeHandle);
        }
        /// <summary>
        ///   <para>Creates a new instance of the TMetaDataDialectElement class.</para>
        /// </summary>
        public TMetaDataDialectElement()
        {
        }
	}
}
