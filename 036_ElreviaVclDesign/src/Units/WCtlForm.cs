/*
 * Holds a shared factory for designer forms. When the class is first touched, it forces a fixed
 * list of runtime, VCL and design-time unit classes to run their static initializers in order,
 * then calls the registration hook. The field stays null until some code assigns it, and nothing
 * here sets it. RunClassConstructor runs each initializer at most once, so the order only matters
 * for units not yet initialized.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design.Units
{
	public sealed class WCtlForm
	{
		/// <summary>
		/// Public and mutable, so any caller may replace the factory, and reads see whatever was
		/// assigned last.
		/// </summary>
		public static Elrevia.Vcl.Design.DesignFormFactory CreateDesignerFormProc;
		static WCtlForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(WCtlForm).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			// Runs only after every listed unit is initialized, so registration can rely on them.
			RegisterDesignerForms();
		}
		public static void RegisterDesignerForms()
		{
		}
	}
}
