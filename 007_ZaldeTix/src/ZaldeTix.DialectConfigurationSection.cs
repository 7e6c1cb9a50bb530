namespace ZaldeTix
{
    using System;
    using System.Configuration;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DialectConfigurationSection")]
	public sealed class TMetaDataDialectCollection : ConfigurationElementCollection
	{
		/// <summary>
		///   <para>Indicates the kind of collection</para>
		/// </summary>
		/// <remarks>Returns a BasicMap value.</remarks>
		public override ConfigurationElementCollectionType CollectionType
		{
			get
			{
				ConfigurationElementCollectionType Result = ConfigurationElementCollectionType.BasicMap;
				return Result;
			}
		}

		internal const string MetaDataDialectKey = "Dialect";

		/// <summary>
		///   <para>Creates a TMetaDataDialectElement object</para>
		/// </summary>
		protected override ConfigurationElement CreateNewElement()
		{
			ConfigurationElement Result = new TMetaDataDialectElement();
			return Result;
		}
		/// <summary>
		/// The key must be the same one that RegisterConfiguration and InitLoader rebuild. Two
		/// entries with the same product and connection type collide as duplicates in the map.
		/// </summary>
		protected override object GetElementKey(ConfigurationElement Element)
		{
			TMetaDataDialectElement E = Element as TMetaDataDialectElement;
			object Result = ProduceKey(E.ProductName, E.ConnectionType);
			return Result;
		}
        protected override string ElementName
        {
            get
            {
                string Result = MetaDataDialectKey;
                return Result;
            }
        }
        internal TMetaDataDialectElement GetItem(int Index)
        {
            TMetaDataDialectElement Result = BaseGet(Index) as TMetaDataDialectElement;
            return Result;
        }
        /// <summary>
        /// Replaces any entry at Index with Element, so the collection's size stays the same.
        /// </summary>
        internal void SetItem(int Index, TMetaDataDialectElement Element)
        {
            if (BaseGet(Index) != null)
            {
                BaseRemoveAt(Index);
            }
            BaseAdd(Index, Element);
        }

        /// <returns>
        ///   <para>The key that identifies a dialect entry</para>
        /// </returns>
        /// <summary>
        ///   <para>Builds the lookup key from the product name and, when given, the
        /// connection type.</para>
        /// </summary>
        public static string ProduceKey(string ProductName, string ConnectionType)
        {
            string Result;
            // The product name is lowercased, so "Oracle" and "ORACLE" map to the same key. The
            // connection type is not lowercased. A null ProductName throws here.
            string K = ProductName.ToLower();
            // Null and empty ConnectionType produce the same key. For example, ("SQL Server",
            // null) gives "sql server", and ("SQL Server", "X, Y") gives "sql server#X, Y".
            if (ConnectionType != null && ConnectionType.Length > 0)
            {
                K = K + "#" + ConnectionType;
            }
            Result = K;
            return Result;
        }
        [System.ComponentModel.Browsable(false)]
        public TMetaDataDialectElement this[int Index]
        {
            get
            {
                TMetaDataDialectElement Result = GetItem(Index);
                return Result;
            }
            set
            {
                SetItem(Index, value);
            }
        }
        static TMetaDataDialectCollection()
        {
            // Runs the unit's static constructor first, for the same reason as in the element
            // class.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DialectConfigurationSection).TypeHandle);
        }
        /// <summary>
        ///   <para>Creates a new instance of the TMetaDataDialectCollection class.</para>
        /// </summary>
        public TMetaDataDialectCollection()
        {
        }
	}
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DialectConfigurationSection")]
	public class TDialectConfigurationSection : ConfigurationSection
	{
        /// <summary>Name of this configuration section.</summary>
        public const string SectionName = "DialectConfigurationSection";
        /// <summary>Key to use to retrieve the map of database products to
        /// <see cref="TAdoMetaDataDialect">TAdoMetaDataDialect</see> types. The
        /// entry maps databases to TAdoMetaDataDialect types.</summary>
        public const string MetaDataDialectsKey = "MetaDataDialects";
        internal TMetaDataDialectCollection GetMetaDataDialects()
        {
            TMetaDataDialectCollection Result = base[MetaDataDialectsKey] as TMetaDataDialectCollection;
            return Result;
        }
        internal void SetMetaDataDialects(TMetaDataDialectCollection Collection)
        {
            base[MetaDataDialectsKey] = Collection;
        }
        /// <returns>The collection that contains the Dialect configuration.</returns>
        /// <summary>Gets the configuration that maps a database product to a 
        /// Dialect class.</summary>
        [ConfigurationProperty("MetaDataDialects", IsDefaultCollection = true)]
        [System.ComponentModel.Browsable(false)]
        public TMetaDataDialectCollection MetaDataDialects
        {
            get
            {
                TMetaDataDialectCollection Result = GetMetaDataDialects();
                return Result;
            }
            set
            {
                SetMetaDataDialects(value);
            }

        }
        static TDialectConfigurationSection()
        {
            // Runs the unit's static constructor before the section is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DialectConfigurationSection).TypeHandle);
        }
        /// <summary>
        ///   <para>Creates a new instance of the TDialectConfigurationSection class.</para>
        /// </summary>
        public TDialectConfigurationSection()
        {
        }
	}
}
