using System;
using System.Collections.Generic;
using ZaldeTix.Common;

namespace Elrevia.Studio.AdoDesign
{
  /// <summary>
  /// AdoDbxControlProperties is a centrailized location to get all of the properties 
  /// from the DataConnectionProperties object to a more strongly type object
  /// </summary>
  public class AdoDbxProviderConnectionControlProperties : IAdoDbxConnectionControlProperties
  {
    /// <summary>
    /// The properties of the connection - essentially a Dictionary
    /// </summary>
    protected IDataConnectionProperties _properties;

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="properties">The IDataConnectionProperties to use</param>
    public AdoDbxProviderConnectionControlProperties(IDataConnectionProperties properties)
    {
      // Holds the reference, so every setter writes straight into the caller's property set.
      _properties = properties;
    }

    #region IAdoDbxConnectionControlProperties Members
    /// <summary>
    /// Interface property, copies the server name to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.ServerName
    {
      get { return ServerName; }
      set { ServerName = value; }
    }
    /// <summary>
    /// Represents the server name
    /// </summary>
    protected string ServerName
    {
      // A value that is not a string reads as null.
      get { return _properties["HostName"] as string; }
      set
      {
        // Null or whitespace-only input removes the key by Reset instead of storing an empty
        // string; other input is stored trimmed, so "  srv01 " becomes "srv01".
        if (value != null && value.Trim().Length > 0)
        {
          _properties["HostName"] = value.Trim();
        }
        else
        {
          _properties.Reset("HostName");
        }
      }
    }
    /// <summary>
    /// Interface property, copies the DatabaseName to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.DatabaseName
    {
      get { return DatabaseName; }
      set { DatabaseName = value; }
    }
    /// <summary>
    /// Interface property, copies the ServerConnection to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.ServerConnection
    {
      get { return ServerConnection; }
      set { ServerConnection = value; }
    }
    /// <summary>
    /// Represents the DatabaseName
    /// </summary>
    protected string DatabaseName
    {
      get
      {
        
        return _properties["Database"] as string;
      }
      set
      {
        if (value != null && value.Trim().Length > 0)
        {
          _properties["Database"] = value.Trim();
        }
        else
        {
          _properties.Reset("Database");
        }
      }
    }
    /// <summary>
    /// Represents the ServerConnection
    /// </summary>
    protected string ServerConnection
    {
      get
      {

        return _properties["ServerConnection"] as string;
      }
      set
      {
        if (value != null && value.Trim().Length > 0)
        {
          _properties["ServerConnection"] = value.Trim();
        }
        else
        {
          _properties.Reset("ServerConnection");
        }
      }
    }
    /// <summary>
    /// Represents the password
    /// </summary>
    protected string Password
    {
      get { return _properties["Password"] as string; }
      set
      {
        // Unlike the host, database and user fields, the password is not trimmed: spaces are kept,
        // and only null or empty resets it.
        if (value != null && value.Length > 0)
        {
          _properties["Password"] = value;
        }
        else
        {
          _properties.Reset("Password");
        }
      }
    }
    /// <summary>
    /// Interface property, copies the password to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.Password
    {
      get { return Password; }
      set { Password = value; }
    }
    /// <summary>
    /// Represents the DSAuthenticationPassword
    /// </summary>
    protected string DSAuthenticationPassword
    {
      get { return _properties["DSAuthenticationPassword"] as string; }
      set
      {
        // Not trimmed, as with Password.
        if (value != null && value.Length > 0)
        {
          _properties["DSAuthenticationPassword"] = value;
        }
        else
        {
          _properties.Reset("DSAuthenticationPassword");
        }
      }
    }
    /// <summary>
    /// Represents the DSAuthenticationUser
    /// </summary>
    protected string DSAuthenticationUser
    {
      get { return _properties["DSAuthenticationUser"] as string; }
      set
      {
        // Not trimmed, unlike UserName.
        if (value != null && value.Length > 0)
        {
          _properties["DSAuthenticationUser"] = value;
        }
        else
        {
          _properties.Reset("DSAuthenticationUser");
        }
      }
    }
    /// <summary>
    /// Interface property, copies the DSAuthenticationUser to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.DSAuthenticationUser
    {
      get { return DSAuthenticationUser; }
      set { DSAuthenticationUser = value; }
    }
    /// <summary>
    /// Interface property, copies the DSAuthenticationPassword to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.DSAuthenticationPassword
    {
      get { return DSAuthenticationPassword; }
      set { DSAuthenticationPassword = value; }
    }
    /// <summary>
    /// Interface property, copies the Port to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.Port
    {
      get { return Port; }
      set { Port = value; }
    }
    /// <summary>
    /// Interface property, copies the CommunicationProtocol to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.CommunicationProtocol
    {
      get { return CommunicationProtocol; }
      set { CommunicationProtocol = value; }
    }
    /// <summary>
    /// Interface property, copies the URLPath to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.URLPath
    {
      get { return URLPath; }
      set { URLPath = value; }
    }
    /// <summary>
    /// Interface property, copies the UserName to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.UserName
    {
      get { return UserName; }
      set { UserName = value; }
    }
    /// <summary>
    /// Represents the UserName
    /// </summary>
    protected string UserName
    {
      // Stored under the key "User_Name", not "UserName".
      get { return _properties["User_Name"] as string; }
      set
      {
        if (value != null && value.Trim().Length > 0)
        {
          _properties["User_Name"] = value.Trim();
        }
        else
        {
          _properties.Reset("User_Name");
        }
      }
    }
    
    /// <summary>
    /// Represents the port
    /// </summary>
    protected string Port
    {
      get { return _properties["Port"] as string; }
      set
      {
        // Kept as text; nothing checks that the port is numeric.
        if (value != null && value.Trim().Length > 0)
        {
          _properties["Port"] = value.Trim();
        }
        else
        {
          _properties.Reset("Port");
        }
      }
    }
    /// <summary>
    /// Represents the Communication Protocol
    /// </summary>
    protected string CommunicationProtocol
    {
      get { return _properties["CommunicationProtocol"] as string; }
      set
      {
        if (value != null && value.Trim().Length > 0)
        {
          _properties["CommunicationProtocol"] = value.Trim();
        }
        else
        {
          _properties.Reset("CommunicationProtocol");
        }
      }
    }
    /// <summary>
    /// Represents the URLPath
    /// </summary>
    protected string URLPath
    {
      get { return _properties["URLPath"] as string;}
      set
      {
        if (value != null && value.Trim().Length > 0)
        {
          _properties["URLPath"] = value.Trim();
        }
        else
        {
          _properties.Reset("URLPath");
        }
      }
    }
    /// <summary>
    /// Interface property, copies the driver name to the outside
    /// </summary>
    string IAdoDbxConnectionControlProperties.DriverName
    {
      get { return DriverName; }
      set { DriverName = value; }
    }
    /// <summary>
    /// Represents the Driver Name - sets the default parameters of a newly
    /// selected driver
    /// </summary>
    protected string DriverName
    {
      get { return _properties["DriverName"] as string; }
      set 
      {
        // Trimmed before the comparison below, so " X " and "X" count as the same driver.
        if (value != null)
          value = value.Trim();
        if (value != null && value.Length > 0)
        {
          // Choosing the same driver again is a no-op, so settings the user changed are not
          // overwritten by defaults. The comparison is case-sensitive, so a change of case alone
          // reapplies them.
          if (value != (string)_properties["DriverName"])
          {
            // The name is stored first, then every default of the new driver is copied in,
            // overwriting values under the same keys; keys the driver does not list are left as
            // they were.
            _properties["DriverName"] = value;
            ZaldeTix.TDBXProperties properties = ZaldeTix.TDBXConnectionFactory.GetConnectionFactory().GetDriverProperties(value);
            string[] propsNames = null;
            string[] propDefaults = null;
            properties.GetLists(ref propsNames, ref propDefaults);
            // Names and defaults are paired by index, so GetLists must fill both arrays with the
            // same length.
            for (int i = 0; i < propsNames.Length; i ++)
            {
              _properties[propsNames[i]] = propDefaults[i];
            }
          }          
        }
        else
        {
          // Clearing the driver removes only DriverName; defaults copied from an earlier driver
          // remain.
          _properties.Reset("DriverName");
        }
        
      }
    }
    /// <summary>
    /// Interface property, copies the properties to the outside
    /// </summary>
    IDataConnectionProperties IAdoDbxConnectionControlProperties.Properties
    {
      // The same instance the setters write to, not a copy.
      get { return _properties; }
    }

  }
  #endregion


}
