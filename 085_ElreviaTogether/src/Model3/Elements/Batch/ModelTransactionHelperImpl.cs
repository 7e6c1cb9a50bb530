/*
 * Runs a caller-supplied batch delegate or processor inside one model transaction and returns
 * whatever it produced. Each overload returns null without touching the model when the batch is
 * null. It also returns null, without running the batch, when BeginTransaction reports false. An
 * exception thrown by the batch is logged, not rethrown, and the result stays null.
 * CommitTransaction runs in the finally block in every case, so changes made before the failure
 * are committed rather than rolled back.
 */
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Model3.Elements.Batch
{
    internal class ModelTransactionHelperImpl : ModelTransactionHelper
    {
        private IModelEx model;

        public ModelTransactionHelperImpl(IModelEx model)
        {
            this.model = model;
        }

        /// <summary>
        /// Only this overload forwards SendNotifications to CommitTransaction; the other two call
        /// the parameterless commit.
        /// </summary>
        public object ExecuteBatchProcess
        (
            bool SendNotifications,
            ModelBatch batch, params object[] data
        )
        {
            if (batch == null)
            {
                return null;
            }
            object result = null;
            if (model.BeginTransaction())
            {
                try
                {
                    result = batch.Invoke(data);
                }
                catch (System.Exception myexc)
                {
                    GlobalLog.Instance.TraceException("Model", this, myexc);
                }
                finally
                {
                    model.CommitTransaction(SendNotifications);
                }
            }
            return result;
        }

        public object ExecuteBatchProcess(ModelBatch batch, params object[] data)
        {
            if (batch == null)
            {
                return null;
            }
            object result = null;
            if (model.BeginTransaction())
            {
                try
                {
                    result = batch.Invoke(data);
                }
                catch (System.Exception myexc)
                {
                    GlobalLog.Instance.TraceException("Model", this, myexc);
                }
                finally
                {
                    model.CommitTransaction();
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the other overloads, data is not a params array here, so callers must build the
        /// array themselves.
        /// </summary>
        public object ExecuteBatchProcess(ModelBatchProcessor batchProc, object[] data)
        {
            if (batchProc == null)
            {
                return null;
            }
            object result = null;
            if (model.BeginTransaction())
            {
                try
                {
                    result = batchProc.Process(data);
                }
                catch (System.Exception myexc)
                {
                    GlobalLog.Instance.TraceException("Model", this, myexc);
                }
                finally
                {
                    model.CommitTransaction();
                }
            }
            return result;
        }
    }
}
