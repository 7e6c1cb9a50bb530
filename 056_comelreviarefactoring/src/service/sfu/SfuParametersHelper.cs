/*
 * Reports which of the seven SfuParameters option flags are enabled, one query per flag.
 * SfuEngine.getParametersHelper supplies an instance for a given parameter set.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.sfu
{
    [JavaInterface()]
    public interface SfuParametersHelper
    {
        bool isUsagesEnabled();

        bool isMembersEnabled();

        bool isDerivedEnabled();

        bool isOverridingEnabled();

        bool isImplementingEnabled();

        bool isImportsEnabled();

        bool isSkipSelfEnabled();
    }
}
