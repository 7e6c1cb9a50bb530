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
/// A reference expression followed by its type arguments.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciReferenceExpression;")]
public interface SciParametrizedReferenceExpression : SciReferenceExpression {
    SciReferenceExpression getReference();
    SciTypeEnumeration getParameters();
}
}
