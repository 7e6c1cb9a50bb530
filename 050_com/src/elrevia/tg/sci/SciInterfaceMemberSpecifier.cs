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
/// Names an interface and one of its members by two separate references. getOwner returns the
/// element that holds the specifier.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
public interface SciInterfaceMemberSpecifier : SciObject {
    SciReference getInterface();
    SciReference getMember();
    void setText(string text);
    bool canSetText(string text);
    SciElement getOwner();
}
}
