namespace Elrevia.Studio.AdoDesign
{
  /// <summary>
  /// An interface that provides a means of creating DataConnectionSource objects
  /// </summary>
  [DataConnectionsFactory]
  public abstract class DataConnectionSourceFactory
  {
    /// <summary>
    /// The name of the DataConnectionSource
    /// </summary>
    public abstract string Name
    {
      get;
    }
    /// <summary>
    /// The general name we want to display
    /// </summary>
    public abstract string DisplayName
    {
      get;
    }

    /// <summary>
    /// This creates the DataConnectionSource
    /// </summary>
    /// <returns>A fully complete DataConnectionSource</returns>
    public DataConnectionSource CreateDataSource()
    {
      DataConnectionSource dataSource = new DataConnectionSource(Name, DisplayName);

      // The behaviour is attached after construction; derived factories change it by overriding
      // CreateDataConnectionBehaviour.
      dataSource.Behaviour = CreateDataConnectionBehaviour();

      return dataSource;
    }


    /// <summary>
    /// Creates the default behaviour of the DataSource
    /// </summary>
    /// <returns>A default DataConnectionBehaviour</returns>
    protected virtual DataConnectionBehaviour CreateDataConnectionBehaviour()
    {
      // The base returns a behaviour with default settings.
      DataConnectionBehaviour behaviour = new DataConnectionBehaviour();

      return behaviour;
    }

  }

  /// <summary>
  /// A class that handles the DataConnectionSource for AdoDbx
  /// </summary>
  public class AdoDbxDataConnectionSourceFactory : DataConnectionSourceFactory
  {
    /// <summary>
    /// The name of the DataConnectionSource
    /// </summary>
    public override string Name
    {
      // Also the first key of the description lookup, so CanCreateDataConnectionProperties only
      // succeeds for this name.
      get { return DataSourceNames.AdoDbx; }
    }
    /// <summary>
    /// The general name we want to display
    /// </summary>
    public override string DisplayName
    {
      get { return ResourceStrings.AdoDbxDisplayName; }
    }
  }
}
