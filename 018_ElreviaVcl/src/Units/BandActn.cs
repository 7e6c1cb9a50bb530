using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
    public sealed class BandActn
    {
        /// <summary>
        /// Empty. Calling it only guarantees that the static constructor has run.
        /// </summary>
        public static void InitBandActions()
        {
        }
        /// <summary>
        /// Also initializes CustomizeDlg, so its descendant grouping is in place before this unit
        /// is used.
        /// </summary>
        static BandActn()
        {
            RuntimeHelpers.RunClassConstructor(typeof(BandActn).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CustomizeDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            InitBandActions();
        }
    }
}
