/*
 * Runs the static setup of the units it depends on, then calls InitBandActions. That method has an
 * empty body, so loading this class does nothing beyond triggering those dependencies.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
    public sealed class BandActn
    {
        public static void InitBandActions()
        {
        }
        /// <summary>
        /// The runtime runs each type's static constructor at most once, so units listed here and
        /// elsewhere are initialized once, in the order first reached.
        /// </summary>
        static BandActn()
        {
            RuntimeHelpers.RunClassConstructor(typeof(BandActn).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CustomizeDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            InitBandActions();
        }
    }
}
