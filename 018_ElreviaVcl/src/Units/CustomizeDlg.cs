/*
 * Holds the customize unit's shared form reference and a two-entry text colour table, and
 * registers a class grouping when the class is first used. The static constructor fills TextColor
 * first, then runs the listed units' static setup, and calls GroupCustomizeDescendants last, after
 * all of them.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
    public sealed class CustomizeDlg
    {
        /// <summary>
        /// Static, so all code in this unit shares one form reference.
        /// </summary>
        internal static TCustomizeFrm CustomizeFrm;
        /// <summary>
        /// readonly fixes only the array reference, so its two entries can still be overwritten.
        /// </summary>
        internal static readonly TColor[] TextColor;
        public static void GroupCustomizeDescendants()
        {
            // Groups the dialog's class reference with the TControl class reference. It is called
            // at the end of the static constructor, after the Classes unit's setup has run.
            Classes.GroupDescendentsWith(TCustomizeDlg.cq.hs, TControl.__n4ca8c4fc9c8d6b046098b255.Instance);
        }
        static CustomizeDlg()
        {
            RuntimeHelpers.RunClassConstructor(typeof(CustomizeDlg).TypeHandle);
            // Assigned before any dependency setup runs, so the array is non-null from then on.
            TextColor = new TColor[]{(TColor)(-16777208), (TColor)(-16777203)};
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CheckLst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            // Runs last, once every listed unit's static setup is done.
            GroupCustomizeDescendants();
        }
    }
}
