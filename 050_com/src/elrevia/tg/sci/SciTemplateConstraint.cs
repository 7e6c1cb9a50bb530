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
/// A constraint on one template parameter, made up of its constraint items.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
public interface SciTemplateConstraint : SciObject {
    SciTemplateParameter getTemplateParameter();
    SciTemplateConstraintItemEnumeration getConstraintItems();
}
}
