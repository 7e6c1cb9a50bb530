using Elrevia.Studio.Database.DbxExpressDataProvider;
using ZaldeTix.Provider;

namespace Elrevia.Studio.AdoDesign
{
  /// <summary>
  /// This class creates the datastructure that holds all information related to
  /// creating the connection. 
  /// </summary>
  public sealed class AdoDbxConnectionProperties : AdoDotNetConnectionProperties, IAdoDbxDataConnectionProperties
  {
      /// <summary>
      /// Creates the default structure using the AdoDbx provider
      /// </summary>
    public AdoDbxConnectionProperties() : base (DataSourceProviderNames.AdoDbxProviderName)
    {}
      /// <summary>
      /// Checks whether the property holds a non-empty string value
      /// </summary>
      /// <param name="prop">The name of the property</param>
      /// <returns>True if the property holds a non-empty string</returns>
    private bool StringPropertyHasValue(string prop)
    {
            // Requires the key, a string value and a non-zero length; a whitespace-only string
            // counts as a value.
            return ConnectionStringBuilder.ContainsKey(prop) && ConnectionStringBuilder[prop] is string && ((string)ConnectionStringBuilder[prop]).Length != 0;
      }


      /// <summary>
      /// Overridden property - lets DataConnectionDialog know if the properties are
      /// sufficient to enable the OK button.
      /// </summary>
      public override bool IsComplete
      {
          get
          {
              // The OK button depends on the driver alone; host, database and user may be empty.
              return StringPropertyHasValue("DriverName");
          }
      }
      #region IAdoDbxDataConnectionProperties Members

    IAdoDbxConnectionControlProperties IAdoDbxDataConnectionProperties.CreateAdoDbxConnectionProperties()
    {
      // Each call creates a new wrapper, but all wrap this same instance and share its values.
      return new AdoDbxProviderConnectionControlProperties(this);
    }

    #endregion
  }

}
