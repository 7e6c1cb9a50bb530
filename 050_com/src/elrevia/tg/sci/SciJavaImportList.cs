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
/// Container holding the Java imports of a file.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciContainer;")]
public interface SciJavaImportList : SciContainer {
    SciJavaImportEnumeration imports();
}
}
