/*
 * Sets up the class-information object for TStandardStyleActionBars. It links FClassParent to
 * TActionBarStyleEx.ba.gd, the same parent that TXPStyleActionBars.cm uses. The static constructor
 * stores an instance in hw and then runs TStandardStyleActionBars' class constructor. Its factory
 * takes no arguments, because this type is built without an owner.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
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
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.CustomizeDlg;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.XPStyleActnCtrls;
using Elrevia.Vcl.XPActnCtrls;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.StdStyleActnCtrls")]
	public partial class TStandardStyleActionBars : TActionBarStyleEx
	{
		#region Class Information
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cu : TActionBarStyleEx.ba
		{
			public cu() : base()
			{
				FInstanceTypeHandle = typeof(TStandardStyleActionBars).TypeHandle;
				FClassParent = TActionBarStyleEx.ba.gd; // Class_ TActionBarStyleEx
			}

			static cu()
			{
				hw = new TStandardStyleActionBars.cu();
				RuntimeHelpers.RunClassConstructor(typeof(TStandardStyleActionBars).TypeHandle);
			}

			/// <summary>
			/// Declared virtual, not override, and has no parameters. It calls the parameterless
			/// TStandardStyleActionBars constructor and returns the result as object.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				object x = new TStandardStyleActionBars();
				return x;
			}
		}
		#endregion //Class Information.
	}
}
