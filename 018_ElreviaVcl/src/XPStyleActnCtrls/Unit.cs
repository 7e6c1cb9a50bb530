/*
 * Creates one TXPStyleActionBars at load time, makes its style name the default action-bar style,
 * and registers it with ActnMenus. Finalization is queued before Initialization runs, and at
 * shutdown it unregisters and frees that instance.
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
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.XPStyleActnCtrls
{
    public class Unit
    {
        public static TXPStyleActionBars XPStyle;

        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ListActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnColorMaps.Unit).TypeHandle);
            // XPActnCtrls is set up here, so the XP action controls unit is ready before the style
            // object is created.
            RuntimeHelpers.RunClassConstructor(typeof(XPActnCtrls.Unit).TypeHandle);
            Delphi.Units.System.AddFinalization(Finalization);
            Initialization();
        }
        public static void Finalization()
        {
            try
            {
                // Unregistering comes before Free, so the registry is not left referring to a
                // freed object.
                ActnMenus.Unit.UnRegisterActnBarStyle(XPStyle);
                XPStyle.Free();
            }
            finally
            {
            }
        }

        public static void Initialization()
        {
            XPStyle = new TXPStyleActionBars();
            // The default is taken from the new instance's GetStyleName before the style is
            // registered, so XPStyle must already exist at this point.
            ActnMan.Unit.DefaultActnBarStyle = XPStyle.GetStyleName();
            ActnMenus.Unit.RegisterActnBarStyle(XPStyle);
        }
    }
}
