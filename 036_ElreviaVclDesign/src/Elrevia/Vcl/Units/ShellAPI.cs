/*
 * The static constructor runs the class constructors of System, Windows and Types, then calls the
 * empty InitShellApi.
 */
namespace Elrevia.Vcl.Units
{
    using System.Runtime.CompilerServices;
    using System.Runtime;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Delphi.Units;

    internal sealed class ShellAPI
    {
        /// <summary>
        /// Each dependency's static constructor runs at most once, however many types request it.
        /// </summary>
        static ShellAPI()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            InitShellApi();
        }

        internal static void InitShellApi()
        {
        }

    }

}
