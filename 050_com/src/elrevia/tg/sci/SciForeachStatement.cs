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
/// Foreach statement in the model. The JavaInterfaces attribute lists the single base interface and
/// must stay in step with the C# base list.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
public interface SciForeachStatement : SciStatement {
    SciStatement getBodyStatement();
    SciParameter getParameter();
    SciExpression getExpression();
    SciExpression getParameterExpression();
}
}
