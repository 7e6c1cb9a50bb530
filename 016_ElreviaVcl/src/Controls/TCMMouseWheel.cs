/*
 * Mouse-wheel message that packs a shift state into the low word of WParam and a signed wheel
 * delta into the high word.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
	public class TCMMouseWheel : TWMPosition
	{
		/// <summary>
		/// The getter runs the low word through ConvertSet before casting it to a byte, and the
		/// setter writes the set value directly.
		/// </summary>
		protected internal TShiftState GetShiftState() => (TShiftState)(byte)Delphi.Units.System.ConvertSet(GetWParamLo(), 1, 0, 2, 0);
		protected internal void SetShiftState([In] TShiftState Value) => SetWParamLo((ushort)Value);

		[Browsable(false)]
		public TShiftState ShiftState
		{
			get => GetShiftState();
			[param: In]
			set => SetShiftState(value);
		}

		[Browsable(false)]
		public short WheelDelta
		{
			get => GetWParamHiSmall();
			[param: In]
			set => SetWParamHiSmall(value);
		}

		public TCMMouseWheel() { }
		public TCMMouseWheel(TMessage Message) : base(Message) { }
	}
}
