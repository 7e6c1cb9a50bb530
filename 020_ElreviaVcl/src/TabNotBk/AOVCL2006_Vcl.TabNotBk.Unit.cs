/*
 * Holds a message constant and two static flags for the notebook unit. The static constructor
 * clears Initialized first, then forces the listed units' static constructors to run in order and
 * calls jk, whose body is empty.
 */
namespace Elrevia.Vcl.TabNotBk
{
	using Elrevia.Delphi;
    using Elrevia.Delphi.System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Vcl.TabNotBk;

	public class Unit
    {
		/// <summary>
		/// A compile-time constant, so its value is copied into each place that uses it; other
		/// assemblies that use it keep the old value until they are rebuilt.
		/// </summary>
		public const ushort CM_TABFONTCHANGED = 45156;
        internal static bool Initialized;
        /// <summary>Set once TTabPage is registered, by the first notebook made.</summary>
        internal static bool Registered;
	static Unit()
			{
				// A static bool already starts as false; this assignment only makes the starting
				// value explicit, before any dependent constructor runs.
				Elrevia.Vcl.TabNotBk.Unit.Initialized = false;
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
jk();
			}
		public static void jk()
			{
			}
    }
}
