/*
 * Keeps one open transaction per connection in a static list shared by every caller in the
 * process, and commits or rolls it back on request. BeginTransaction opens a closed connection,
 * starts a transaction and stores both in a TransactionHolder, together with whether it opened the
 * connection. Commit and Rollback finish the matching transaction and then drop its holder. Clear
 * closes the connection only if BeginTransaction had opened it. CommitAll and RollbackAll finish
 * every stored transaction before emptying the list. Connections are matched with Equals.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace ZaldeTix.Provider
{
	/// <summary>
	/// This Class is used to manage all the transactions accross all instances of connection objects.
	/// </summary>
	/// 
	internal class TransactionManager
	{
		// Creating a local colletion to hold all the 
		// Connection IDs and the Transactions.. Whenever a commit is issued the Manager is told which connection
		//it is comming from.... Next time the colletion is searched for the Transaction with the connection
		//if the result is returned.... Else Nothing is done
		private static ArrayList transactionHolder = new ArrayList();


		public static void BeginTransaction(IDbConnection conn)
		{
			// A second BeginTransaction on a connection that already has a transaction is ignored,
			// so nested calls share the first transaction.
			if( !InTransaction(conn) )
			{
				// Remembered so that Clear later closes only the connections this manager opened.
				// A connection that was already open stays open after commit or rollback.
				bool bOpenedConnection = (conn.State == ConnectionState.Closed);
				if( bOpenedConnection )
					conn.Open();

				IDbTransaction trans = conn.BeginTransaction();

				TransactionHolder holder = new TransactionHolder( conn, trans, bOpenedConnection );
				transactionHolder.Add( holder );
			}
		}

		public static void Commit(IDbConnection conn)
		{
			// Searches from the end and stops at the first match. If nothing matches, nothing
			// happens.
			for(int i = transactionHolder.Count -1; i >= 0 ; i-- )
			{
				if( ((TransactionHolder)transactionHolder[i]).Connection.Equals(conn) )
				{
					IDbTransaction trans = ((TransactionHolder)transactionHolder[i]).Transaction;
					// If Commit throws, Clear and RemoveAt are skipped. The holder then stays in
					// the list, and later GetTransaction calls still return it.
					trans.Commit();	// throws an exception if commit fails
					((TransactionHolder)transactionHolder[i]).Clear();
					transactionHolder.RemoveAt( i );
					break;
				}
			}
		}

		public static void Rollback(IDbConnection conn)
		{
			for(int i = transactionHolder.Count -1; i >= 0 ; i-- )
			{
				if( ((TransactionHolder)transactionHolder[i]).Connection.Equals(conn) )
				{
					IDbTransaction trans = ((TransactionHolder)transactionHolder[i]).Transaction;
					trans.Rollback();	// throws an exception if rollback fails
					((TransactionHolder)transactionHolder[i]).Clear();
					transactionHolder.RemoveAt( i );
					break;
				}
			}
		}

		public static void RollbackAll()
		{
			// If one rollback throws, the loop stops and EmptyTransactions is not reached. All
			// holders stay listed, including those already rolled back.
			foreach(TransactionHolder holder in transactionHolder)
			{
				holder.Transaction.Rollback();
			}
			EmptyTransactions();
		}

		public static void CommitAll()
		{
			// As with RollbackAll, a throwing commit stops the loop and leaves every holder in the
			// list.
			foreach(TransactionHolder holder in transactionHolder)
			{
				holder.Transaction.Commit();
			}
			EmptyTransactions();
		}

		/// <summary>
		/// Returns null when the connection has no stored transaction.
		/// </summary>
		public static IDbTransaction GetTransaction(IDbConnection conn)
		{
			foreach(TransactionHolder holder in transactionHolder)
			{
				if( holder.Connection.Equals(conn) )
				{
					return holder.Transaction;
				}
			}

			return null;
		}

		private static bool InTransaction(IDbConnection conn)
		{
			foreach(TransactionHolder holder in transactionHolder)
			{
				if( holder.Connection.Equals(conn) )
				{
					return true;
				}
			}
			return false;
		}

		private static void EmptyTransactions()
		{
			// Closes the connections this manager opened, then drops all holders.
			for(int i = transactionHolder.Count -1; i >= 0 ; i-- )
			{
				((TransactionHolder)transactionHolder[i]).Clear();
			}
			transactionHolder.Clear();
		}
	}

	internal class TransactionHolder
	{
		private IDbConnection connection;
		private IDbTransaction transaction;
		private bool bConnectionOpened;

		public TransactionHolder()
		{
		}

		public TransactionHolder(IDbConnection conn, IDbTransaction tran, bool connectionOpened)
		{
			connection = conn;
			transaction = tran;
			bConnectionOpened = connectionOpened;
		}

		public void Clear()
		{
			// bConnectionOpened is true only when BeginTransaction found the connection closed.
			if( bConnectionOpened )
				connection.Close();
					
			connection = null;
			transaction = null;
		}

		public IDbConnection Connection
		{
			get { return connection; }
		}

		public IDbTransaction Transaction
		{
			get { return transaction; }
		}
	}
}
