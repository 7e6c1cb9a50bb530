/*
 * Provides a popup list box owned by a grid's in-place edit list. Its window is created top-level
 * with fixed styles, typed characters drive an incremental search, and a mouse release asks the
 * owner to close the list. The nested class carries type data and builds instances for a given
 * owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Grids;

namespace Elrevia.Vcl.Grids
{
	#region class TPopupListbox
	
	// PopupListbox
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	internal partial class TPopupListbox : TCustomListBox
	{
		#region constructor SelfRegister
		static TPopupListbox()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		#endregion
		#region constructor Create
		public TPopupListbox(Component AOwner) : base(AOwner)
		{
		}
		#endregion
		#region public procedure TPopupListbox.CreateParams
		// CreateParams
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// The inherited style is kept and extended, but the extended style below is replaced
			// outright, so only these bits plus any BiDi bits survive.
			Params.Style = Params.Style | 8388608u;
			Params.ExStyle = 128u | 8u;
			AddBiDiModeExStyle(ref Params.ExStyle);
			Params.WindowClass.style = 2048u;
		}
		#endregion
		#region public procedure TPopupListbox.CreateWnd
		// CreateWnd
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			// Clearing the parent after base creation makes the window top-level, free of the
			// owner's client area.
			Elrevia.Vcl.Windows.Unit.SetParent(Handle, 0u);
			Elrevia.Vcl.Windows.Unit.CallWindowProc(get_DefWndProc(), Handle, 7u, 0, 0);
		}
		#endregion
		#region public procedure TPopupListbox.KeyPress
		// KeyPress
		protected internal override void KeyPress(ref char Key)
		{
			int ATime;
			switch (Key)
			{
				case (char) 8:
				case (char) 27:
				{
					
					// These two keys discard the typed search text.
					a = "";
				}
				break;
				default:
				{
					if ((Key >= (char) 32) && (Key <= (char) 255))
					{
						
						ATime = (int) Elrevia.Vcl.Windows.Unit.GetTickCount();
						// A pause over 2000 ms restarts the search: typing "a" then "b" 500 ms
						// later sends "ab", but after a 2500 ms pause only "b" is sent.
						if (ATime - bwv > 2000)
							a = "";
						bwv = ATime;
						// The buffer stops growing at 32 characters.
						if ((a?.Length ?? 0) < 32)
							a = a + Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(Key);
						Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, 396u, 65535, a);
						// Clearing the key stops the base handler from acting on it again.
						Key = '\0';
					}
				}
				break;
			}
			base.KeyPress(ref Key);
		}
		#endregion
		#region public procedure TPopupListbox.MouseUp
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			(TComponentHelper.get_Owner((Component) this) as TInplaceEditList).CloseUp((X >= 0) && (Y >= 0) && (X < Width) && (Y < Height));
		}
		#endregion
		#region type TPopupListbox.ry
		// PopupListbox
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal class ry : TCustomListBox.ma
		{
			static ry()
			{
				// Creates the shared instance before running the outer class's static constructor.
				cwq = new ry();
				RuntimeHelpers.RunClassConstructor(typeof(TPopupListbox).TypeHandle);
			}
			
			public ry() : base()
			{
				
				FInstanceTypeHandle = typeof(TPopupListbox).TypeHandle;
				FClassParent = TCustomListBox.ma.cqx;
			}
			
			/// <summary>
			/// Builds a TPopupListbox for the given owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TPopupListbox(AOwner);
			}
		}
		#endregion
	}
	#endregion
}
