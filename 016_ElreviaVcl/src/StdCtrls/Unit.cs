/*
 * Holds lookup tables that turn control property values into Windows style and flag bits, a direct
 * SendMessage import, and a helper that looks for a popup menu up the parent chain. Each table is
 * read by the ordinal of a property value, so element order must match that property's enum order.
 * Two-entry tables map a false/true or other two-state setting. The static constructor forces the
 * dependent units to initialize before this unit's empty Initialization runs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.StdCtrls
{
	public partial class Unit
	{
		#region Global Variables

		internal static readonly uint[] BorderStyles  = {0, 0x00800000};

		internal static readonly int[] EllipsisStyles  = {0, 0x4000, 0x8000, 0x40000};

		internal static readonly ushort[] Alignments  = {0, 2, 1};

		internal static readonly ushort[] WordWraps  = {0, 0x10};

		internal static readonly uint[] Passwords  = {0, 0x20};

		internal static readonly uint[] ReadOnlys  = {0, 0x800};

		internal static readonly uint[] CharCases  = {0, 0x8, 0x10};

		/// <summary>
		/// Inverted table: index 0 gives 0x100 and index 1 gives 0, so the bit is set for the first
		/// state rather than the second.
		/// </summary>
		internal static readonly uint[] HideSelections  = {0x100, 0};

		internal static readonly uint[] OEMConverts  = {0, 0x400};

		/// <summary>
		/// Two-dimensional: the first index picks a row and the second the alignment ordinal; the
		/// rows differ only in their first two columns, which are swapped, e.g. [1,0] is 2 while
		/// [0,0] is 0.
		/// </summary>
		internal static readonly uint[,] BiDiAlignments  = {{0, 2, 1},
		                            {2, 0, 1}};

		internal static readonly uint[] ScrollBarStyles  = {0, 0x100000, 0x200000, 0x300000};

		internal static readonly uint[] AutoHScrolls  = {0, 0x80};

		/// <summary>
		/// No entry is 0, so every style ordinal contributes bits; the last two values add an extra
		/// bit to 0x3.
		/// </summary>
		internal static readonly uint[] ComboBoxStyles  = {2, 1, 3, 0x13, 0x23};

		internal static readonly uint[] ComboCharCases  = {0, 0x2000, 0x4000};

		internal static readonly uint[] ComboSorts  = {0, 0x100};

		internal static readonly int[] VerticalLayouts  = {0, 8, 4, 0};

		internal static readonly int[] HorizontalLayouts  = {0, 2, 1, 0};

		internal static readonly int[] BorderFlags  = {0, 0, 0x1000, 0x4000};

		internal static readonly int[] EllipsisFlags  = {0x8000, 0};

		internal static readonly uint[] ScrollBarKinds  = {0u, 1u};

		internal static readonly uint[,] ListBoxOwnerDraws  = {{0x20, 0},
		                    {0, 0x20}};

		internal static readonly uint[,] ComboBoxOwnerDraws  = {{0x20, 0},
		                    {0, 0x20}};

		/// <summary>
		/// Ordinals 1, 3 and 4 all share 0x10, so they produce the same bits here.
		/// </summary>
		internal static readonly uint[] ListBoxStyles  = {0, 0x10, 0x20, 0x10, 0x10};

		internal static readonly uint[] Sorteds  = {0, 2};

		internal static readonly uint[] MultiSelects  = {0, 8};

		internal static readonly uint[] ExtendSelects  = {0, 0x800};

		internal static readonly uint[] IntegralHeights  = {0x100, 0};

		internal static readonly uint[] MultiColumns  = {0, 0x200};

		internal static readonly uint[] TabStops  = {0, 0x80};

		internal static readonly uint[] RedrawStyles  = {2, 0};

		/// <summary>
		/// Neither entry is 0, so both states set a bit.
		/// </summary>
		internal static readonly uint[] DataStyles  = {0x40, 0x2000};

		internal static readonly uint[] NotifyStyles  = {0, 1};

		internal static readonly uint[,] TextAlignments  = {{0, 2, 1},
		                            {2, 0, 1}};

		internal static readonly uint[] MemoStyles  = {0, 0x800000, 0x1000};
		#endregion Global Variables

		#region Win32 API
		#region user32.dll
		/// <summary>
		/// CharSet.Auto lets the runtime bind the ANSI or Unicode entry point; the int result is
		/// whatever the target window procedure returns.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] uint hWnd, uint Msg, int wParam, int lParam);
		#endregion user32.dll

		#endregion Win32 API

		#region Global functions

		#region Unit initialization

		static Unit() 
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			Initialization();
		}
		#endregion Unit initialization

		#region Utility functions

		/// <summary>
		/// Returns true when the control or any ancestor reached through Parent has a PopupMenu
		/// assigned, stopping at the nearest one; a null control, or a chain with no menu, returns
		/// false.
		/// </summary>
		internal static bool CheckPopupMenu(TControl control)
		{
			bool Result = true;
			while (control != null)
			{
				if (control.PopupMenu != null )
					break;
				control = control.Parent;
			}
			// control is null here only if the loop ran out of parents, since finding a menu
			// breaks out with control still set.
			if (control == null)
				Result = false;
			return Result;
		}

		public static void Initialization() 
		{
		}
		#endregion Utility functions
		#endregion Global functions
	}
}
