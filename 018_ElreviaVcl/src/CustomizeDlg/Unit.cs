/*
 * Prepares the customization dialog unit. It fills a two-color selection table, runs the static
 * setup of its many dependencies in the listed order, and then calls Initialization.
 * Initialization passes TCustomizeDlg.df.mq and TControl.gb.clb to
 * Classes.Unit.GroupDescendentsWith. Because that call comes last, Classes, whose method it calls,
 * has already been set up.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.CheckLst;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.ExtCtrls;


namespace Elrevia.Vcl.CustomizeDlg
{
    public class Unit
    {
        /// <summary>
        /// Starts as null, and this class itself never assigns it.
        /// </summary>
        internal static TCustomizeFrm CustomizeFrm;
        /// <summary>
        /// Holds two entries, clWindowText at index 0 and clHighlight at index 1, so any index into
        /// it must be 0 or 1.
        /// </summary>
        internal static readonly TColor[] SelectionColors;
        static Unit()
        {
            // This is assigned before any dependency runs, so the table is already filled if code
            // reached during that setup reads it.
            SelectionColors = new[] { TColor.clWindowText, TColor.clHighlight };
            RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CheckLst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
            Initialization();
        }
        /// <summary>
        /// The method is public, so it can be called again, and each call repeats the
        /// GroupDescendentsWith call with the same arguments.
        /// </summary>
        public static void Initialization()
        { Classes.Unit.GroupDescendentsWith(TCustomizeDlg.df.mq, TControl.gb.clb); }
    }
}
