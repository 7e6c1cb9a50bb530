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
/// A compound statement tied to a parameter object.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciCompoundStatement;")]
public interface SciParametrizedCompoundStatement : SciCompoundStatement {
    SciObject getParameterObject();
}
}
