namespace com.elrevia.tg.sci {
    /// <summary>
    /// A field of a class: a member that is also a variable.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/SciMember;com/elrevia/tg/sci/SciVariable;")]
    public interface SciAttribute : SciMember, SciVariable {
    }
}
