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
/// Tag container returned by SciMemberDefinition.getTagList; tags(name) and getTag(name) look tags
/// up by name, and getTagValue and setTagValue work on values directly.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciContainer;")]
public interface SciTagList : SciContainer {
    SciTagEnumeration tags();
    SciTagEnumeration tags(string name);
    SciTag getTag(string name);
    string getTagValue(string name);
    void setTagValue(string name, string value);
    bool canSetTagValue(string name, string value);
    string getText();
}
}
