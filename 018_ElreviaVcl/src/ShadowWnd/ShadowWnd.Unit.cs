/*
 * Forces the static constructors of the System, Windows, Messages, Classes, Controls, Forms,
 * Graphics, SysUtils, Contnrs, Types and GraphUtil units to run, in that order, before this unit's
 * own initialization finishes.
 */
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.ShadowWnd
{
	public class Unit
	{
		
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
			// mw runs only after every unit listed above has been initialized, and its body is
			// empty, so the static constructor does no further work of its own.
			mw();
		}
		
		public static void mw()
		{
		}
	}
}
