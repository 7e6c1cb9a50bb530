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
/// A single import line, edited through its text with canSetImportText checked first.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
public interface SciJavaImport : SciObject {
    string getImportText();
    void setImportText(string text);
    bool canSetImportText(string text);
}
}
