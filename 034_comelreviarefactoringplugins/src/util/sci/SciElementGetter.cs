/*
 * Supplies a SciElement on demand through getElement(). Changer.changeFutureReference takes one of
 * these.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.sci
{
    [JavaInterface]
    public interface SciElementGetter
    {
        SciElement getElement();
    }
}
