using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Model3.Elements.Transaction
{
    /// <summary>
    /// Transaction phases reported by IModelEx.TransactionState.
    /// </summary>
    enum ModelTransactionState
    {
      /// <summary> Ready to start a new transaction. </summary>
      Ready,
      /// <summary> Transaction is being processed. </summary>
      InTransaction,
      /// <summary>  The external performers are notified about model changes. </summary>
      PostProcess
    }
}
