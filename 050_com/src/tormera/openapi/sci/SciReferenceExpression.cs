namespace com.tormera.openapi.sci {
    /// <summary>
    /// An expression that names an element, such as a variable, member or type.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/tormera/openapi/sci/SciExpression;com/tormera/openapi/sci/SciReference;")]
    public interface SciReferenceExpression : SciExpression, SciReference {
    }
}
