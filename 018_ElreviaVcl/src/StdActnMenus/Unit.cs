/*
 * Holds three two-entry integer tables that are filled at load time. It then forces the static
 * setup of its dependencies in the listed order, from System through Contnrs, before calling
 * Initialization. The tables are filled first, ahead of every dependency call.
 */
using System;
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
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Action = Elrevia.Vcl.ActnList.TContainedAction;
using Object = System.Object;

namespace Elrevia.Vcl.StdActnMenus
{
    public class Unit
    {
        /// <summary>
        /// Entry 0 is 2048 and entry 1 is 0. Like the other two tables, it has exactly two entries,
        /// so any index must be 0 or 1.
        /// </summary>
        internal static readonly int[] PrefixFlags;
        internal static readonly int[] AlignFlags;
        /// <summary>
        /// Each entry equals its own index, so Offsets[0] is 0 and Offsets[1] is 1.
        /// </summary>
        internal static readonly int[] Offsets;

        static Unit()
        {
            // The tables are filled before any dependency runs, so they are set even if code
            // reached during that setup reads them.
            PrefixFlags = new[] { 2048, 0 };
            AlignFlags = new[] { 4, 2 };
            Offsets = new[] { 0, 1 };
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnColorMaps.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Contnrs.Unit).TypeHandle);
            Initialization();
        }

        public static void RegisterStandardMenus()
        {
        }

        public static void Initialization()
        {
        }
    }
}
