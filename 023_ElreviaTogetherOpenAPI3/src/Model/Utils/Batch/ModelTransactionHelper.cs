/*
 * Runs a batch, given as a ModelBatch delegate or a ModelBatchProcessor, over data. One overload
 * also takes a flag for sending notifications.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Batch
{
    public interface ModelTransactionHelper
    {
        Object ExecuteBatchProcess( bool SendNotifications, ModelBatch batch, params object[] data );
        Object ExecuteBatchProcess( ModelBatch batch, params Object[] data );
        Object ExecuteBatchProcess( ModelBatchProcessor batchProc, Object[] data );
    }
}
