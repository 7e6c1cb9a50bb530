using Elrevia.Delphi;

namespace ZaldeTix
{
	/// <summary>
	/// TDBXClientTransaction implements a TDBXTransaction object
	/// </summary>
	[TUnitName("ZaldeTix.DBXClient")]
	public class TDBXClientTransaction : TDBXTransaction  /* ZaldeTix.TDBXTransaction */
	{
		/// <summary>
		/// Internal DBX transaction handle
		/// </summary>
		internal int FTransactionHandle;  /* int */

		/// <summary>
		/// Create a DBX transaction
		/// </summary>
		/// <param name="Connection">DBX connection object</param>
		/// <param name="IsolationLevel">Transaction isolation level</param>
		/// <param name="TransactionHandle">Transaction handle</param>
		internal TDBXClientTransaction(TDBXClientConnection Connection, int IsolationLevel, int TransactionHandle)
			: base(Connection)
		{
			// The handle is kept so later commit or rollback requests can name this transaction to
			// the server.
			FTransactionHandle = TransactionHandle;
			FIsolationLevel = IsolationLevel;
		}
	}
}
