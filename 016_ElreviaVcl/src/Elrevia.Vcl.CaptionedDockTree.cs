/*
 * Provides metadata objects for a dock tree class and a caption drawer class. Each nested xRTTI
 * stores its outer class's type handle and builds new objects through CreateInstance, and the dock
 * tree's metadata links to the TDockTree metadata as its parent. The dock tree metadata also works
 * out a TParentFormState for a control. It also returns the drawer's metadata, on which a caller
 * can call CreateInstance with an orientation.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.CaptionedDockTree")]
	public partial class TCaptionedDockTree : TDockTree
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TDockTree.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TCaptionedDockTree).TypeHandle;
				FClassParent = TDockTree.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TCaptionedDockTree.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCaptionedDockTree).TypeHandle);
			}

			public override object CreateInstance(TWinControl DockSite)
			{
				object obj = new TCaptionedDockTree(DockSite);
				return obj;
			}

			public virtual object CreateInstance(TWinControl DockSite, TDockCaptionOrientation ADockCaptionOrientation)
			{
				object obj = new TCaptionedDockTree(DockSite, ADockCaptionOrientation);
				return obj;
			}

			public virtual TParentFormState GetParentFormState([In] TControl Control)
			{
				TParentFormState result = default(TParentFormState);
				if (Control is TCustomForm)
				{
					result.Caption = (Control as TCustomForm).Caption;
					// Focused is true only when some control is active, that control has focus,
					// and it lies inside this form; if any of these checks fails, the result is
					// false.
					int num = ((Forms.Screen.ActiveControl != null && Forms.Screen.ActiveControl.Focused() && (Control as TWinControl).ContainsControl(Forms.Screen.ActiveControl)) ? 1 : 0);
					result.Focused = num != 0;
					if (Control is TForm)
					{
						result.Icon = (Control as TForm).Icon;
					}
					else
					{
						result.Icon = null;
					}
				}
				else
				{
					// A control that is not a form gets an empty caption, no focus and no icon, so
					// it always takes the unfocused colors below.
					result.Caption = "";
					result.Focused = false;
					result.Icon = null;
				}
				// Both branches set the font to clBtnText. Focus switches the start color to
				// clActiveBorder and the end color to GetHighLightColor of it with 22; otherwise
				// both colors come from clBtnFace, with 5 and 15.
				if (result.Focused)
				{
					result.StartColor = TColor.clActiveBorder;
					result.EndColor = GraphUtil.GetHighLightColor(TColor.clActiveBorder, 22);
					result.FontColor = TColor.clBtnText;
				}
				else
				{
					result.StartColor = GraphUtil.GetHighLightColor(TColor.clBtnFace, 5);
					result.EndColor = GraphUtil.GetHighLightColor(TColor.clBtnFace, 15);
					result.FontColor = TColor.clBtnText;
				}
				return result;
			}

			public virtual TDockCaptionDrawer.xRTTI GetDockCaptionDrawer()
			{
				TDockCaptionDrawer.xRTTI xRTTI = TDockCaptionDrawer.xRTTI.Instance;
				return xRTTI;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.CaptionedDockTree")]
	public partial class TDockCaptionDrawer
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : Delphi.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TDockCaptionDrawer).TypeHandle;
			}
			static xRTTI()
			{
				Instance = new TDockCaptionDrawer.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDockCaptionDrawer).TypeHandle);
			}

			public virtual object CreateInstance(TDockCaptionOrientation DockCaptionOrientation)
			{
				object obj = new TDockCaptionDrawer(DockCaptionOrientation);
				return obj;
			}
		}
	}
}
