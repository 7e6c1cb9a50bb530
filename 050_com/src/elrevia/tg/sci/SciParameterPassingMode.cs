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
/// Argument passing modes as returned by SciNetHelper.getParameterPassingMode. N_A = 0 stands for
/// no mode.
/// </summary>
[JavaInterface]
public interface SciParameterPassingMode {
    public const int N_A = 0;
    public const int BY_VALUE	= 1;
    public const int BY_REF	= 2;
    public const int OUTPUT	= 3;
}
}
