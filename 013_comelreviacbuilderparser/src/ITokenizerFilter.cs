namespace com.elrevia.cbuilder.parser {
    /// <summary>
    /// The filter a PushBackTokenizer is built with. PushBackTokenizer only keeps it; every call
    /// goes to the tokenizer it wraps.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface ITokenizerFilter {
    }
}
