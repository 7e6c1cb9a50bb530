/*
 * Runs one transaction on a BdpConnection, which creates it through its BeginTransaction
 * overloads. Each internal constructor stores the connection, isolation level and name, then
 * starts the transaction at once, so a BdpTransaction object exists only if the start succeeded.
 * The connection's TransactionActive flag is the state shared with BdpConnection: starting sets
 * it, and a successful Commit or Rollback clears it. Because of this flag, a connection can hold
 * only one pending transaction at a time. The named Commit and Rollback overloads ignore the name.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Text;
using ZaldeTix.Common;

namespace ZaldeTix.Provider
{
    #region BdpTransaction Class
    /// <summary>
    /// Represents a SQL transaction to be made in a Bdp datasource
    /// </summary>
    public sealed class BdpTransaction : MarshalByRefObject, IDbTransaction
    {
        // Member Variables
        private BdpConnection m_connection;
        private bool          m_isDisposed;
        private IsolationLevel m_isoLevel;
        private string        m_transactionName;

        private void InitMembers()
        {
            m_isDisposed            = false;
            // ReadCommitted is the level used when a constructor is given no IsolationLevel.
            m_isoLevel              = IsolationLevel.ReadCommitted;
            m_connection            = null;
            m_transactionName       = "";
        }

        internal BdpTransaction( BdpConnection BdpConn )
        {
            InitMembers();
            m_connection = BdpConn;
            // Any failure to start throws out of the constructor, so the caller never receives an
            // unstarted transaction.
            this.BeginTransaction();
        }

        internal BdpTransaction( BdpConnection BdpConn, string transName )
        {
            InitMembers();
            m_connection      = BdpConn;
            m_transactionName = transName;
            this.BeginTransaction();
        }

        internal BdpTransaction( BdpConnection BdpConn, IsolationLevel IsoLevel )
        {
            InitMembers();
            m_connection = BdpConn;
            // The level must be stored before BeginTransaction runs, because BeginTransaction
            // reads it through the IsolationLevel property.
            m_isoLevel = IsoLevel;
            this.BeginTransaction();
        }

        internal BdpTransaction( BdpConnection BdpConn, IsolationLevel IsoLevel, string transName )
        {
            InitMembers();
            m_connection      = BdpConn;
            m_isoLevel        = IsoLevel;
            m_transactionName = transName;
            this.BeginTransaction();
        }

        internal void BeginTransaction()
        {
            int lReturn = BdpReturnCode.success;
            // Tell the SqlConnection that we have a transaction in Progress.

            if(m_connection.TransactionActive == false)
            {
                // The isolation level is passed as the integer value of the System.Data enum.
                lReturn = m_connection.GetSQLConnection.BeginTransaction(1, (int)IsolationLevel);
                if(lReturn!=BdpReturnCode.success)
                    throw(new BdpException(this.GetError(BdpResources.GetString("BeginTransFailed"))));

                // The flag is set only after the start succeeds, so a failed start leaves the
                // connection free for another attempt.
                m_connection.TransactionActive = true;
            }
            else
                 throw(new BdpException(BdpResources.GetString("TransActive")));
        }

        ~BdpTransaction()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the isolation level for this transaction
        /// Read only
        /// </summary>
        public IsolationLevel IsolationLevel
        {
            get
            {
                return m_isoLevel;
            }
        }

        /// <summary>
        /// Specifies the BdpConnection object associated with this transaction
        /// Read only
        /// </summary>
        public IDbConnection Connection
        {
            get
            {
                return m_connection;
            }
        }

        /// <summary>
        /// Commits the current transaction
        /// </summary>
        public void Commit()
        {
            // The check reads the connection's flag, so a second Commit after a successful one
            // throws NoTransActive.
            if(m_connection.TransactionActive)          // There is a transaction pending? if yes, commit it
            {
                if(m_connection.GetSQLConnection.Commit(1) != BdpReturnCode.success)
                    throw(new BdpException(GetError(BdpResources.GetString("CommitFailed"))));

                // If the commit fails, the exception skips this line and the connection still
                // reports an active transaction, so a Rollback can still be attempted.
                m_connection.TransactionActive = false;
            }
            else
                throw(new BdpException(BdpResources.GetString("NoTransActive")));
        }

        /// <summary>
        /// Commits the current transaction
        /// </summary>
        public void Commit(string transName)
        {
            // transName is not used, and this behaves exactly like Commit().
            this.Commit();
        }

        /// <summary>
        /// Rolls back a transaction from being pending.
        /// </summary>
        public void Rollback()
        {
            if(m_connection.TransactionActive)          // There is a transaction pending.? So rollback it
            {
                // A failed rollback also throws before the flag is cleared.
                if(m_connection.GetSQLConnection.Rollback(1) != BdpReturnCode.success)
                    throw(new BdpException(GetError(BdpResources.GetString("RollbackFailed"))));

                m_connection.TransactionActive = false;
            }
            else
                throw(new BdpException(BdpResources.GetString("NoTransActive")));
        }

        /// <summary>
        /// Rolls back a transaction from being pending.
        /// </summary>
        public void Rollback(string transName)
        {
            this.Rollback();
        }

        private string GetError(string Context)
        {
            int lRetVal = BdpReturnCode.success;
            StringBuilder strBuilder = new StringBuilder();

            // This reads the driver's last error through the connection's SQL connection. For
            // example, context "Commit failed" with driver text "deadlock" gives "Commit failed
            // deadlock".
            lRetVal = m_connection.GetSQLConnection.GetErrorMessage(ref strBuilder);

            if(lRetVal == BdpReturnCode.success) return ( Context + " " + strBuilder.ToString() );
            else
                return (Context);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already done the cleanup, so the finalizer does not need to run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Neither path rolls back or touches the connection. A pending transaction stays active
        /// after Dispose.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if( !this.m_isDisposed )
            {
            }
            this.m_isDisposed = true;
        }
    }
    #endregion End of BdpTransaction Class
}
