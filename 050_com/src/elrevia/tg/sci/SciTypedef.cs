/*
 * Models a typedef as a SciElement that exposes its original SciType.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciElement;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTypedef : SciElement {
        SciType getOriginalType();
    }
}
