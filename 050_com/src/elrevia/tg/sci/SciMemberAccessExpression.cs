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
/// Member access. The access operator is kept as text so that each language can supply its own
/// token.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciExpression;")]
public interface SciMemberAccessExpression : SciExpression {
    SciExpression getObjectExpression();
    string getAccessOperation();
    void setAccessOperation(string operation);
    SciExpression getMemberExpression();
}
}
