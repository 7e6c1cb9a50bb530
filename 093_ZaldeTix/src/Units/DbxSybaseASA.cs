using System;
using System.ComponentModel;
using System.Data.Common;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace ZaldeTix.Units {
  /** <summary>A static initialization class to make sure all the type static
  /// initializers are correctly invoked, in correct order</summary> */
  public sealed class DbxSybaseASA {
    /** <summary><summary>Calls the initialization method of each unit </summary></summary> */
    static DbxSybaseASA () {
      // Both metadata units are initialized before init, so the metadata factory and writer are
      // already registered when the driver becomes available.
      RuntimeHelpers.RunClassConstructor(typeof(DbxSybaseASA).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXDynalink).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXDynalinkManaged).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      init();
    }

    /** <summary>Module initialization handler</summary> */
    public static void init() {
      // Registers the driver under the key "ASA". Unlike the metadata units, this unit registers
      // no finalization handler, so nothing here ever unregisters the driver.
      TDBXDriverRegistry.RegisterDriverClass(@"ASA", TDBXSybaseASADriver.DriverMeta.DriverInstance);
    }

    private sealed class InterfacedStaticVariables : object {
      #region Interface dependents

      /// <summary>
      /// Only lists the types whose static constructors depend on this unit.
      /// </summary>
      private TDBXSybaseASAProperties TDBXSybaseASAProperties;
      private TDBXSybaseASADriver TDBXSybaseASADriver;

      #endregion
    }
  }
}

namespace ZaldeTix {

  [Elrevia.Delphi.TUnitName(@"ZaldeTix.DbxSybaseASA")]
  public partial class TDBXSybaseASADriver : TDBXDynalinkDriverManaged {
    static TDBXSybaseASADriver() {
      // Makes sure the unit that registers the driver is initialized before any driver instance is
      // created.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxSybaseASA).TypeHandle);
    }

    /** <summary>Constructor of class TDBXSybaseASADriver</summary> */
    public TDBXSybaseASADriver(TDBXDriver Driver, IntPtr DriverHandle, TDBXMethodTable MethodTable) : base(Driver, DriverHandle, MethodTable) {
      /* Intentionally left blank */
    }

    /** <summary>Constructor of class TDBXSybaseASADriver</summary> */
    public TDBXSybaseASADriver(TDBXDriverDef DBXDriverDef, [Elrevia.Delphi.TAliasType (typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader) : base(DBXDriverDef, DBXDriverLoader) {
      /* Intentionally left blank */
    }

    /** <summary>Constructor of class TDBXSybaseASADriver</summary> */
    public TDBXSybaseASADriver(TDBXDriverDef DBXDriverDef, [Elrevia.Delphi.TAliasType (typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader, TDBXProperties DriverProps) : base(DBXDriverDef, DBXDriverLoader, DriverProps) {
      /* Intentionally left blank */
    }

    /** <summary>Constructor without args</summary> */
    public TDBXSybaseASADriver() {
      /* Intentionally left blank */
    }

    /// <summary>The driver's class reference, which the DbxSybaseASA unit registers under "ASA"; a
    /// driver made by name gets no loader class, so it loads through the registered dynalink loader.</summary>
    public class DriverMeta : TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged {
      public static readonly DriverMeta DriverInstance = new DriverMeta();

      public DriverMeta() {
        FInstanceTypeHandle = typeof(TDBXSybaseASADriver).TypeHandle;
        FClassParent = TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged.Instance;
      }

      public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef) {
        return new TDBXSybaseASADriver(DriverDef, null);
      }
    }
  }
}

namespace ZaldeTix {

  /// <summary>
  /// Each property reads and writes a named entry in the base property store. The getters reflect
  /// whatever the store holds, including the defaults set in the constructor.
  /// </summary>
  [Elrevia.Delphi.TUnitName(@"ZaldeTix.DbxSybaseASA")]
  public class TDBXSybaseASAProperties : TDBXProperties {
    /// <summary>
    /// This key contains a space, unlike the other keys, so it must be used exactly as written.
    /// </summary>
    private const string StrASATransIsolation = @"ASA TransIsolation";
    /** <summary>Component property HostName, declaration in class TDBXSybaseASAProperties</summary> */
    [System.ComponentModel.Browsable(true)]
    public string HostName {
      get {
        string result = GetHostName();
        return result;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetHostName(value);
      }
    }

    /** <summary>Component property DBHostName, declaration in class TDBXSybaseASAProperties</summary> */
    [System.ComponentModel.Browsable(true)]
    public string DBHostName {
      get {
        string result = GetDBHostName();
        return result;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetDBHostName(value);
      }
    }

    /** <summary>Component property UserName, declaration in class TDBXSybaseASAProperties</summary> */
    [System.ComponentModel.Browsable(true)]
    public string UserName {
      get {
        string result = GetUserName();
        return result;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetUserName(value);
      }
    }

    /** <summary>Component property Password, declaration in class TDBXSybaseASAProperties</summary> */
    [System.ComponentModel.Browsable(true)]
    public string Password {
      get {
        string result = GetPassword();
        return result;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetPassword(value);
      }
    }

    /** <summary>Component property BlobSize, declaration in class TDBXSybaseASAProperties</summary> */
    [System.ComponentModel.Browsable(true)]
    public int BlobSize {
      get {
        int result = GetBlobSize();
        return result;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetBlobSize(value);
      }
    }

    /** <summary>Component property SybaseASATransIsolation, declaration in class TDBXSybaseASAProperties</summary> */
    [System.ComponentModel.Browsable(true)]
    public string SybaseASATransIsolation {
      get {
        string result = GetSybaseASATransIsolation();
        return result;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetSybaseASATransIsolation(value);
      }
    }

    /** <summary>Declaration of method GetHostName, in class TDBXSybaseASAProperties</summary> */
    private string GetHostName() {
      string result = this[@"HostName"];
      return result;
    }

    /** <summary>Declaration of method GetDBHostName, in class TDBXSybaseASAProperties</summary> */
    private string GetDBHostName() {
      string result = this[@"DBHostName"];
      return result;
    }

    /** <summary>Declaration of method GetPassword, in class TDBXSybaseASAProperties</summary> */
    private string GetPassword() {
      string result = this[@"Password"];
      return result;
    }

    /** <summary>Declaration of method GetUserName, in class TDBXSybaseASAProperties</summary> */
    private string GetUserName() {
      // The stored key is "User_Name", not "UserName", so both the getter and setter have to use
      // it.
      string result = this[@"User_Name"];
      return result;
    }

    /** <summary>Declaration of method GetBlobSize, in class TDBXSybaseASAProperties</summary> */
    private int GetBlobSize() {
      // A missing or non-numeric value gives -1, the same as the constructor's default. For
      // example, "abc" returns -1 and "64" returns 64.
      int result = SysUtils.StrToIntDef(this[@"MaxBlobSize"], -1);
      return result;
    }

    /** <summary>Declaration of method GetSybaseASATransIsolation, in class TDBXSybaseASAProperties</summary> */
    private string GetSybaseASATransIsolation() {
      string result = this[StrASATransIsolation];
      return result;
    }

    /** <summary>Declaration of method SetBlobSize, in class TDBXSybaseASAProperties</summary> */
    private void SetBlobSize([System.Runtime.InteropServices.In] int Value) {
      this[@"MaxBlobSize"] = SysUtils.IntToStr(Value);
    }

    /** <summary>Declaration of method SetSybaseASATransIsolation, in class TDBXSybaseASAProperties</summary> */
    private void SetSybaseASATransIsolation([System.Runtime.InteropServices.In] string Value) {
      this[StrASATransIsolation] = Value;
    }

    /** <summary>Declaration of method SetHostName, in class TDBXSybaseASAProperties</summary> */
    private void SetHostName([System.Runtime.InteropServices.In] string Value) {
      this[@"HostName"] = Value;
    }

    /** <summary>Declaration of method SetDBHostName, in class TDBXSybaseASAProperties</summary> */
    private void SetDBHostName([System.Runtime.InteropServices.In] string Value) {
      this[@"DBHostName"] = Value;
    }

    /** <summary>Declaration of method SetPassword, in class TDBXSybaseASAProperties</summary> */
    private void SetPassword([System.Runtime.InteropServices.In] string Value) {
      this[@"Password"] = Value;
    }

    /** <summary>Declaration of method SetUserName, in class TDBXSybaseASAProperties</summary> */
    private void SetUserName([System.Runtime.InteropServices.In] string Value) {
      this[@"User_Name"] = Value;
    }

    /** <summary>Constructor of class TDBXSybaseASAProperties</summary> */
    public TDBXSybaseASAProperties(TDBXContext DBXContext) : base(DBXContext) {
      this[@"DriverUnit"] = @"DbxSybaseASA";
      this[@"DriverPackageLoader"] = @"TDBXDynalinkDriverLoader" + @",DBXSybaseASADriver170.bpl";
      // The assembly name is completed with the platform's public key token, so the resulting name
      // depends on TDBXPlatform rather than a fixed string.
      this[@"DriverAssemblyLoader"] = @"ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
      this[@"MetaDataPackageLoader"] = @"TDBXSybaseASAMetaDataCommandFactory" + @",DbxSybaseASADriver170.bpl";
      this[@"MetaDataAssemblyLoader"] = @"ZaldeTix.TDBXSybaseASAMetaDataCommandFactory,ZaldeTix.DbxSybaseASADriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
      this[@"GetDriverFunc"] = @"getSQLDriverASA";
      this[@"LibraryName"] = @"dbxasa.dll";
      this[@"LibraryNameOsx"] = @"libsqlasa.dylib";
      // The "*" is a pattern, so the actual vendor library file name is resolved elsewhere.
      this[@"VendorLib"] = @"dbodbc*.dll";
      this[@"VendorLibWin64"] = @"dbodbc*.dll";
      this[@"VendorLibOsx"] = @"libdbodbc12.dylib";
      // These values are only placeholders and have to be overwritten with real connection
      // settings before a connection can be made.
      this[@"HostName"] = @"ServerName";
      this[@"DBHostName"] = @"";
      this[@"Database"] = @"DBNAME";
      this[@"User_Name"] = @"user";
      this[@"Password"] = @"password";
      // -1 matches the fallback used by GetBlobSize, so an unset value and the default read the
      // same.
      this[@"MaxBlobSize"] = @"-1";
      this[@"ErrorResourceFile"] = @"";
      this[@"LocaleCode"] = @"0000";
      this[@"IsolationLevel"] = @"ReadCommitted";
      this[@"ConnectionString"] = @"";
    }

    /// <summary>
    /// Makes sure the driver unit is initialized before this properties type is used.
    /// </summary>
    static TDBXSybaseASAProperties() {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxSybaseASA).TypeHandle);
    }

    /** <summary>Constructor without args</summary> */
    public TDBXSybaseASAProperties() {
      /* Intentionally left blank */
    }
  }
}

namespace ZaldeTix {

  [Elrevia.Delphi.TUnitName(@"ZaldeTix.AdoDbxSybaseASAClientProvider")]
  public class TAdoDbxSybaseASAProviderFactory : TAdoDbxProviderFactory {
    /** <summary>Singleton instance of TAdoDbxSybaseASAProviderFactory</summary> */
    public static TAdoDbxProviderFactory Instance;
    /** <summary>[override] Declaration of method GetDriverName, in class TAdoDbxSybaseASAProviderFactory</summary> */
    public override string GetDriverName() {
      // This name must match the one TAdoDbxSybaseASAConnection returns, so the factory and
      // connection both resolve the same driver.
      string result = @"SybaseASA";
      return result;
    }

    /** <summary>[override] Declaration of method CreateConnection, in class TAdoDbxSybaseASAProviderFactory</summary> */
    public override DbConnection CreateConnection() {
      // Passes this factory in, so the connection is linked to the factory that created it.
      DbConnection result = new TAdoDbxSybaseASAConnection(this);
      return result;
    }

    /** <summary>Constructor of class TAdoDbxSybaseASAProviderFactory</summary> */
    protected internal TAdoDbxSybaseASAProviderFactory(TDBXContext DbxContext) : base(DbxContext) {
      /* Intentionally left blank */
    }
    /// <summary>
    /// The client provider unit is initialized before Instance is built, so the driver is already
    /// registered when the shared context is created.
    /// </summary>
    static TAdoDbxSybaseASAProviderFactory() {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxSybaseASAClientProvider).TypeHandle);
      Instance = new TAdoDbxSybaseASAProviderFactory(TDBXDriverHelp.CreateTDBXContext());
    }
  }
}

namespace ZaldeTix {

  /// <summary>
  /// A connection created by any of these constructors triggers the static constructor below, which
  /// initializes the provider unit.
  /// </summary>
  [Elrevia.Delphi.TUnitName(@"ZaldeTix.AdoDbxSybaseASAClientProvider")]
  public class TAdoDbxSybaseASAConnection : TAdoDbxConnection {
    /** <summary>[override] Declaration of method GetDriverName, in class TAdoDbxSybaseASAConnection</summary> */
    protected override string GetDriverName() {
      // This name has to stay in line with TAdoDbxSybaseASAProviderFactory.GetDriverName.
      string result = @"SybaseASA";
      return result;
    }

    /** <summary>Constructor without args, with default arg values</summary> */
    public TAdoDbxSybaseASAConnection() {
      /* Intentionally left blank */
    }

    /** <summary>Constructor of class TAdoDbxSybaseASAConnection</summary> */
    public TAdoDbxSybaseASAConnection([System.Runtime.InteropServices.In] string ConnectionString) : base(ConnectionString) {
      /* Intentionally left blank */
    }

    /** <summary>Constructor of class TAdoDbxSybaseASAConnection</summary> */
    public TAdoDbxSybaseASAConnection([System.Runtime.InteropServices.In] TAdoDbxProviderFactory ConnectionFactory) : base(ConnectionFactory) {
      /* Intentionally left blank */
    }

    static TAdoDbxSybaseASAConnection() {
      // Forces the provider unit, and with it the ASA driver unit, to initialize before the first
      // connection is made.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxSybaseASAClientProvider).TypeHandle);
    }
  }
}
