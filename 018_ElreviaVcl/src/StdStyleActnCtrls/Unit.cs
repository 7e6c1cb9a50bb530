/*
 * Creates one TStandardStyleActionBars at load time and registers it with ActnMenus, then undoes
 * both at shutdown. The static constructor forces the static setup of the units it needs, queues
 * Finalization with AddFinalization, and only then calls Initialization.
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
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.StdActnMenus;

namespace Elrevia.Vcl.StdStyleActnCtrls
{
    public class Unit
    {
        /// <summary>
        /// Set by Initialization and freed by Finalization. The field is public, so other code can
        /// read it, but it must not be used after Finalization.
        /// </summary>
        public static TStandardStyleActionBars StandardStyle;

        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ListActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnColorMaps.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdActnMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts.Unit).TypeHandle);
            Delphi.Units.System.AddFinalization(Finalization);
            Initialization();
        }
        public static void Finalization()
        {
            try
            {
                // Unregistering comes before freeing, so the registry never holds a style object
                // that has already been freed.
                ActnMenus.Unit.UnRegisterActnBarStyle(StandardStyle);
                StandardStyle.Free();
            }
            finally
            {
            }
        }

        public static void Initialization()
        {
            // The instance must exist before registration, because RegisterActnBarStyle receives
            // the field's current value.
            StandardStyle = new TStandardStyleActionBars();
            ActnMenus.Unit.RegisterActnBarStyle(StandardStyle);
        }
    }
}
