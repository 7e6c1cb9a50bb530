namespace com.elrevia.tg.sci {
    /// <summary>
    /// An expression that names an element, such as a variable, member or type.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/SciExpression;com/elrevia/tg/sci/SciReference;")]
    public interface SciReferenceExpression : SciExpression, SciReference {
    }
}
