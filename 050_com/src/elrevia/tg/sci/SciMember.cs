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
/// A member of a class, identified by its signature.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciElement;")]
public interface SciMember : SciElement {
    SciClass getContainingClass();
    string getSignature();
    SciMemberDefinition getDefinition();
}
}
