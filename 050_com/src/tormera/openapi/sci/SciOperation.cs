namespace com.tormera.openapi.sci {
    /// <summary>
    /// A method, constructor or destructor of a class: a member that is a function.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/tormera/openapi/sci/SciMember;com/tormera/openapi/sci/SciFunction;")]
    public interface SciOperation : SciMember, SciFunction {
    }
}
