namespace Elrevia.Studio.AdoDesign
{
  /// <summary>
  /// Serves as a factory for creating a UI control
  /// </summary>
  [DataConnectionsFactory]
  public abstract class DataConnectionUIControlFactory
  {
    /// <summary>
    /// A standard constructor
    /// </summary>
    protected DataConnectionUIControlFactory()
    {
    }
    /// <summary>
    /// A method to create a IDataConnectionUIControl
    /// </summary>
    /// <param name="properties"> The IDataConnectionProperties to use</param>
    /// <returns>A IDataConnectionUIControl </returns>
    public abstract IDataConnectionUIControl CreateConnectionUIControl(IDataConnectionProperties properties);

  }
    /// <summary>
    /// A factory that creates the AdoDbx connection UI control
    /// </summary>
    class AdoDbxDataConnectionUIControlFactory : DataConnectionUIControlFactory
    {
    /// <summary>
    /// A standard constructor
    /// </summary>
    public AdoDbxDataConnectionUIControlFactory()
    {
    }

    /// <summary>
    /// A method to create a AdoDbxConnectionFieldsContainerControl
    /// </summary>
    /// <param name="properties">The IDataConnectionProperties</param>
    /// <returns>A AdoDbxConnectionFieldsContainerControl</returns>
    public override IDataConnectionUIControl CreateConnectionUIControl(IDataConnectionProperties properties)
      {
        // make sure we can create this control based on the provided data connection properties
        IAdoDbxDataConnectionProperties dcp = properties as IAdoDbxDataConnectionProperties;
        // Other property types get null; the container's Initialize casts to
        // IAdoDbxDataConnectionProperties, so it is only created when that cast will succeed.
        if (dcp != null)
        {
            // Returned uninitialized; Initialize must run before LoadProperties.
            return new AdoDbxConnectionFieldsContainerControl();
        }
        else
          return null;
      }
 
      }

}
