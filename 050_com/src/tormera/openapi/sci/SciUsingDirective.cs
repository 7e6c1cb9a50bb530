namespace com.tormera.openapi.sci
{
    /// <summary>
    /// A namespace import; its reference is the imported namespace.
    /// </summary>
    public interface SciUsingDirective : SciDirective, SciReference
    {
    }
}
