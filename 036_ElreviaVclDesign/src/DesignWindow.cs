/*
 * Overlay window over a component on the design surface that turns its mouse input into designer
 * actions. While a drag runs, mouse moves go to the design host's drag handling. Button presses
 * are converted to surface coordinates and reported to the host's listener with a freshly built
 * DesignItem for the component. That item's parent is the root item or the item for the overlay's
 * parent control. Other messages take the default path.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using FormsConsts = Elrevia.Delphi.Units.Consts;

using Elrevia.Studio.ToolsAPI;

using Elrevia.Vcl;

using Elrevia.Vcl.Design.Units;

using Comobj = Elrevia.Vcl.Units.ComObj;
using Designide = Elrevia.Vcl.Design.DesignIntf.Designide;
using Variants = Elrevia.Vcl.Units.Variants;
using Types = Elrevia.Vcl.Units.Types;
using Wintypes = Elrevia.Vcl.Units.Windows;
using Wideformat = Elrevia.Delphi.Units.WideFormat;

namespace Elrevia.Vcl.Design
{
	/*package*/ internal class DesignWindow : SurfaceOverlay
	{
		/// <summary>
		/// Component this overlay stands for; wrapped in a new DesignItem on each button press.
		/// </summary>
		private System.ComponentModel.Component VComponent;

		protected internal override void WndProc(ref TMessage Message) {
			switch (Message.Msg) {
				case Wintypes.WM_MOUSEMOVE:
					// Falls back to the default handler when no drag is running or DragMouseMove
					// returns false.
					if (!(DesignHost.IsDragging && DesignHost.DragMouseMove(this, ref Message)))
						base.WndProc(ref Message);
					break;
				case Wintypes.WM_LBUTTONDOWN:
				case Wintypes.WM_LBUTTONDBLCLK:
				case Wintypes.WM_RBUTTONDOWN:
					TWMMouse Msg = new TWMMouse(Message);
					TPoint Pos = Wintypes.SmallPointToPoint(Msg.Pos);
					// Maps the point from this window's client area to the surface control's via
					// screen coordinates. Example: (5,5) here, with this client origin at screen
					// (100,200) and the surface's at (80,150), becomes (25,55).
					Wintypes.ClientToScreen(Handle, ref Pos);
					Wintypes.ScreenToClient(DesignHost.SurfaceControl.Handle, ref Pos);
					IItem ParentItem = object.Equals(DesignHost.SurfaceControl, Parent) ? (IItem)(DesignHost.RootItem) : DesignHost.ItemFor(Parent);
					// Button messages are not passed to the base handler; only a double-click sets
					// the double-click flag.
					DesignHost.Listener.MouseDown(new DesignItem(VComponent, DesignHost.Designer, ParentItem, GetContainer()), Forms.KeysToShiftState((ushort)Msg.Keys), Pos.X, Pos.Y, (Msg.Msg == Wintypes.WM_LBUTTONDBLCLK), default(TMoveAffects), false);
					break;
				default:
					base.WndProc(ref Message);
					break;
			}
		}

		public DesignWindow(DesignSurface2 Surface, TWinControl Parent, System.ComponentModel.Component Component) : base(Surface, Parent) {
			VComponent = Component;
		}

		static DesignWindow() {
			Type T = typeof(Elrevia.Vcl.Design.Units.VCLSurface);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(T.TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class DesignWindowFactory : SurfaceOverlay.SurfaceOverlayFactory {
			internal static DesignWindowFactory DesignWindowFactoryPrototype;

			public DesignWindowFactory() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DesignWindow).TypeHandle;
				FClassParent = SurfaceOverlay.SurfaceOverlayFactory.SurfaceOverlayFactoryPrototype;
			}

			static DesignWindowFactory() {
				DesignWindowFactoryPrototype = new Elrevia.Vcl.Design.DesignWindow.DesignWindowFactory();
				Type T = typeof(Elrevia.Vcl.Design.DesignWindow);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(T.TypeHandle);
			}

			public override object CreateInstance(DesignSurface2 Surface, TWinControl Parent, System.ComponentModel.Component Component) {
				object Result;
				Result = new Elrevia.Vcl.Design.DesignWindow(Surface, Parent, Component);
				return Result;
			}
		}
	}
}
