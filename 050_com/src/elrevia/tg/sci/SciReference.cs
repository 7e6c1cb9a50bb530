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
/// Links text to a model element: both the referenced element and the reference text can be read or
/// set, each setter has a matching check, and getOwner gives the object that holds the reference.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
public interface SciReference : SciObject {
    SciElement getReferencedElement();
    void setReferencedElement(SciElement element);
    bool canSetReferencedElement(SciElement element);
    string getReferenceText();
    void setReferenceText(string text);
    bool canSetReferenceText(string text);
    SciObject getOwner();
}
}
