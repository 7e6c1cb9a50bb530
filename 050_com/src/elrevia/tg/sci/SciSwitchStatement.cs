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
/// A switch statement. Its cases are the compound statement's contents.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciCompoundStatement;")]
public interface SciSwitchStatement : SciCompoundStatement {
    SciExpression getExpression();
}
}
