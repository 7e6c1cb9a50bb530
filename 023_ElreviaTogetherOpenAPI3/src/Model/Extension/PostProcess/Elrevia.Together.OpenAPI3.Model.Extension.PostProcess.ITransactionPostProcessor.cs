/*
 * Receives a ModelDelta to process.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.PostProcess
{
    public interface ITransactionPostProcessor
    {
        void ProcessModelDelta(Elrevia.Together.OpenAPI3.Model.Elements.ModelDelta delta);
    }
}
