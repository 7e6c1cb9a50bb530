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
/// A statement with a parameter object and a single body statement.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
public interface SciParametrizedStatement : SciStatement {
    SciObject getParameterObject();
    SciStatement getBodyStatement();
}
}
