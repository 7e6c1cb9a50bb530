/*
 * Maps a .NET configuration section to a typed list of supported ADO.NET providers. The section
 * holds one default collection whose children are Provider elements, each with an InvariantName
 * attribute. The collection creates those elements and uses InvariantName as each element's key.
 * As a BasicMap, the children sit directly under the section, without add, remove or clear tags.
 */
namespace ZaldeTix.Explorer
{
    using System.Configuration;
  
    /// <summary>
    /// Summary description for ADONetSection.
    /// </summary>
    public class ADONetSection : ConfigurationSection
    {
        public const string ADONetSectionName = "ADONet";

        /// <summary>
        /// IsDefaultCollection lets the Provider elements appear directly inside the section
        /// element instead of inside a SupportedProviders child.
        /// </summary>
        [ConfigurationProperty("SupportedProviders", IsDefaultCollection = true)]
        public SupportedProvidersCollection SupportedProviders
        {
            get
            {
                return (SupportedProvidersCollection)base["SupportedProviders"];
            }
            set
            {
                base["SupportedProviders"] = value;
            }
        }


    }

    public class SupportedProviderElement : ConfigurationElement
    {
        [ConfigurationProperty("InvariantName")]
        public string InvariantName
        {
            get
            {
                return (string)base["InvariantName"];
            }
            set
            {
                base["InvariantName"] = value;
            }
        }

    }

    public class SupportedProvidersCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new SupportedProviderElement();
        }

        protected override object GetElementKey(ConfigurationElement Element)
        {
            // The key decides identity in the map, so two Provider elements with the same
            // InvariantName count as the same entry.
            return ((SupportedProviderElement)Element).InvariantName;
        }

        protected override string ElementName
        {
            get
            {
                return "Provider";
            }
        }

        /// <summary>
        /// Only child elements named exactly Provider, with case significant, are taken as
        /// collection members.
        /// </summary>
        protected override bool IsElementName(string elementName)
        {
            return elementName == "Provider";
        }


        public SupportedProviderElement this[int index]
        {
            get
            {
                return (SupportedProviderElement)base.BaseGet(index);
            }
            // The old element at that position is removed first, so the new one takes its place
            // instead of being inserted in front of it.
            set
            {
                if (base.BaseGet(index) != null)
                {
                    base.BaseRemoveAt(index);
                }
                base.BaseAdd(index, value);
            }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }
    }
}
