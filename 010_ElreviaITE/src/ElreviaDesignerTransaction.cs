/*
 * Tracks nested designer transactions through a shared IElreviaTransactions counter and
 * description stack. Creating a transaction pushes its description and increments the count;
 * commit or cancel pops and decrements once. Only the outermost transaction raises the opening,
 * opened, closing and closed events, so nested transactions appear to listeners as one.
 */
namespace Elrevia.ITE
{
    using System.ComponentModel.Design;

    public class ElreviaDesignerTransaction : DesignerTransaction
    {
        private IElreviaTransactions _transactions;

        /// <summary>
        /// Creates an instance of the designer transaction
        /// </summary>
        public ElreviaDesignerTransaction(IElreviaTransactions transactions, string description)
            : base(description)
        {
            _transactions = transactions;
            transactions.PushTransactionDescription(description);
            // Post-increment returns the count before this transaction, so 0 marks the outermost
            // one. For example, with one transaction already open, count is 1 and no opening
            // events fire.
            int count = transactions.TransactionCount++;
			if (count == 0)
			{
				transactions.FireTransactionOpening();
				transactions.FireTransactionOpened();
			}
        }

        /// <summary>
        /// This virtual method is called to inform this DesignerTransaction that it should cancel itself.
        /// </summary>
        protected override void OnCancel()
        {
            if (_transactions != null)
            {
                _transactions.PopTransactionDescription();
                int count = --_transactions.TransactionCount;
                if (count == 0)
                {
                    DesignerTransactionCloseEventArgs ea = new DesignerTransactionCloseEventArgs(false); /*do not commit*/
                    _transactions.FireTransactionClosing(ea);
                    _transactions.FireTransactionClosed(ea);
                }
                // Clearing the reference makes any later commit or cancel a no-op, so each
                // transaction decrements the counter exactly once.
                _transactions = null;
            }
        }

        /// <summary>
        /// This method is called when this transaction is committed.
        /// </summary>
        protected override void OnCommit()
        {
            if (_transactions != null)
            {
                _transactions.PopTransactionDescription();
                int count = --_transactions.TransactionCount;
                if (count == 0)
                {
                    // The closing arguments carry only the outcome of the outermost transaction;
                    // how inner transactions ended is not reported.
                    DesignerTransactionCloseEventArgs ea = new DesignerTransactionCloseEventArgs(true); /*commit*/
                    _transactions.FireTransactionClosing(ea);
                    _transactions.FireTransactionClosed(ea);
                }
                _transactions = null;
            }
        }
    }
}
