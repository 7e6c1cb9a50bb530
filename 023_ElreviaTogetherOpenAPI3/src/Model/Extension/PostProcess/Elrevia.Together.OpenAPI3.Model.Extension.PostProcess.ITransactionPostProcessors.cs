/*
 * Registers post-processors under an int category mask, such as a combination of
 * PostProcessorCategory values.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.PostProcess
{
    public interface ITransactionPostProcessors
    {
        bool Register(int nCategoryMask, ITransactionPostProcessor postprocessor);
        bool UnRegister(ITransactionPostProcessor postprocessor);
    }
}
