namespace Elrevia.Together.OpenAPI3.SCI
{
    /// <summary>
    /// Bridge between model elements and the source-code index, set through SciHelperAccess by
    /// the model (SciHelperImpl, 085). Its lookups (FindSciProject, FindSciElement ...) take the
    /// code-model types and are declared here once that API (076/088) is referenced.
    /// </summary>
    public abstract class SciHelper
    {
    }
}
