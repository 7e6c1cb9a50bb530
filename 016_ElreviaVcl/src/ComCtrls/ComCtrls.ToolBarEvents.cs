// The ComCtrls unit's tool bar event types, which no file held: written from their callers
// (TToolBar raises them with itself as sender).
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Vcl.Types;

	public delegate void TTBCustomDrawEvent(TToolBar Sender, TRect ARect, ref bool DefaultDraw);
	public delegate void TTBCustomDrawBtnEvent(TToolBar Sender, TToolButton Button, TCustomDrawState State, ref bool DefaultDraw);
	public delegate void TTBAdvancedCustomDrawEvent(TToolBar Sender, TRect ARect, TCustomDrawStage Stage, ref bool DefaultDraw);
	public delegate void TTBAdvancedCustomDrawBtnEvent(TToolBar Sender, TToolButton Button, TCustomDrawState State, TCustomDrawStage Stage, ref TTBCustomDrawFlags Flags, ref bool DefaultDraw);
	public delegate void TTBCustomizeQueryEvent(TToolBar Sender, int Index, ref bool Allow);
	public delegate void TTBNewButtonEvent(TToolBar Sender, int Index, ref TToolButton Button);
	public delegate void TTBButtonEvent(TToolBar Sender, TToolButton Button);

	public partial class TToolBar
	{
		/// <summary>The wrap states tried by the size search (null: each button's own Wrap).</summary>
		internal struct TestWrapButtonsRec
		{
			public Elrevia.Vcl.Classes.TBits WrapStates;
		}

		/// <summary>The child under the mouse and the one that holds the capture.</summary>
		internal struct MouseSearchRec
		{
			public Elrevia.Vcl.Controls.TControl Control;
			public Elrevia.Vcl.Controls.TControl CapControl;
		}
	}

	public partial class Unit
	{
		/// <summary>Posted by a tool bar to itself when a drop-down menu closes (WM_USER + 0x1000).</summary>
		public const ushort CN_DROPDOWNCLOSED = 5120;
	}
}
