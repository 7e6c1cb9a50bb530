/*
 * Holds the Calendar unit class and the TDayOfWeek subrange type. The class's static constructor
 * forces the class constructors of the units it depends on, in the listed order, and then calls
 * the empty InitializeUnit. TDayOfWeek covers 0 through 6 in a byte and names only the two ends of
 * that range.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units {
	public sealed class Calendar {
		#region Nested class: CalendarTypes
		private class CalendarTypes {
			private TDayOfWeek TDayOfWeek;
			private TCalendar TCalendar;
		}
		#endregion

		public static void InitializeUnit()
		{
		}
		/// <summary>
		/// Forcing the dependency units first means their class constructors have finished before
		/// InitializeUnit runs. RunClassConstructor runs each type's static constructor at most
		/// once, so units shared with other unit starts are not initialised twice.
		/// </summary>
		static Calendar() 
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Calendar).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			InitializeUnit();
		}
	}
}
namespace Elrevia.Vcl {
	/// <summary>
	/// The attributes mark this as the subrange 0u to 6u stored in a byte. Values between the ends
	/// have no names, so a middle value is written as a cast such as (TDayOfWeek)3, which lies
	/// inside the range.
	/// </summary>
	[TSubrange]
	[TUnitName("Elrevia.Vcl.Calendar")]
	[TUInt32Subrange(0u, 6u, typeof(byte))]
	public enum TDayOfWeek : byte {
		MinValue = 0,
		MaxValue = 6
	}
}
