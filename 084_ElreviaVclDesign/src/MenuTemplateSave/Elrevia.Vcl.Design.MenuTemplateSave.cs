/*
 * Runs the static setup of the runtime and the VCL units the template save dialog relies on, in a
 * fixed order, and then an empty hook. The class has no state.
 */
#pragma warning disable 108, 114
namespace Elrevia.Vcl.Design.MenuTemplateSave
{
	using System.Drawing;
	using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Design.MenuTmpl;

    public class Unit
	{
		/// <summary>
		/// Each listed unit is initialized at most once and in list order, ahead of the hook call
		/// at the end.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MenuTmpl.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			InitializeSaveDialog();
		}
		
		/// <summary>
		/// Empty initialization hook; calling it does nothing.
		/// </summary>
		public static void InitializeSaveDialog()
		{
		}
	}
}
