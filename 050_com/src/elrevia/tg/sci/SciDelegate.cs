/*
 * A class-like element that adds a parameter list and a return type, the same parts as an
 * operation signature.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciClass;")]
    public interface SciDelegate : SciClass {
        SciParameterList getParameterList();
        SciType getReturnType();
    }
}
