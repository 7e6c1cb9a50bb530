/*
 * Creates one standard-style action bar object when the class loads and registers it with the menu
 * unit. It also hands the finalization broker a handler that unregisters and frees that object.
 * The handler is queued before the style is created, so cleanup is in place by the time
 * registration happens.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
    public sealed class StdStyleActnCtrls
    {
        public static TStandardStyleActionBars StandardStyle;
        /// <summary>
        /// Invoked through the finalization broker, and it unregisters before Free so the menu
        /// unit's registry no longer holds the object once it is freed.
        /// </summary>
        public static void Finalization()
        {
            ActnMenus.UnRegisterActnBarStyle(StandardStyle);
            StandardStyle.Free();
        }
        public static void CreateStandardStyle()
        {
            StandardStyle = new TStandardStyleActionBars();
            ActnMenus.RegisterActnBarStyle(StandardStyle);
        }
        static StdStyleActnCtrls()
        {
            RuntimeHelpers.RunClassConstructor(typeof(StdStyleActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnColorMaps).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            // The handler is queued before CreateStandardStyle runs.
            Elrevia.Delphi.Units.System.FinalizationBroker(new _FinalizeHandler(Finalization));
            CreateStandardStyle();
        }
    }
}
