/*
 * Variable enumeration that adds nextSciParameter, which returns the next item typed as
 * SciParameter.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciVariableEnumeration;")]
    public interface SciParameterEnumeration : SciVariableEnumeration {
        SciParameter nextSciParameter();
    }
}
