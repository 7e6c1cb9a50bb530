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
/// Function element adding a return type, with canSetReturnType as the check paired with
/// setReturnType, plus its parameter list and throw list.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciRoutine;")]
public interface SciFunction : SciRoutine {
    SciType getReturnType();
    void setReturnType(SciType type);
    bool canSetReturnType(SciType type);
    SciParameterList getParameterList();
    SciThrowList getThrowList();
    /// <summary>
    /// startMultiChange and finishMultiChange are a start and finish pair for a group of edits, and
    /// isMultiChangeStarted tells whether a start has been made without its finish.
    /// </summary>
    void startMultiChange();
    void finishMultiChange();
    bool isMultiChangeStarted();
    bool isStateCorrect();
}
}
