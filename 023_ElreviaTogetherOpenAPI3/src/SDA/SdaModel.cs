namespace Elrevia.Together.OpenAPI3.SDA
{
    /// <summary>
    /// Sequence-diagram model built by SdaModelAccess.setupModel.
    /// </summary>
    public interface SdaModel
    {
        void completeModelSetup();
    }
}
