/*
 * Runs one numbered stage and returns a BatchActionResult.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.Batch
{
    public interface MultiStageBatchActionProcessor
    {
        BatchActionResult ProcessStage(int nStageNumber);
    }
}
