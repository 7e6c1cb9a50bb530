/*
 * Sets up the class-information object for the TCustomizeActionBars action. Its constructor
 * records the TCustomizeActionBars type handle and links FClassParent to
 * TAction.MetaTAction.Instance, so walking parents from here reaches TAction's class information.
 * The static constructor creates one instance, stores it in hv, and then runs
 * TCustomizeActionBars' class constructor. The factory method builds a TCustomizeActionBars for
 * the given owner and returns it as object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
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
using Elrevia.Vcl.XPActnCtrls;
using Elrevia.Vcl.XPStyleActnCtrls;
using Elrevia.Vcl.ActiveX;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.BandActn")]
	public partial class TCustomizeActionBars : TAction
	{
		#region Class Information
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class ct : TAction.MetaTAction
		{
			public ct() : base()
			{
				FInstanceTypeHandle = typeof(TCustomizeActionBars).TypeHandle;
				FClassParent = TAction.MetaTAction.Instance;
			}

			/// <summary>
			/// The instance is created and stored first. Only after that is the outer type's static
			/// initialization forced.
			/// </summary>
			static ct()
			{
				hv = new TCustomizeActionBars.ct();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomizeActionBars).TypeHandle);
			}

			/// <summary>
			/// Passes AOwner through unchanged. Any check on a null owner is left to the
			/// TCustomizeActionBars constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TCustomizeActionBars(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
}
