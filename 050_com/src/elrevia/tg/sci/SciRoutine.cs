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
/// Anything that has a code block as its body. canSetBody is checked before setBody.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciElement;")]
public interface SciRoutine : SciElement {
    SciCodeBlock getBody();
    void setBody(SciCodeBlock body);
    bool canSetBody(SciCodeBlock block);
}
}
