namespace com.tormera.openapi.sci {
    /// <summary>
    /// One entry of a throw list: a reference to the exception type a function may throw.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/tormera/openapi/sci/SciElement;com/tormera/openapi/sci/SciReference;")]
    public interface SciThrowSpecifier : SciElement, SciReference {
    }
}
