/*
 * Sets up the class-information object for the form type TCustomizeFrm. Its parent link is the
 * Instance of TForm's class-information class. It offers two ways to create a form: the owner-only
 * factory, and CreateNew, which also takes a dummy integer and a value of
 * TCustomForm.__n0be0df517a220723ab663310. Both factories return the new form as object. The
 * static constructor stores one instance in ht and then runs TCustomizeFrm's class constructor.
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
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.CustomizeDlg")]
	public partial class TCustomizeFrm : TForm
	{
		#region Class Information
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cr : TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public cr() : base()
			{
				FInstanceTypeHandle = typeof(TCustomizeFrm).TypeHandle;
				FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.Instance;
			}

			static cr()
			{
				ht = new TCustomizeFrm.cr();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomizeFrm).TypeHandle);
			}

			/// <summary>
			/// Creates the form from the owner alone, through the one-argument TCustomizeFrm
			/// constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TCustomizeFrm(AOwner);
				return x;
			}

			/// <summary>
			/// The DefaultParameterValue attributes give Dummy a default of 0 and x a default of
			/// Normal for callers that use them. All three values go to the three-argument
			/// TCustomizeFrm constructor, so the caller's x decides which form variant is built.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.Normal)] TCustomForm.__n0be0df517a220723ab663310 x)
			{
				object y = new TCustomizeFrm(AOwner, Dummy, x);
				return y;
			}
		}
		#endregion //Class Information.
	}
}
