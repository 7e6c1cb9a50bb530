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
/// Initializer routine belonging to a class, with no parameters of its own.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciRoutine;")]
public interface SciInitializer : SciRoutine {
    SciClass getContainingClass();
}
}
