/*
 * Declares three transfer operations: adding an element, moving to a container and copying to a
 * container. Each one is listed in its Java metadata as throwing SciActionFailedException.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTransferable {
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/tg/sci/SciActionFailedException;")]
        void addElement(SciElement element);
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/tg/sci/SciActionFailedException;")]
        void moveTo(SciContainer container);
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/tg/sci/SciActionFailedException;")]
        void copyTo(SciContainer container);
    }
}
