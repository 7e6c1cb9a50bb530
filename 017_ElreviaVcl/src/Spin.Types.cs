using Elrevia.Vcl.Buttons;

namespace Elrevia.Vcl.Units {
	// The Spin unit's list of its types, moved unchanged out of Spin.cs.
	public sealed partial class Spin {
		#region Nested class: SpinTypes
		private class SpinTypes {
			private TNumGlyphs TNumGlyphs;
			private TSpinButton TSpinButton;
			private TSpinEdit TSpinEdit;
			private TTimeBtnState TTimeBtnState;
			private TTimerSpeedButton TTimerSpeedButton;
		}
		#endregion
	}
}
