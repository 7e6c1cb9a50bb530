namespace Elrevia.Vcl.Design
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;
    using Elrevia.Vcl.Design.Units;

    [TUnitName("Elrevia.Vcl.Design.VCLMenus")]
    public class TMainMenuWrapper : TMenuWrapper, IMainMenu
    {
        /// <param name="AMenu">
        /// is the TMainMenu subject that this wrapper wraps.
        /// </param>
        public TMainMenuWrapper(TMainMenu AMenu) : base(AMenu)
        {
        }

        /// <summary>
        /// The TMainMenu Items supports the notion of an IMainMenu interface.
        /// </summary>
        /// <remarks>
        /// The Items has the same behavior as a menu.
        /// </remarks>
        public new IMenuItems Items()
        {
            // Because this method hides the base with new, calls through a TMenuWrapper reference
            // go to the base method. Both return the same items.
            IMenuItems result = base.Items();
            return result;
        }
    }
}
