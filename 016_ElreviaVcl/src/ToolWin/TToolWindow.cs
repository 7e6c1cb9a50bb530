/*
 * Provides a windowed control that draws its own non-client border with DrawEdge. Three properties
 * choose which sides get an edge and the inner and outer edge styles. Each setter, like the border
 * and Ctl3D change messages, recreates the window when something actually changes. WMNCPaint gets
 * a window device context and hands it to NCPaint, which paints only the frame area outside the
 * client rectangle.
 */
namespace Elrevia.Vcl.ToolWin
{
	using System;
	using Elrevia.Delphi;
	using System.Drawing;
	using Elrevia.Delphi.System;
	public class TToolWindow: Elrevia.Vcl.Controls.TWinControl
	{
		private const int BF_ADJUST = 0x2000;
		private Elrevia.Vcl.ToolWin.TEdgeBorders FEdgeBorders;
		private Elrevia.Vcl.ToolWin.TEdgeStyle FEdgeInner;
		private Elrevia.Vcl.ToolWin.TEdgeStyle FEdgeOuter;
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.ToolWin.TEdgeBorders EdgeBorders
		{
			get
			{
				unchecked
				{
					return FEdgeBorders;
				}
			}
			set
			{
				unchecked
				{
					_SetEdgeBorders(value);
				}
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.ToolWin.TEdgeStyle EdgeInner
		{
			get
			{
				unchecked
				{
					return FEdgeInner;
				}
			}
			set
			{
				unchecked
				{
					_SetEdgeInner(value);
				}
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.ToolWin.TEdgeStyle EdgeOuter
		{
			get
			{
				unchecked
				{
					return FEdgeOuter;
				}
			}
			set
			{
				unchecked
				{
					_SetEdgeOuter(value);
				}
			}
		}
		#region Constructor/Destructor        
		public TToolWindow(System.ComponentModel.Component AOwner): base(AOwner)
		{
			unchecked
			{
				// By default all four sides get an edge, raised inside and lowered outside.
				FEdgeBorders = Elrevia.Vcl.ToolWin.TEdgeBorders.ebLeft | Elrevia.Vcl.ToolWin.TEdgeBorders.ebTop | Elrevia.Vcl.ToolWin.TEdgeBorders.ebRight | Elrevia.Vcl.ToolWin.TEdgeBorders.ebBottom;
				FEdgeInner = Elrevia.Vcl.ToolWin.TEdgeStyle.esRaised;
				FEdgeOuter = Elrevia.Vcl.ToolWin.TEdgeStyle.esLowered;
			}
		}
		#endregion Constructor/Destructor
		static TToolWindow()
		{
			unchecked
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
			}
		}
		#region Private Procedure/Functions  
		/// <summary>
		/// Assigning the current value does nothing; a new value recreates the window so the frame
		/// is built and painted again.
		/// </summary>
		internal void _SetEdgeBorders(Elrevia.Vcl.ToolWin.TEdgeBorders Value)
		{
			unchecked
			{
				if (FEdgeBorders != Value)
				{
					FEdgeBorders = Value;
					RecreateWnd();
				}
			}
		}
		internal void _SetEdgeInner(Elrevia.Vcl.ToolWin.TEdgeStyle Value)
		{
			unchecked
			{
				if (FEdgeInner != Value)
				{
					FEdgeInner = Value;
					RecreateWnd();
				}
			}
		}
		internal void _SetEdgeOuter(Elrevia.Vcl.ToolWin.TEdgeStyle Value)
		{
			unchecked
			{
				if (FEdgeOuter != Value)
				{
					FEdgeOuter = Value;
					RecreateWnd();
				}
			}
		}
		#endregion Private Procedure/Functions
		/// <summary>
		/// Worked example: a window at screen (100,100,300,200) whose client area starts at
		/// (102,102) maps to (-2,-2,198,98), so the client rectangle (0,0,196,96) moves to
		/// (2,2,198,98) in window coordinates. That rectangle is cut from the clip, and the window
		/// rectangle is then reset to (0,0,200,100) before the edge is drawn.
		/// </summary>
		protected internal virtual new void NCPaint([Elrevia.Vcl.Windows.HDC, System.Runtime.InteropServices.InAttribute] System.UInt32 DC)
		{
			Elrevia.Vcl.Types.TRect ClientRect = default(Elrevia.Vcl.Types.TRect);
			Elrevia.Vcl.Types.TRect WindowRect = default(Elrevia.Vcl.Types.TRect);
			unchecked
			{
				Elrevia.Vcl.Windows.Unit.GetClientRect(Handle, out ClientRect);
				Elrevia.Vcl.Windows.Unit.GetWindowRect(Handle, out WindowRect);
				Elrevia.Vcl.Windows.Unit.MapWindowPoints(0, Handle, ref WindowRect, 2);
				Elrevia.Vcl.Windows.Unit.OffsetRect(ref ClientRect, -WindowRect.Left, -WindowRect.Top);
				Elrevia.Vcl.Windows.Unit.ExcludeClipRect(DC, ClientRect.Left, ClientRect.Top, ClientRect.Right, ClientRect.Bottom);
				Elrevia.Vcl.Windows.Unit.OffsetRect(ref WindowRect, -WindowRect.Left, -WindowRect.Top);
				// The edge flags come from lookup tables indexed by the enum ordinals, and the
				// mono flag is chosen by Ctl3D. BF_ADJUST shrinks WindowRect to the area inside
				// the drawn edge.
				Elrevia.Vcl.Windows.Unit.DrawEdge(DC, ref WindowRect, (uint)(Elrevia.Vcl.ToolWin.Unit.innerEdgeStyles[(int)(byte)FEdgeInner] | Elrevia.Vcl.ToolWin.Unit.outerEdgeStyles[(int)(byte)FEdgeOuter]), (uint)((byte)FEdgeBorders | Elrevia.Vcl.ToolWin.Unit.monoFlags[Ctl3D ? 1 : 0] | BF_ADJUST));
				// Clipping to the shrunk rectangle and filling it with the control's brush paints
				// the frame left between the edge and the excluded client area.
				Elrevia.Vcl.Windows.Unit.IntersectClipRect(DC, WindowRect.Left, WindowRect.Top, WindowRect.Right, WindowRect.Bottom);
				Elrevia.Vcl.Windows.Unit.FillRect(DC, ref WindowRect, Brush.Handle);
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(133))]
		public virtual new void WMNCPaint(ref Elrevia.Vcl.Messages.TWMNCPaint Message)
		{
			unchecked
			{
				// The DC covers the whole window, so NCPaint can draw outside the client area; the
				// finally block releases it even if painting throws.
				System.UInt32 DC = Elrevia.Vcl.Windows.Unit.GetWindowDC(Handle);
				try
				{
					NCPaint(DC);
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.ReleaseDC(Handle, DC);
				}
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(45115))]
		public virtual new void CMBorderChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			unchecked
			{
				RecreateWnd();
				base.CMBorderChanged(ref Message);
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(45072))]
		public virtual new void CMCtl3DChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			unchecked
			{
				base.CMCtl3DChanged(ref Message);
				// Ctl3D only selects the mono flag used when drawing edges, so the window is
				// recreated only when at least one side has an edge.
				if (FEdgeBorders != 0)
				{
					RecreateWnd();
				}
			}
		}
		#region Streaming support
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public new class ToolWindow: Elrevia.Vcl.Controls.TWinControl.ga
		{
			public static ToolWindow FInstance;
			public ToolWindow()
			{
				FInstanceTypeHandle = typeof(TToolWindow).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
			}
			static ToolWindow()
			{
				unchecked
				{
					// Creates the shared FInstance and then runs TToolWindow's static constructor.
					FInstance = new TToolWindow.ToolWindow();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TToolWindow).TypeHandle);
				}
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TToolWindow(AOwner);
			}
		}
		#endregion Streaming support
	}   
}
