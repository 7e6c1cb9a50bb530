namespace Elrevia.Studio.AdoDesign
{
  /// <summary>
  /// An interface that provides a means of creating DataConnectionSourceProvider objects
  /// </summary>
  [DataConnectionsFactory]
  public abstract class DataConnectionSourceProviderFactory
  {
    /// <summary>
    /// The name of the DataConnectionSourceProvider
    /// In this case we use the CommonConnectionStrings
    /// </summary>
    public abstract string Name
    { get; }
    /// <summary>
    /// The default official name
    /// </summary>
    public abstract string DisplayName
    { get; }
    /// <summary>
    /// The default displayable name 
    /// </summary>
    public abstract string ShortDisplayName
    { get; }

    /// <summary>
    /// This creates the DataConnectionSourceProvider
    /// </summary>
    /// <returns>A fully complete DataConnectionSourceProvider</returns>
    public DataConnectionSourceProvider CreateProvider()
    {
      // Builds a new provider on every call from the three abstract members.
      return new DataConnectionSourceProvider(Name, DisplayName, ShortDisplayName);
    }
  }

  /// <summary>
  /// A class that handles the DataConnectionSourceProvider for AdoDbx
  /// </summary>
  public class AdoDbxDataConnectionSourceProviderFactory : DataConnectionSourceProviderFactory
  {
    /// <summary>
    /// The name of the DataConnectionSourceProvider
    /// In this case we use the CommonConnectionStrings
    /// </summary>
    public override string Name
    {
      // The same name is passed to the AdoDbxConnectionProperties base constructor and used as the
      // description key, so all three must stay equal.
      get { return DataSourceProviderNames.AdoDbxProviderName; }
    }
    /// <summary>
    /// The default official name
    /// </summary>
    public override string DisplayName
    {
      get { return ResourceStrings.AdoDbxFactoryDisplayName; }
    }
    /// <summary>
    /// The default displayable name 
    /// </summary>
    public override string ShortDisplayName
    {
      get { return ResourceStrings.AdoDbxShortDisplayName; }
    }
  }
}
