/*
 * An edit run by change() that also carries the text positions of SciTextPositions.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.changer
{
    [JavaInterfaces("1;com/elrevia/tg/sci/SciTextPositions;")]
    [JavaInterface]
    [JavaFlags(1544)]
    public interface Change : SciTextPositions
    {
        void change();
    }
}
