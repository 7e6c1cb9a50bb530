/*
 * Defines the Oracle ADO.NET connection on top of the generic DBX connection; in this part it
 * overrides only the reported driver name. A nested metaclass has one overload of
 * __n44d8890f883820620ec58307 per constructor, so instances can be built through the class
 * reference. Either static constructor first initializes the AdoDbxOracleClientProvider unit,
 * which loads the Oracle driver registration chain before any connection is made.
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
public partial class TAdoDbxOracleConnection : TAdoDbxConnection {

  /// <summary>
  /// Returns the same "Oracle" string that DbxOracle.Initialization uses as its driver registry key
  /// and that TAdoDbxOracleProviderFactory reports.
  /// </summary>
  protected override string GetDriverName() {
    string Result = "";
    Result = "Oracle";
    return Result;
  }

  /// <summary>
  /// Because this initializes the provider unit, simply touching this type runs the DbxOracle
  /// chain, which registers the driver, metadata writer and metadata command factory.
  /// </summary>
  static TAdoDbxOracleConnection() {
    RuntimeHelpers.RunClassConstructor(typeof(AdoDbxOracleClientProvider).TypeHandle);
  }

  public TAdoDbxOracleConnection() : base() {

  }

  public TAdoDbxOracleConnection([In]string ConnectionString) : base(ConnectionString) {

  }

  /// <summary>
  /// TAdoDbxOracleProviderFactory.CreateConnection calls this, passing itself in.
  /// </summary>
  public TAdoDbxOracleConnection([In]TAdoDbxProviderFactory ConnectionFactory) : base(ConnectionFactory) {

  }

  /// <summary>
  /// Metadata for the TAdoDbxOracleConnection class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TAdoDbxOracleConnectionClass : TAdoDbxConnection.MetaTAdoDbxConnection {

    public TAdoDbxOracleConnectionClass() : base() {
      // Records the runtime type this metaclass describes and links it to the base connection's
      // metaclass as parent, forming the class-reference chain.
      FInstanceTypeHandle = typeof(TAdoDbxOracleConnection).TypeHandle;
      FClassParent = TAdoDbxConnection.MetaTAdoDbxConnection.Instance;
    }

    static TAdoDbxOracleConnectionClass() {
      // Creates the one metaclass instance, kept in x, then ensures the described connection class
      // has initialized too.
      x = new TAdoDbxOracleConnection.TAdoDbxOracleConnectionClass();
      RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxOracleConnection).TypeHandle);
    }

    /// <summary>
    /// Each overload mirrors one connection constructor and returns the new connection typed as
    /// object.
    /// </summary>
    public virtual object __n44d8890f883820620ec58307() {
      object Result = new TAdoDbxOracleConnection();
      return Result;
    }

    public virtual object __n44d8890f883820620ec58307([In]string ConnectionString) {
      object Result = new TAdoDbxOracleConnection(ConnectionString);
      return Result;
    }

    public virtual object __n44d8890f883820620ec58307([In]TAdoDbxProviderFactory ConnectionFactory) {
      object Result = new TAdoDbxOracleConnection(ConnectionFactory);
      return Result;
    }
  }

}

}
