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
/// Named tag with a string value; both the name and the value have a check beside their setter, and
/// getValueAsReference returns the value as a SciReference.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
public interface SciTag : SciObject {
    string getName();
    void setName(string name);
    bool canSetName(string name);
    string getValue();
    void setValue(string value);
    bool canSetValue(string value);
    SciReference getValueAsReference();
}
}
