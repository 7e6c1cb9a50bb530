/*
 * Reads a configuration section that lists metadata dialects; each entry names a product and a
 * dialect type and may also name a connection type. Access runs from
 * TDialectConfigurationSection.MetaDataDialects to the collection, whose indexer yields
 * TMetaDataDialectElement items. Every public property forwards to an internal Get or Set method,
 * which reads or writes the configuration property bag under a shared key constant. The
 * configuration system builds each entry through CreateNewElement and identifies it through
 * GetElementKey, which combines product and connection type via ProduceKey. ProduceKey is public
 * and static, so callers can build the same key from the same two values.
 */
namespace ZaldeTix
{
    using System;
    using System.ComponentModel;
    using System.Configuration;

    /// <summary>
    /// One dialect entry; ProductName and DialectType are required, ConnectionType is optional.
    /// </summary>
    public  sealed partial class TMetaDataDialectElement : ConfigurationElement
    {
        
        /// <summary>
        /// Each key names two things: the XML attribute, through the ConfigurationProperty
        /// attribute below, and the slot in the element's property bag used by the Get and Set
        /// methods. The two uses must stay equal.
        /// </summary>
        internal const string ProductNameKey = "ProductName";
        
        internal const string ConnectionTypeKey = "ConnectionType";
        
        internal const string DialectTypeKey = "DialectType";
        
        internal string GetProductName()
        {
            string LResult = default(string);
            // The indexer reads the value the configuration system stored for this key; the as
            // cast yields null instead of throwing when that value is not a string.
            LResult = this[ProductNameKey] as string;
            return LResult;
        }
        
        internal void SetProductName(string Value)
        {
            // Writes into the same bag slot the getter reads, so the property returns the new
            // value straight after.
            this[ProductNameKey] = Value;
        }
        
        internal string GetConnectionType()
        {
            string LResult = default(string);
            LResult = this[ConnectionTypeKey] as string;
            return LResult;
        }
        
        internal void SetConnectionType(string Value)
        {
            this[ConnectionTypeKey] = Value;
        }
        
        internal string GetDialectType()
        {
            string LResult = default(string);
            LResult = this[DialectTypeKey] as string;
            return LResult;
        }
        
        internal void SetDialectType(string Value)
        {
            this[DialectTypeKey] = Value;
        }
        
        /// <summary>
        /// Required, so loading a Dialect entry without this attribute makes the configuration
        /// system report an error.
        /// </summary>
        [ConfigurationProperty(ProductNameKey, IsRequired = true)]
        [Browsable(false)]
        public string ProductName
        {
            get
            {
                string LValue = default(string);
                LValue = GetProductName();
                return LValue;
            }
            set
            {
                SetProductName(value);
            }
        }
        
        /// <summary>
        /// Optional, so entries without it are keyed on the product alone.
        /// </summary>
        [ConfigurationProperty(ConnectionTypeKey, IsRequired = false)]
        [Browsable(false)]
        public string ConnectionType
        {
            get
            {
                string LValue = default(string);
                LValue = GetConnectionType();
                return LValue;
            }
            set
            {
                SetConnectionType(value);
            }
        }
        
        [ConfigurationProperty(DialectTypeKey, IsRequired = true)]
        [Browsable(false)]
        public string DialectType
        {
            get
            {
                string LValue = default(string);
                LValue = GetDialectType();
                return LValue;
            }
            set
            {
                SetDialectType(value);
            }
        }
    }

    public  sealed partial class TMetaDataDialectCollection : ConfigurationElementCollection
    {
        
        internal const string MetaDataDialectKey = "Dialect";
        /// <summary>
        /// The configuration system calls this for each Dialect entry it reads, to get a blank
        /// element to fill.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            ConfigurationElement Element = default(ConfigurationElement);
            Element = new TMetaDataDialectElement();
            return Element;
        }
        
        /// <summary>
        /// Entries are keyed by product and connection type, so two entries for the same product
        /// may differ only by ConnectionType.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement Element)
        {
            TMetaDataDialectElement DialectElement = default(TMetaDataDialectElement);
            object Result = default(object);
            // The cast relies on every element coming from CreateNewElement.
            DialectElement = Element as TMetaDataDialectElement;
            Result = ProduceKey(DialectElement.ProductName, DialectElement.ConnectionType);
            return Result;
        }
        
        protected override string ElementName
        {
            // This is the tag name the collection looks for; with BasicMap each entry appears as a
            // plain Dialect element.
            get
            {
                string Result = default(string);
                Result = MetaDataDialectKey;
                return Result;
            }
        }
        
        internal TMetaDataDialectElement GetItem(int Index)
        {
            TMetaDataDialectElement Result = default(TMetaDataDialectElement);
            // BaseGet by position returns the element in file order; the as cast gives null for
            // any element not of this type.
            Result = this.BaseGet(Index) as TMetaDataDialectElement;
            return Result;
        }
        
        /// <summary>
        /// Replaces the element at Index; when no element is there yet it only inserts.
        /// </summary>
        internal void SetItem(int Index, TMetaDataDialectElement Element)
        {
            if (this.BaseGet(Index) != null)
            {
                // The old element is removed before the new one is inserted, so the new one takes
                // the same position.
                this.BaseRemoveAt(Index);
            }
            this.BaseAdd(Index, Element);
        }
        
        /// <summary>
        /// BasicMap lets entries appear as plain "Dialect" elements without add, remove or clear
        /// tags.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                ConfigurationElementCollectionType Result = default(ConfigurationElementCollectionType);
                Result = ConfigurationElementCollectionType.BasicMap;
                return Result;
            }
        }
        
        /// <summary>
        /// Lowercases only the product name, so "Oracle" with "X" gives "oracle#X" while connection
        /// type stays case-sensitive; a null ProductName throws.
        /// </summary>
        public static string ProduceKey(string ProductName, string ConnectionType)
        {
            string LResult = default(string);
            string Result = default(string);
            // ToLower follows the current culture.
            LResult = ProductName.ToLower();
            // A null or empty connection type adds nothing, so "Oracle" with null gives "oracle".
            if (!string.IsNullOrEmpty(ConnectionType) && (ConnectionType.Length) > 0)
            {
                LResult = LResult + "#" + ConnectionType;
            }
            Result = LResult;
            return Result;
        }
        
        [Browsable(false)]
        public TMetaDataDialectElement this[int Index]
        {
            // The getter forwards to GetItem and the setter to SetItem, so the index rules are
            // those of the base collection.
            get
            {
                TMetaDataDialectElement LValue = default(TMetaDataDialectElement);
                LValue = this.GetItem(Index);
                return LValue;
            }
            set
            {
                this.SetItem(Index, value);
            }
        }
    }

    public  partial class TDialectConfigurationSection : ConfigurationSection
    {
        
        /// <summary>
        /// The name under which callers look this section up in the configuration file.
        /// </summary>
        public const string SectionName = "DialectConfigurationSection";
        
        public const string MetaDataDialectsKey = "MetaDataDialects";
        
        internal TMetaDataDialectCollection GetMetaDataDialects()
        {
            TMetaDataDialectCollection Result = default(TMetaDataDialectCollection);
            // For a property of collection type, the configuration system creates the collection
            // itself, so this read returns it even when the file lists no Dialect entries.
            Result = this[MetaDataDialectsKey] as TMetaDataDialectCollection;
            return Result;
        }
        
        internal void SetMetaDataDialects(TMetaDataDialectCollection Collection)
        {
            // Replaces the whole collection stored under the key.
            this[MetaDataDialectsKey] = Collection;
        }
        
        /// <summary>
        /// Default collection, so the "Dialect" elements sit directly inside the section element.
        /// </summary>
        [ConfigurationProperty(MetaDataDialectsKey, IsDefaultCollection = true)]
        [Browsable(false)]
        public TMetaDataDialectCollection MetaDataDialects
        {
            get
            {
                TMetaDataDialectCollection LValue = default(TMetaDataDialectCollection);
                LValue = GetMetaDataDialects();
                return LValue;
            }
            set
            {
                SetMetaDataDialects(value);
            }
        }
    }

}
