using System;
using System.Collections.Generic;

namespace Elrevia.Studio.AdoDesign
{
    /// <summary>
    /// The registered connection properties factories (in no file; written from its caller,
    /// DataConnectionSourceProvider): every class of this assembly that derives from
    /// DataConnectionPropertiesFactory and is marked to register ([DataConnectionsFactory]); a data
    /// source and provider pair is served by the first factory that describes it.
    /// </summary>
    internal static class DataConnectionsFactoriesController
    {
        private static List<DataConnectionPropertiesFactory> propertiesFactories;

        private static List<DataConnectionPropertiesFactory> PropertiesFactories
        {
            get
            {
                if (propertiesFactories == null)
                {
                    propertiesFactories = new List<DataConnectionPropertiesFactory>();
                    foreach (Type type in typeof(DataConnectionsFactoriesController).Assembly.GetTypes())
                    {
                        if (type.IsAbstract || !typeof(DataConnectionPropertiesFactory).IsAssignableFrom(type))
                            continue;
                        object[] attributes = type.GetCustomAttributes(typeof(DataConnectionsFactoryAttribute), true);
                        if (attributes.Length > 0 && ((DataConnectionsFactoryAttribute)attributes[0]).Register)
                            propertiesFactories.Add((DataConnectionPropertiesFactory)Activator.CreateInstance(type));
                    }
                }
                return propertiesFactories;
            }
        }

        private static DataConnectionPropertiesFactory FindFactory(DataConnectionSource dataSource, DataConnectionSourceProvider provider)
        {
            foreach (DataConnectionPropertiesFactory factory in PropertiesFactories)
                if (factory.CanCreateDataConnectionProperties(dataSource, provider))
                    return factory;
            return null;
        }

        public static bool CanCreateDataConnectionProperties(DataConnectionSource dataSource, DataConnectionSourceProvider provider)
        {
            return FindFactory(dataSource, provider) != null;
        }

        /// <summary>The properties the pair's factory makes; null where no factory serves it.</summary>
        public static IDataConnectionProperties CreateDataConnectionProperties(DataConnectionSource dataSource, DataConnectionSourceProvider provider)
        {
            DataConnectionPropertiesFactory factory = FindFactory(dataSource, provider);
            return factory != null ? factory.CreateDataConnectionProperties(dataSource, provider) : null;
        }

        public static string GetDataConnectionDescription(DataConnectionSource dataSource, DataConnectionSourceProvider provider)
        {
            DataConnectionPropertiesFactory factory = FindFactory(dataSource, provider);
            return factory != null ? factory.GetDescription(dataSource, provider) : null;
        }
    }
}
