namespace com.tormera.openapi.sci
{
    /// <summary>
    /// A using directive, whose reference is the namespace it names.
    /// </summary>
    public interface SciUsingDirective : SciDirective, SciReference
    {
    }
}
