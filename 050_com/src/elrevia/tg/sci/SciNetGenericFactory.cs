//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
//</if>
namespace com.elrevia.tg.sci {
/// <summary>
/// Factory for .NET languages that adds attribute parsing. Both methods throw
/// SciGenericFactoryException on text that cannot be used.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciGenericFactory;")]
public interface SciNetGenericFactory : SciGenericFactory {
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciNetAttributeSection newNetAttributeSection(string text)/* throws SciGenericFactoryException*/;
    [JavaThrownExceptions("1;com/elrevia/tg/sci/SciGenericFactoryException;")]
    SciNetAttribute newNetAttribute(string text)/* throws SciGenericFactoryException*/;
}
}
