/*
 * Adapts a DBX transaction to the ADO.NET DbTransaction contract. It reports the ADO connection
 * and isolation level it was created with, and hands commit and rollback to the DBX transaction's
 * own connection.
 */
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TAdoDbxTransaction : DbTransaction
  {
    private TDBXTransaction FTransaction;
    private TAdoDbxConnection FConnection;
    /// <summary>
    /// IsolationLevel reports this stored value without asking the DBX transaction.
    /// </summary>
    private System.Data.IsolationLevel FIsolation;

    internal TAdoDbxTransaction(TDBXTransaction DbxTransaction, TAdoDbxConnection Connection,
      System.Data.IsolationLevel Isolation)
    {
      FTransaction = DbxTransaction;
      FConnection = Connection;
      FIsolation = Isolation;
    }

    protected override DbConnection DbConnection
    {
      get
      {
        DbConnection _Result;

        _Result = FConnection;
        return _Result;
      }
    }

    public override System.Data.IsolationLevel IsolationLevel
    {
      get
      {
        System.Data.IsolationLevel _Result;

        _Result = FIsolation;
        return _Result;
      }
    }

    public override void Commit()
    {
      // Passed by ref so the connection's method can replace or clear the field. Both methods read
      // FTransaction.Connection first.
      FTransaction.Connection.CommitFreeAndNil(ref FTransaction);
    }

    public override void Rollback()
    {
      FTransaction.Connection.RollbackFreeAndNil(ref FTransaction);
    }

    static TAdoDbxTransaction()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }

  }

}
