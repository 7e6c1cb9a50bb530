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
/// If statement with a condition, a then branch and an else branch.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
public interface SciIfStatement : SciStatement {
    SciStatement getThenStatement();
    SciStatement getElseStatement();
    SciExpression getCondition();
}
}
