namespace com.elrevia.tg.sci {
    /// <summary>
    /// A method, constructor or destructor of a class: a member that is a function and may be a template.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("3;com/elrevia/tg/sci/SciMember;com/elrevia/tg/sci/SciFunction;com/elrevia/tg/sci/SciTemplate;")]
    public interface SciOperation : SciMember, SciFunction, SciTemplate {
    }
}
