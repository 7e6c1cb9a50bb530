/*
 * The static constructor runs the class constructors of System and Windows, in that order, then
 * calls the empty InitWinInet.
 */
namespace Elrevia.Vcl.Units
{
    using System.Runtime.CompilerServices;
    using System.Runtime;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Delphi.Units;

    internal sealed class WinInet
    {
        static WinInet()
        {
            // Each type's static constructor runs at most once, so repeated requests from other
            // units cost nothing extra.
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            InitWinInet();
        }

        internal static void InitWinInet()
        {
        }

    }

}
