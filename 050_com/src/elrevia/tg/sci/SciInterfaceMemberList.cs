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
/// List of interface-member specifiers. It is edited as one text, with canSetText checked before
/// setText.
/// </summary>
[JavaInterface]
public interface SciInterfaceMemberList {
    SciInterfaceMemberEnumeration specifiers();
    string getText();
    void setText(string text);
    bool canSetText(string text);
}
}
