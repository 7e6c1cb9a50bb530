/*
 * Makes sure the System, Windows, Classes, Graphics, ActnMan and GraphUtil units have run their
 * static setup, in that order, before this unit's own Initialization runs; that method does
 * nothing.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ActnColorMaps
{
    public class Unit
    {
        static Unit()
        {
            // RunClassConstructor runs a type's static constructor at most once, so a dependency
            // that another unit has already set up is skipped rather than run again.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil.Unit).TypeHandle);
            Initialization();
        }
        public static void Initialization()
        {
        }
    }
}
