using System.Collections.Generic;
using ZaldeTix.Common;

namespace Elrevia.Studio.AdoDesign
{
  /// <summary>
  /// A class that allows creating AdoDbxConnectionProperties
  /// </summary>
  [DataConnectionsFactory]
  public abstract class DataConnectionPropertiesFactory
  {
    /// <summary>
    /// Descriptions keyed first by data source name, then by provider name.
    /// </summary>
    private DescriptionsDictionary _dict;

    /// <summary>
    /// Standard constructor
    /// </summary>
    public DataConnectionPropertiesFactory()
    {
      _dict = new DescriptionsDictionary();
      // Virtual call from the base constructor: overrides run before the derived constructor body,
      // so they must not rely on fields it sets.
      AddDescriptions(_dict);
    }

    #region Dictonary wrapper to handle missing keys

    // Clients shouldn't need access to the full dictionary.
    // We want to use this nested class only so we don't clutter up
    // the factory class's interface.

    /// <summary>
    /// A nested helper class that wraps a dictionary with several dimensions.
    /// </summary>
    protected class DescriptionsDictionary
    {
      IDictionary<string, IDictionary<string, string>> _dict;

      /// <summary>
      /// A standard constructor
      /// </summary>
      public DescriptionsDictionary()
      {
        _dict = new Dictionary<string, IDictionary<string, string>>();
      }

      /// <summary>
      /// Indexer automatically handles missing data source keys and missing provider keys.
      /// </summary>
      public string this[string dataSourceName, string providerName]
      {
        // An unknown data source or provider yields null rather than an exception; a null key
        // still throws from Dictionary.
        get
        {
          // if we have a goofy dataSource, return null
          if (_dict.ContainsKey(dataSourceName))
          {
            // but if we have a goofy provider, return null, too
            IDictionary<string, string> providerDict = _dict[dataSourceName];
            if (providerDict.ContainsKey(providerName))
              return providerDict[providerName];
          }

          // Well, we shouldn't be asked to have a description if we don't know about the
          // data source or the provider.
          return null;
        }
        set
        {
          // if this is a new data source, make a new empty provider dictionary for it.
          if (!_dict.ContainsKey(dataSourceName))
            _dict[dataSourceName] = new Dictionary<string, string>();

          IDictionary<string, string> providerDict = _dict[dataSourceName];
          // An existing description for the same pair is replaced.
          providerDict[providerName] = value; // no need to check whether this is a new provider, since 
          // we'll automatically replace it if we already have a value for this key
        }
      }
    }
    #endregion

    /// <summary>
    /// Creates the properties to use base off of the DataConnectionSource and the provider
    /// </summary>
    /// <param name="dataSource">The DataConnectionSource to use</param>
    /// <param name="provider">The DataConnectionSourceProvider to use</param>
    /// <returns>A IDataConnectionProperties object</returns>
    public abstract IDataConnectionProperties CreateDataConnectionProperties(
      DataConnectionSource dataSource, DataConnectionSourceProvider provider);

    /// <summary>
    /// A dictonary of common descriptions
    /// </summary>
    protected DescriptionsDictionary Descriptions
    {
      get { return _dict; }
    }

    /// <summary>
    /// Allows you to test whether the properties can be created off of the DataConnectionSource
    /// and the DataConnectionSourceProvider
    /// </summary>
    /// <param name="dataSource">The DataConnectionSource to use</param>
    /// <param name="provider">The DataConnectionSourceProvider to use</param>
    /// <returns>A boolean value declaring whether we can create the properties </returns>
    public bool CanCreateDataConnectionProperties(DataConnectionSource dataSource,
      DataConnectionSourceProvider provider)
    {
      // A pair is supported only if a non-null description was registered for it, so storing null
      // leaves the pair unsupported.
      return (Descriptions[dataSource.Name, provider.Name] != null);
    }

    /// <summary>
    /// Allows you to add the description of the DataConnectionSource to a provider to the dictionary
    /// </summary>
    /// <param name="description">The DescriptionsDictionary to use</param>
    protected abstract void AddDescriptions(DescriptionsDictionary description);

    /// <summary>
    /// Allows you to get the description of the DataConnectionSource to a provider from the dictionary
    /// </summary>
    /// <param name="dataSource">The DataConnectionSource to use</param>
    /// <param name="provider">The provider to use</param>
    /// <returns>A string</returns>
    public string GetDescription(DataConnectionSource dataSource,
      DataConnectionSourceProvider provider)
    {
      // Null when the pair was never registered.
      return _dict[dataSource.Name, provider.Name];
    }


  }

  /// <summary>
  /// A AdoDbxConnectionPropertiesFactory that creates a DataConnectionProperties object for the AdoDbx control
  /// </summary>
  public class AdoDbxConnectionPropertiesFactory : DataConnectionPropertiesFactory
  {
    /// <summary>
    /// Standard constructor
    /// </summary>
    public AdoDbxConnectionPropertiesFactory() {}

    /// <summary>
    /// Allows you to create a AdoDbxConnectionProperties as a IDataConnectionProperties object
    /// </summary>
    /// <param name="dataSource">The DataConnectionSource to use</param>
    /// <param name="provider">The DataConnectionSourceProvider to use</param>
    /// <returns>A IDataConnectionProperties object</returns>
    public override IDataConnectionProperties CreateDataConnectionProperties(
      DataConnectionSource dataSource, DataConnectionSourceProvider provider)
    {
      // Data source and provider are not consulted; CanCreateDataConnectionProperties is what
      // limits this to the registered pair.
      return new AdoDbxConnectionProperties();
    }

    /// <summary>
    /// Allows you to add the description of the DataConnectionSource to a provider to the dictionary
    /// </summary>
    /// <param name="descriptions">A DescriptionsDictionary to use</param>
    protected override void AddDescriptions(DescriptionsDictionary descriptions)
    {
      // The only pair this factory supports; the names must match the Name values of the data
      // source and provider factories.
      descriptions[DataSourceNames.AdoDbx, DataSourceProviderNames.AdoDbxProviderName]
          = ResourceStrings.AdoDbxDescription;
    }
  }


}
