namespace com.elrevia.tg.sci {
    /// <summary>
    /// One entry of a throw list: a reference to the exception type a function may throw.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/SciElement;com/elrevia/tg/sci/SciReference;")]
    public interface SciThrowSpecifier : SciElement, SciReference {
    }
}
