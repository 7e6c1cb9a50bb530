using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// The ComCtrls unit class of the per-unit set, which no file held (the flat
	/// Units/ComCtrls.cs is another translation, on the flat classes): written with the members
	/// the unit's tree view files call under their hashed names, as the flat unit does them.
	/// </summary>
	public partial class Unit
	{
		/// <summary>The header's window style by THeaderStyle (hsButtons: HDS_BUTTONS, hsFlat: none).</summary>
		internal static readonly uint[] HeaderStyles = { 0x2, 0 };
		/// <summary>The header item messages in the system's character width (ANSI or Unicode), as the flat unit sets them.</summary>
		internal static readonly int HDM_INSERTITEM = Marshal.SystemDefaultCharSize == 1 ? 4609 : 4618;
		internal static readonly int HDM_SETITEM = Marshal.SystemDefaultCharSize == 1 ? 4612 : 4620;

		/// <summary>The add mode of each attach mode (naAdd, naAddFirst, naAddChild, naAddChildFirst, naInsert).</summary>
		internal static readonly TAddMode[] AddModes = { TAddMode.taAdd, TAddMode.taAddFirst, TAddMode.taAdd, TAddMode.taAddFirst, TAddMode.taInsert };

		// The tree view's window styles by property (CreateParams), indexed [false, true] (the
		// border by TBorderStyle, the drag mode by TDragMode): the bits its setters change in a
		// live window with the first a(...) below.
		/// <summary>BorderStyle: WS_BORDER for bsSingle.</summary>
		internal static readonly uint[] dce = { 0, 0x00800000 };
		/// <summary>ShowLines: TVS_HASLINES.</summary>
		internal static readonly uint[] dcf = { 0, 0x2 };
		/// <summary>ShowRoot: TVS_LINESATROOT.</summary>
		internal static readonly uint[] dcg = { 0, 0x4 };
		/// <summary>ShowButtons: TVS_HASBUTTONS.</summary>
		internal static readonly uint[] dch = { 0, 0x1 };
		/// <summary>ReadOnly: TVS_EDITLABELS unless read-only.</summary>
		internal static readonly uint[] dci = { 0x8, 0 };
		/// <summary>HideSelection: TVS_SHOWSELALWAYS unless hidden.</summary>
		internal static readonly uint[] dcj = { 0x20, 0 };
		/// <summary>DragMode: TVS_DISABLEDRAGDROP for dmManual.</summary>
		internal static readonly uint[] dck = { 0x10, 0 };
		/// <summary>Right-to-left reading: TVS_RTLREADING.</summary>
		internal static readonly uint[] dcl = { 0, 0x40 };
		/// <summary>ToolTips: TVS_NOTOOLTIPS unless shown.</summary>
		internal static readonly uint[] dcm = { 0x80, 0 };
		/// <summary>AutoExpand: TVS_SINGLEEXPAND.</summary>
		internal static readonly uint[] dcn = { 0, 0x400 };
		/// <summary>HotTrack: TVS_TRACKSELECT.</summary>
		internal static readonly uint[] dco = { 0, 0x200 };
		/// <summary>RowSelect: TVS_FULLROWSELECT.</summary>
		internal static readonly uint[] dcp = { 0, 0x1000 };

		[DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int a([Elrevia.Vcl.Windows.HWND] uint p0, uint p1, int p2, int p3);

		/// <summary>
		/// Registers the control classes selected by the CC flags; when InitCommonControlsEx
		/// fails the older InitCommonControls is called, and the answer is still false.
		/// </summary>
		public static bool InitCommonControl(int CC)
		{
			Elrevia.Vcl.CommCtrl.tagINITCOMMONCONTROLSEX InitInfo;
			InitInfo.dwSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.CommCtrl.tagINITCOMMONCONTROLSEX));
			InitInfo.dwICC = (uint)CC;
			bool result = Elrevia.Vcl.CommCtrl.Unit.InitCommonControlsEx(ref InitInfo) != (Elrevia.Delphi.LongBool)0;
			if (!result)
				Elrevia.Vcl.CommCtrl.Unit.InitCommonControls();
			return result;
		}

		/// <summary>SetComCtlStyle: sets or clears Value in the window style; nothing without a window.</summary>
		internal static void a(TWinControl Ctl, int Value, bool UseStyle)
		{
			if (Ctl.HandleAllocated())
			{
				int Style = Elrevia.Vcl.Windows.Unit.GetWindowLong(Ctl.Handle, -16);
				Style = UseStyle ? Style | Value : Style & ~Value;
				Elrevia.Vcl.Windows.Unit.SetWindowLong(Ctl.Handle, -16, Style);
			}
		}

		/// <summary>TreeViewError.</summary>
		internal static void b([In] string Msg)
		{
			throw new ETreeViewError(Msg);
		}

		internal static void TreeViewError([In] string Msg)
		{
			b(Msg);
		}

		/// <summary>TreeViewErrorFmt.</summary>
		internal static void a([In] string Msg, [In] params object[] Format)
		{
			throw ETreeViewError.CreateFmt(new ETreeViewError.oa(), Msg, Format);
		}
	}
}
