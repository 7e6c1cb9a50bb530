namespace com.tormera.openapi.sci {
    /// <summary>
    /// A field of a class: a member that is also a variable.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/tormera/openapi/sci/SciMember;com/tormera/openapi/sci/SciVariable;")]
    public interface SciAttribute : SciMember, SciVariable {
    }
}
