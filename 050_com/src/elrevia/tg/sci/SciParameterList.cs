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
/// A parameter list, edited as a whole text with canSetText checked before setText.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciContainer;")]
public interface SciParameterList : SciContainer {
    SciParameterEnumeration parameters();
    string getText();
    void setText(string text);
    bool canSetText(string text);
}
}
