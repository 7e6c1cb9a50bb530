/*
 * Builds the application-event multicaster when this unit first loads. The static constructor
 * clears AppEvents and forces the listed units' static constructors to run in a fixed order. It
 * then calls Initialization, which groups TCustomApplicationEvents descendants with
 * TControl.gb.clb and wraps the forms unit's Application in a TMultiCaster.
 */
using static System.Runtime.CompilerServices.RuntimeHelpers;
using static Elrevia.Vcl.Classes.Unit;

namespace Elrevia.Vcl.AppEvnts
{
	public partial class Unit
	{
		#region Initialization
		static Unit()
		{
			AppEvents = null;
			RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);

			// Initialization code
			Initialization();
		}

		public static void Initialization()
		{
			GroupDescendentsWith(TCustomApplicationEvents.MetaClass.Instance, Elrevia.Vcl.Controls.TControl.gb.clb);
			AppEvents = new TMultiCaster(Elrevia.Vcl.Forms.Unit.Application);
		}
		#endregion
	}
}
