/*
 * Gives TDBXOracleDriver a metaclass whose instance, held in u, is what DbxOracle.Initialization
 * registers under "Oracle", letting the driver registry create Oracle drivers through it. The
 * __n44d8890f883820620ec58307 overloads mirror the driver constructors: from a driver definition,
 * from an existing driver with its native handle and method table, from a definition plus loader,
 * from a definition, loader and properties, and with no arguments. Only the overload taking just
 * TDBXDriverDef overrides a base member; the others are new virtual methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;

namespace ZaldeTix {
[TUnitName("ZaldeTix.DbxOracle")]
public partial class TDBXOracleDriver : TDBXDynalinkDriverManaged {

  /// <summary>
  /// Metadata for the TDBXOracleDriver class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TDBXOracleDriverClass : TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged {

    public TDBXOracleDriverClass() : base() {
      FInstanceTypeHandle = typeof(TDBXOracleDriver).TypeHandle;
      FClassParent = TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged.Instance;
    }

    static TDBXOracleDriverClass() {
      // DbxOracle's read of u during registration is what runs this constructor.
      u = new TDBXOracleDriver.TDBXOracleDriverClass();
      RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleDriver).TypeHandle);
    }

    /// <summary>
    /// Overrides the base hook, so code holding only the base class reference still gets an Oracle
    /// driver from a definition.
    /// </summary>
    public override object __n44d8890f883820620ec58307(TDBXDriverDef DBXDriverDef) {
      object Result = new TDBXOracleDriver(DBXDriverDef);
      return Result;
    }

    /// <summary>
    /// Wraps an already loaded driver; DriverHandle is passed through unchanged.
    /// </summary>
    public virtual object __n44d8890f883820620ec58307(TDBXDriver Driver, IntPtr DriverHandle, TDBXMethodTable MethodTable) {
      object Result = new TDBXOracleDriver(Driver, DriverHandle, MethodTable);
      return Result;
    }

    public virtual object __n44d8890f883820620ec58307(TDBXDriverDef DBXDriverDef, [TAliasType(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))]TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader) {
      object Result = new TDBXOracleDriver(DBXDriverDef, DBXDriverLoader);
      return Result;
    }

    /// <summary>
    /// Extends the previous overload with a TDBXProperties set, forwarded as the third constructor
    /// argument.
    /// </summary>
    public virtual object __n44d8890f883820620ec58307(TDBXDriverDef DBXDriverDef, [TAliasType(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))]TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader, TDBXProperties DriverProps) {
      object Result = new TDBXOracleDriver(DBXDriverDef, DBXDriverLoader, DriverProps);
      return Result;
    }

    public virtual object __n44d8890f883820620ec58307() {
      object Result = new TDBXOracleDriver();
      return Result;
    }
  }
}

}
