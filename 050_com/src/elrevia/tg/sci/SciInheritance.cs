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
/// One entry in an inheritance list. It is both an element and a reference to the base, and the
/// attribute names both interfaces with the count 2.
/// </summary>
[JavaInterface]
[JavaInterfaces("2;com/elrevia/tg/sci/SciElement;com/elrevia/tg/sci/SciReference;")]
public interface SciInheritance : SciElement, SciReference {
    SciClass getInheritor();
    /// <summary>
    /// Tells implementing an interface apart from extending a class.
    /// </summary>
    bool isImplementation();
}
}
