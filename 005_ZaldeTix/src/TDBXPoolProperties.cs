/*
 * Keeps connection pool settings as integer text in the inherited name=value list: a maximum and a
 * minimum connection count and a connect timeout. Each public property reads or writes through a
 * private helper that converts with StrToIntDef or IntToStr, so the list is the only state. The
 * context constructor writes defaults of 20, 1 and 1000, sets DriverUnit to DBXPool and sets
 * DelegateDriver to true. The parameterless constructor writes nothing. The nested meta class
 * builds this type, so the base Clone returns a TDBXPoolProperties.
 */
namespace ZaldeTix
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Elrevia.Vcl.Units;
  using Elrevia.Delphi;

  /// <summary>
  /// <p> TDBXPoolProperties specializes TDBXProperties for DBX pooling </p>
  /// </summary>
  /// <seealso cref="ZaldeTix.TDBXProperties" />
  [TUnitName("ZaldeTix.DBXPool")]
  public partial class TDBXPoolProperties :TDBXProperties
  {
    #region Private Methods

    private int GetConnectTimeout()
    {
      // A missing or non-numeric value reads as -1, as it does on an instance built with the
      // parameterless constructor.
      int Result = SysUtils.StrToIntDef(this[StrConnectTimeout], -1);
      return Result;
    }

    private int GetMaxConnections()
    {
      int Result = SysUtils.StrToIntDef(this[StrMaxConnections], -1);
      return Result;
    }

    private int GetMinConnections()
    {
      int Result = SysUtils.StrToIntDef(this[StrMinConnections], -1);
      return Result;
    }

    private void SetConnectTimeout([In]int Value)
    {
      // No range check is made, so negative values, or a minimum above the maximum, are stored
      // exactly as given.
      this[StrConnectTimeout] = SysUtils.IntToStr(Value);
    }

    private void SetMaxConnections([In]int Value)
    {
      this[StrMaxConnections] = SysUtils.IntToStr(Value);
    }

    private void SetMinConnections([In]int Value)
    {
      this[StrMinConnections] = SysUtils.IntToStr(Value);
    }

    #endregion "Private"

    #region Public Methods

    public TDBXPoolProperties(TDBXContext DBXContext)
      : base(DBXContext)
    {
      // The defaults go through the setters and are stored as text. FOnChange is still null here,
      // so no handler sees them.
      this.MaxConnections = 20;
      this.MinConnections = 1;
      this.ConnectTimeout = 1000;
      this["DriverUnit"] = "DBXPool";
      this["DelegateDriver"] = SysUtils.BoolToStr(true, true);
    }

    public TDBXPoolProperties()
    {
    }

    static TDBXPoolProperties()
    {
      // Forces the DBXPool unit class's static constructor to run before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
    }

    #endregion "Public"

    #region Public Properties

    /// <summary>
    /// <p> Property used to indicate maximum number of connections to the
    /// database, at a time. </p>
    /// </summary>
    /// <seealso cref="ZaldeTix.TDBXPoolProperties.ConnectTimeout" />
    /// <seealso cref="ZaldeTix.TDBXPoolProperties.MinConnections" />
    [Browsable(true)]
    public int MaxConnections
    {
      get
      {
        int Result = GetMaxConnections();
        return Result;
      }
      [param: In] set
      {
        SetMaxConnections(value);
      }
    }

    /// <summary>
    /// <p> Property used to indicate minimum number of connections to maintain
    /// at a time. </p>
    /// </summary>
    /// <seealso cref="ZaldeTix.TDBXPoolProperties.ConnectTimeout" />
    /// <seealso cref="ZaldeTix.TDBXPoolProperties.MaxConnections" />
    [Browsable(true)]
    public int MinConnections
    {
      get
      {
        int Result = GetMinConnections();
        return Result;
      }
      [param: In] set
      {
        SetMinConnections(value);
      }
    }

    /// <summary>
    /// <p> ConnectTimeout property to set the length of time to wait for a free
    /// connection </p>
    /// </summary>
    /// <seealso cref="ZaldeTix.TDBXPoolProperties.MinConnections" />
    [Browsable(true)]
    public int ConnectTimeout
    {
      get
      {
        int Result = GetConnectTimeout();
        return Result;
      }
      [param: In] set
      {
        SetConnectTimeout(value);
      }
    }

    #endregion "Public Properties"

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXPoolPropertiesMeta : TDBXProperties.TDBXPropertiesMeta
    {
      public TDBXPoolPropertiesMeta()
        : base()
      {
        FInstanceTypeHandle = typeof(TDBXPoolProperties).TypeHandle;
        FClassParent = TDBXProperties.TDBXPropertiesMeta.rx;
      }

      /// <summary>
      /// Creating the meta instance and then forcing the outer class's static constructor chains
      /// initialisation down to the DBXPool unit class.
      /// </summary>
      static TDBXPoolPropertiesMeta()
      {
        xy = new TDBXPoolProperties.TDBXPoolPropertiesMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolProperties).TypeHandle);
      }

      /// <summary>
      /// Clone passes its own context here, and that context may be null. The clone gets the three
      /// defaults first, and the source values are then merged over them.
      /// </summary>
      public override object __n44d8890f883820620ec58307(TDBXContext DBXContext)
      {
        object Result = new TDBXPoolProperties(DBXContext);
        return Result;
      }

      public override object __n44d8890f883820620ec58307()
      {
        object Result = new TDBXPoolProperties();
        return Result;
      }
    }
  }
}
