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
/// A call expression: the callee expression plus its list of argument expressions.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciExpression;")]
public interface SciFunctionCallExpression : SciExpression {
    SciExpressionList getParameterList();
    SciExpression getFunction();
}
}
