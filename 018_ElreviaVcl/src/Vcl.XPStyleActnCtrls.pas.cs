/*
 * Sets up the class-information object for TXPStyleActionBars. Its parent link is
 * TActionBarStyleEx.ba.gd, the same parent TStandardStyleActionBars uses. The static constructor
 * stores an instance in ho and then runs TXPStyleActionBars' class constructor. The factory takes
 * no arguments, because this type is built without an owner.
 */
using System;
using Elrevia.Vcl.Themes;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.CustomizeDlg;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.XPActnCtrls;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.XPStyleActnCtrls")]
	public partial class TXPStyleActionBars : TActionBarStyleEx
	{
		#region Class Information
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cm : TActionBarStyleEx.ba
		{
			public cm() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleActionBars).TypeHandle;
				FClassParent = TActionBarStyleEx.ba.gd; // Class_ TActionBarStyleEx
			}

			static cm()
			{
				ho = new TXPStyleActionBars.cm();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleActionBars).TypeHandle);
			}

			/// <summary>
			/// Declared virtual, not override, with no parameters. It calls the parameterless
			/// TXPStyleActionBars constructor and returns the result as object.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				object x = new TXPStyleActionBars();
				return x;
			}
		}
		#endregion //Class Information.
	}
}
