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
/// Template element with a parameter list and a constraints list; getTemplateKind returns an int,
/// and this interface defines CLASS_KIND as 0 and FUNCTION_KIND as 1.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciElement;")]
public interface SciTemplate : SciElement {
    int getTemplateKind();
    SciTemplateParameterList getTemplateParameterList();
    SciTemplateConstraintsList getConstraintsList();
    public const int CLASS_KIND    = 0;
    public const int FUNCTION_KIND = 1;
}
}
