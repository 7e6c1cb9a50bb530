/*
 * Forces the static constructors of the runtime and of the VCL units this dialog unit depends on,
 * in a fixed order, and then calls an empty hook. The class holds no state and exposes nothing
 * else.
 */
#pragma warning disable 108, 114
namespace Elrevia.Vcl.Design.MenuTemplateDefault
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
    using Elrevia.Vcl.Design.MnuConst;

    public class Unit
	{
		/// <summary>
		/// Each RunClassConstructor call runs that type's static constructor if it has not run yet,
		/// and does nothing otherwise. Listing a unit here makes its setup finish before the hook
		/// below runs, so add any new dependency ahead of that call.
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MenuTmpl.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			InitializeDeleteDialog();
		}
		
		/// <summary>
		/// Empty, so loading this unit has no effect beyond the forced initialization above.
		/// </summary>
		public static void InitializeDeleteDialog()
		{
		}
	}
}
