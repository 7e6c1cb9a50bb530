/*
 * Element enumeration that adds nextSciVariable; the parameter and attribute enumerations extend
 * it.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
    public interface SciVariableEnumeration : SciElementEnumeration {
        SciVariable nextSciVariable();
    }
}
