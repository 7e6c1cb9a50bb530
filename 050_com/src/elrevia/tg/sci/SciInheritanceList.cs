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
/// The whole inheritance list of a class, readable and writable as a single text. canSetText is the
/// check to make before setText.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciContainer;")]
public interface SciInheritanceList : SciContainer {
    SciInheritanceEnumeration inheritances();
    string getText();
    void setText(string text);
    bool canSetText(string text);
}
}
