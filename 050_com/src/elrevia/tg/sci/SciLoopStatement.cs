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
/// A general loop, covering both a repeat condition and an exit condition together with optional
/// initialization and iteration statements, so that one interface can serve several loop forms.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
public interface SciLoopStatement : SciStatement {
    SciStatement getBodyStatement();
    SciExpression getRepeatCondition();
    SciExpression getExitCondition();
    SciStatement getInitialization();
    SciStatement getIteration();
}
}
