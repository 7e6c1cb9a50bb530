/*
 * Forces the static setup of the units the XP-style action controls depend on, including ShadowWnd
 * and ActnColorMaps, and then runs an empty Initialization. Its one helper, MouseButtonDown,
 * queries GetAsyncKeyState for two key codes. It reports true when either result has its top bit
 * set.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.ShadowWnd;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.XPActnCtrls
{
    public class Unit
    {
        /// <summary>
        /// ShadowWnd's static setup runs among the others, so that unit is initialized before this
        /// one's Initialization.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnColorMaps.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ShadowWnd.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Contnrs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ListActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList.Unit).TypeHandle);
            Initialization();
        }
        /// <summary>
        /// Codes 2 and 1 are queried in that order and joined with a short-circuit OR, so the
        /// second query is skipped once the first reports bit 32768 set.
        /// </summary>
        internal static bool MouseButtonDown()
        {
            // 32768 is 0x8000, the top bit of a 16-bit value. Masking with it ignores every lower
            // bit, so a result of 0x8001 counts as set and 0x0001 does not.
            return ((Windows.Unit.GetAsyncKeyState(2) & 32768) != 0 || (Windows.Unit.GetAsyncKeyState(1) & 32768) != 0);
        }

        public static void Initialization()
        {
        }
    }
}
