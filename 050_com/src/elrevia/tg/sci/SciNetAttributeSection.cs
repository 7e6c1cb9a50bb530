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
/// Attribute section with its own target specifier and check before setting, enumerating
/// SciNetAttribute objects; SciNetHelper.getAttributeSection and addAttributeSection return this
/// type.
/// </summary>
[JavaInterface]
[JavaInterfaces("2;com/elrevia/tg/sci/SciObject;com/elrevia/tg/sci/SciContainer;")]
public interface SciNetAttributeSection : SciObject, SciContainer {
    string getTargetSpecifier();
    bool canSetTargetSpecifier(string specifier);
    void setTargetSpecifier(string specifier);
    SciNetAttributeEnumeration attributes();
    SciObject getOwner();
}
}
