/*
 * Element enumeration that adds nextSciFunction; SciOperationEnumeration builds on it.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
    public interface SciFunctionEnumeration : SciElementEnumeration {
        SciFunction nextSciFunction();
    }
}
