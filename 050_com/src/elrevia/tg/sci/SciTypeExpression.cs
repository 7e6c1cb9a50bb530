namespace com.elrevia.tg.sci {
    /// <summary>
    /// A reference expression that names a type, such as the target of a type cast.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/SciReferenceExpression;com/elrevia/tg/sci/SciType;")]
    public interface SciTypeExpression : SciReferenceExpression, SciType {
    }
}
