/*
 * Makes the runtime, windowing, form, control, button and menu units finish their static
 * initialization in a fixed order, then runs an empty menu-select hook. The class has no state.
 */
#pragma warning disable 108, 114
namespace Elrevia.Vcl.Design.MnuSelct
{
	using System.Drawing;
	using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Menus;

    public class Unit
	{
		/// <summary>
		/// Menus is forced last among the dependencies, so its setup can count on the units before
		/// it having run. Calls for types already initialized return without effect.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			InitializeMenuSelect();
		}
		
		/// <summary>
		/// Empty, so the unit's only effect at load is the forced initialization.
		/// </summary>
		public static void InitializeMenuSelect()
		{
		}
	}
}
