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
/// Gives access to the object that a template child was instantiated into.
/// </summary>
[JavaInterface]
public interface SciTemplateChildInstantiation {
    SciObject getInstantiatedObject();
}
}
