/*
 * The static constructor runs the class constructors of System, Windows and ActiveX, then calls
 * the empty InitUrlMon.
 */
namespace Elrevia.Vcl.Units
{
    using System.Runtime.CompilerServices;
    using System.Runtime;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Delphi.Units;

    internal sealed class UrlMon
    {
        static UrlMon()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            // ActiveX also runs Messages and Types, so those are ready once this call returns.
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            InitUrlMon();
        }

        internal static void InitUrlMon()
        {
        }

    }

}
