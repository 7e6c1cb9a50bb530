/*
 * Exposes connection settings as typed properties on a DbConnectionStringBuilder, each reading and
 * writing one keyword through the overridden indexer. Attributes on the properties decide whether
 * a property grid shows them and under which category. TLocalizableConnectionStringCategory turns
 * those category names into resource strings when the grid asks for them. TAdoDbxExtension is a
 * separate small wrapper that forwards vendor-property lookups to an ADO connection's DBX
 * connection. Each class's static constructor first runs the static constructor of
 * AdoDbxClientProvider.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ZaldeTix.Units;

namespace ZaldeTix
{
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TAdoDbxConnectionStringBuilder : DbConnectionStringBuilder
  {
    /// <summary>
    /// Passing true selects ODBC rules for how keys and values are quoted and parsed in
    /// ConnectionString.
    /// </summary>
    public TAdoDbxConnectionStringBuilder() : base(true)
    {
    }

    /// <summary>
    /// Shown in property grids under the localized Database group.
    /// </summary>
    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string CommunicationProtocol
    {
      // String properties read through "as string", so a stored value of another type reads back
      // as null. A keyword that was never set makes the base indexer throw ArgumentException
      // instead of returning null.
      get
      {
        return (this["CommunicationProtocol"] as string);
      }
      set
      {
        // Assigning null goes to the base indexer, which removes the keyword rather than storing
        // null.
        this["CommunicationProtocol"] = value;
      }
    }

    /// <summary>
    /// Browsable(false) hides this from property grids; it is still settable in code and through
    /// the connection string.
    /// </summary>
    [Browsable(false)]
    public string ConnectionName
    {
      get
      {
        return (this["ConnectionName"] as string);
      }
      set
      {
        this["ConnectionName"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string Database
    {
      get
      {
        return (this["Database"] as string);
      }
      set
      {
        this["Database"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string DelegateConnection
    {
      get
      {
        return (this["DelegateConnection"] as string);
      }
      set
      {
        this["DelegateConnection"] = value;
      }
    }

    [Browsable(false)]
    public string DelegateDriver
    {
      get
      {
        return (this["DelegateDriver"] as string);
      }
      set
      {
        this["DelegateDriver"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string DriverAssembly
    {
      get
      {
        return (this["DriverAssembly"] as string);
      }
      set
      {
        this["DriverAssembly"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string DriverAssemblyLoader
    {
      get
      {
        return (this["DriverAssemblyLoader"] as string);
      }
      set
      {
        this["DriverAssemblyLoader"] = value;
      }
    }

    [Browsable(false)]
    public string DriverName
    {
      get
      {
        return (this["DriverName"] as string);
      }
      set
      {
        this["DriverName"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string DriverPackage
    {
      get
      {
        return (this["DriverPackage"] as string);
      }
      set
      {
        this["DriverPackage"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string DriverPackageLoader
    {
      get
      {
        return (this["DriverPackageLoader"] as string);
      }
      set
      {
        this["DriverPackageLoader"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string DriverUnit
    {
      get
      {
        return (this["DriverUnit"] as string);
      }
      set
      {
        this["DriverUnit"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string DSAuthenticationPassword
    {
      get
      {
        return (this["DSAuthenticationPassword"] as string);
      }
      set
      {
        this["DSAuthenticationPassword"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string DSAuthenticationUser
    {
      get
      {
        return (this["DSAuthenticationUser"] as string);
      }
      set
      {
        this["DSAuthenticationUser"] = value;
      }
    }

    [Browsable(false)]
    public string ErrorResourceFile
    {
      get
      {
        return (this["ErrorResourceFile"] as string);
      }
      set
      {
        this["ErrorResourceFile"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string GetDriverFunc
    {
      get
      {
        return (this["GetDriverFunc"] as string);
      }
      set
      {
        this["GetDriverFunc"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string HostName
    {
      get
      {
        return (this["HostName"] as string);
      }
      set
      {
        this["HostName"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string DBHostName
    {
      get
      {
        return (this["DBHostName"] as string);
      }
      set
      {
        this["DBHostName"] = value;
      }
    }

    /// <summary>
    /// The getter unboxes the stored object directly, so it reads back only a boxed Int32 such as
    /// the setter stores. An absent keyword throws in the base indexer.
    /// </summary>
    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public int IsolationLevel
    {
      get
      {
        return (Int32)(this["IsolationLevel"]);
      }
      set
      {
        this["IsolationLevel"] = value;
      }
    }

    /// <summary>
    /// The only property placed in the Dynalink category.
    /// </summary>
    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.Dynalink)]
    public string LibraryName
    {
      get
      {
        return (this["LibraryName"] as string);
      }
      set
      {
        this["LibraryName"] = value;
      }
    }

    /// <summary>
    /// Carries no category attribute, so the grid puts it in its default group.
    /// </summary>
    [Browsable(true)]
    public int MaxBlobSize
    {
      get
      {
        return (Int32)(this["MaxBlobSize"]);
      }
      set
      {
        this["MaxBlobSize"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string MetaDataAssemblyLoader
    {
      get
      {
        return (this["MetaDataAssemblyLoader"] as string);
      }
      set
      {
        this["MetaDataAssemblyLoader"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string MetaDataPackageLoader
    {
      get
      {
        return (this["MetaDataPackageLoader"] as string);
      }
      set
      {
        this["MetaDataPackageLoader"] = value;
      }
    }

    /// <summary>
    /// PasswordPropertyText makes property grids mask the value. The builder still stores it as
    /// ordinary text under the Password keyword.
    /// </summary>
    [Browsable(true), PasswordPropertyText(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string Password
    {
      get
      {
        return (this["Password"] as string);
      }
      set
      {
        this["Password"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public int Port
    {
      get
      {
        return (Int32)(this["Port"]);
      }
      set
      {
        this["Port"] = value;
      }
    }

    /// <summary>
    /// The property name differs from its keyword: it reads and writes "ConnectTimeout", so a
    /// connection string must use that key.
    /// </summary>
    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public int TimeOut
    {
      get
      {
        return (Int32)(this["ConnectTimeout"]);
      }
      set
      {
        this["ConnectTimeout"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string ProductVersion
    {
      get
      {
        return (this["ProductVersion"] as string);
      }
      set
      {
        this["ProductVersion"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string Role
    {
      get
      {
        return (this["Role"] as string);
      }
      set
      {
        this["Role"] = value;
      }
    }

    [Browsable(true)]
    public string SchemaOverride
    {
      get
      {
        return (this["SchemaOverride"] as string);
      }
      set
      {
        this["SchemaOverride"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string URLPath
    {
      get
      {
        return (this["URLPath"] as string);
      }
      set
      {
        this["URLPath"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string User_Name
    {
      get
      {
        return (this["User_Name"] as string);
      }
      set
      {
        this["User_Name"] = value;
      }
    }

    [Browsable(false), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DriverConfiguration)]
    public string VendorLib
    {
      get
      {
        return (this["VendorLib"] as string);
      }
      set
      {
        this["VendorLib"] = value;
      }
    }

    [Browsable(true), TLocalizableConnectionStringCategory(TLocalizableConnectionStringCategory.DataBase)]
    public string ServerCharSet
    {
      get
      {
        return (this["ServerCharSet"] as string);
      }
      set
      {
        this["ServerCharSet"] = value;
      }
    }

    /// <summary>
    /// Every typed property passes through this override, which forwards unchanged to the base
    /// dictionary, so keys match case-insensitively by the base builder's rules.
    /// </summary>
    public override object this[string keyword]
    {
      get
      {
        object _Result;
        _Result = base[keyword];
        return _Result;
      }
      set
      {
        base[keyword] = value;
      }
    }

    /// <summary>
    /// Unlike the indexer getter, this returns false with a null value for an absent keyword
    /// instead of throwing.
    /// </summary>
    public override bool TryGetValue(string keyword, out object value)
    {
      bool _Result;
      _Result = base.TryGetValue(keyword, out value);
      return _Result;
    }

    /// <summary>
    /// Runs AdoDbxClientProvider's static constructor before this builder is first used.
    /// </summary>
    static TAdoDbxConnectionStringBuilder()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }

  [TUnitName("ZaldeTix.AdoDbxClientProvider"), AttributeUsage(AttributeTargets.All)]
  public partial class TLocalizableConnectionStringCategory : CategoryAttribute
  {
    /// <summary>
    /// The three constants are the category names given to the attribute and the keys
    /// GetLocalizedString maps. The DataBase constant's value is spelled "Database".
    /// </summary>
    public const string Dynalink = "Dynalink";

    public const string DriverConfiguration = "DriverConfiguration";

    public const string DataBase = "Database";

    /// <summary>
    /// CategoryAttribute calls this when its Category is first read. Comparison is ordinal, so
    /// "Dynalink" and "Database" get their own resource strings. Every other name, for example
    /// "database" in lower case, falls to the DriverConfiguration resource.
    /// </summary>
    protected override string GetLocalizedString(string Value)
    {
      string _Result;

      if (System.String.CompareOrdinal(Value, Dynalink) == 0)
        _Result = Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:resDynalink");
      else if (System.String.CompareOrdinal(Value, DataBase) == 0)
        _Result = Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:resDataBase");
      else
        _Result = Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:resDriverConfiguration");
      return _Result;
    }

    static TLocalizableConnectionStringCategory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }

    /// <summary>
    /// The base parameterless constructor supplies its default category name, which
    /// GetLocalizedString maps to the DriverConfiguration string.
    /// </summary>
    public TLocalizableConnectionStringCategory() : base ()
    {
    }

    public TLocalizableConnectionStringCategory(string category) : base (category)
    {
    }
  }

  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TAdoDbxExtension
  {
    /// <summary>
    /// The ADO connection whose DbxConnection answers vendor-property requests; it is stored
    /// without a null check.
    /// </summary>
    private TAdoDbxConnection FConnection;

    public TAdoDbxExtension(TAdoDbxConnection Connection)
    {
      FConnection = Connection;
    }

    /// <summary>
    /// Reads the connection's DbxConnection at each call, so the connection must have one by then.
    /// </summary>
    public string GetVendorProperty(string Name)
    {
      string _Result;

      _Result = FConnection.DbxConnection.GetVendorProperty(Name);
      return _Result;
    }

    static TAdoDbxExtension()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }

}
