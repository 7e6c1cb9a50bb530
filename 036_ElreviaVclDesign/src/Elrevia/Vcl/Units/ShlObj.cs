/*
 * The static constructor runs the class constructors of nine types in a fixed order, then calls
 * the empty InitShlObj. These types include ActiveX, CommCtrl, ShellAPI, WinInet and UrlMon.
 */
namespace Elrevia.Vcl.Units
{
    using System.Runtime.CompilerServices;
    using System.Runtime;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Delphi.Units;

    internal sealed class ShlObj
    {
        static ShlObj()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            // ActiveX, CommCtrl and UrlMon start their own dependency chains, so Windows and
            // System may already be initialized by this point.
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinInet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UrlMon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            InitShlObj();
        }

        internal static void InitShlObj()
        {
        }

    }

}
