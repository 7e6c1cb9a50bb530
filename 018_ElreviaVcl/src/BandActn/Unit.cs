/*
 * Forces the static setup of the System, Graphics, Classes, Messages, Controls, ActnList, ActnMan,
 * Forms, CustomizeDlg, Windows and Consts units, in that order, and then calls Initialization,
 * which is empty. The class exposes nothing else.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.CustomizeDlg;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Consts;

namespace Elrevia.Vcl.BandActn
{
    public class Unit
    {
        /// <summary>
        /// Because each dependency runs first, anything those units set up in their static
        /// constructors is ready before Initialization runs here, including the customize dialog
        /// unit's selection colors.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CustomizeDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts.Unit).TypeHandle);
            Initialization();
        }
        public static void Initialization()
        {
        }
    }
}
