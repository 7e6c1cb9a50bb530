/*
 * Supplies the Oracle form of the DBX ADO.NET provider factory: one shared Instance, built in the
 * static constructor, that hands out TAdoDbxOracleConnection objects bound to itself. The static
 * constructor first initializes AdoDbxOracleClientProvider, then creates the DBX context the
 * factory wraps. A nested metaclass mirrors the restricted constructor through
 * __n44d8890f883820620ec58307.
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
[TUnitName("ZaldeTix.AdoDbxOracleClientProvider")]
public partial class TAdoDbxOracleProviderFactory : TAdoDbxProviderFactory {
  /// <summary>
  /// Hides the base Instance field; code that reads Instance through TAdoDbxProviderFactory gets
  /// the base field, not this one.
  /// </summary>
  public static new TAdoDbxProviderFactory Instance;

  static TAdoDbxOracleProviderFactory() {
    RuntimeHelpers.RunClassConstructor(typeof(AdoDbxOracleClientProvider).TypeHandle);
    // Runs after the provider unit above has initialized, so the Oracle driver registration
    // already exists when the context is built.
    Instance = new TAdoDbxOracleProviderFactory(TDBXDriverHelp.CreateTDBXContext());
  }

  public override string GetDriverName() {
    string Result = "";
    Result = "Oracle";
    return Result;
  }

  public override System.Data.Common.DbConnection CreateConnection() {
    System.Data.Common.DbConnection Result = null;
    // Every call returns a new connection holding a reference to this factory.
    Result = new TAdoDbxOracleConnection(this);
    return Result;
  }

  /// <summary>
  /// Limited to this assembly and subclasses; other code reaches the factory through Instance.
  /// </summary>
  protected internal
  TAdoDbxOracleProviderFactory(TDBXContext DbxContext) : base(DbxContext) {

  }

  /// <summary>
  /// Metadata for the TAdoDbxOracleProviderFactory class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TAdoDbxOracleProviderFactoryClass : TAdoDbxProviderFactory.__n06c5d0642635dd93ce277e1f {

    public TAdoDbxOracleProviderFactoryClass() : base() {
      FInstanceTypeHandle = typeof(TAdoDbxOracleProviderFactory).TypeHandle;
      FClassParent = TAdoDbxProviderFactory.__n06c5d0642635dd93ce277e1f.Instance;
    }

    static TAdoDbxOracleProviderFactoryClass() {
      // Keeps the single metaclass instance in w, then initializes the factory class, which builds
      // Instance.
      w = new TAdoDbxOracleProviderFactory.TAdoDbxOracleProviderFactoryClass();
      RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxOracleProviderFactory).TypeHandle);
    }

    protected internal virtual object __n44d8890f883820620ec58307(TDBXContext DbxContext) {
      object Result = new TAdoDbxOracleProviderFactory(DbxContext);
      return Result;
    }
  }

}

}
