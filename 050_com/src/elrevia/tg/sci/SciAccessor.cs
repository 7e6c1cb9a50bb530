/*
 * An accessor routine that can report the compound member it belongs to and the one parameter it
 * carries.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciRoutine;")]
    public interface SciAccessor : SciRoutine {
        SciCompoundMember getContainingMember();
        SciParameter getParameter();
    }
}
