/*
 * Declares the flag set for a timer button's state and the Spin unit class that holds two
 * repeat-pause constants. Each flag in the set is a single bit placed by the ordinal of the
 * matching TimeBtnFlag. Spin's static constructor forces the class constructors of the units it
 * depends on, in the listed order, and then calls InitializeUnit, which is empty here. As a
 * result, touching any Spin member first readies those units.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
	[Serializable, System.Flags, TSetElementType(typeof(TimeBtnFlag))]
    [TUnitName("Elrevia.Vcl.Spin")]
    public enum TTimeBtnState : byte {
		/// <summary>
		/// Each member is 1 shifted left by its TimeBtnFlag ordinal. tbFocusRect (ordinal 0) is 1
		/// and tbAllowTimer (ordinal 1) is 2, so both set together make 3, which fits the byte base
		/// type.
		/// </summary>
		tbFocusRect = (byte) (1 << (int) TimeBtnFlag.tbFocusRect),
		tbAllowTimer = (byte) (1 << (int) TimeBtnFlag.tbAllowTimer)
	}
    public enum TimeBtnFlag : byte {
		tbFocusRect,
		tbAllowTimer
	}
}
namespace Elrevia.Vcl.Units {
	public sealed partial class Spin {
		/// <summary>
		/// InitRepeatPause is typed ushort because 400 exceeds a byte's maximum of 255, while
		/// RepeatPause at 100 fits in a byte.
		/// </summary>
		public const ushort InitRepeatPause = 400;
		public const byte RepeatPause = 100;

		public static void InitializeUnit()
		{
		}
		static Spin() 
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Spin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			InitializeUnit();
		}
	}
}
