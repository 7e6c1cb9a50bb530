using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// The steps of a dock tree that a captioned tree overrides: the frame around a docked
	/// control, the frame's drawing and hit test, the dock site's messages, and freeing. This tree
	/// draws no frame, so each step leaves things as they are.
	/// </summary>
	public partial class TDockTree
	{
		protected internal bool Disposed_;

		public virtual void Dispose()
		{
			Disposed_ = true;
		}

		/// <summary>The rectangle of a docked control's frame inside its zone.</summary>
		protected internal virtual void AdjustFrameRect(TControl Control, ref TRect ARect)
		{
		}

		protected internal virtual void PaintDockFrame(TCanvas Canvas, TControl Control, TRect ARect)
		{
		}

		/// <summary>Whether a point of a zone is on its caption; HTFlag then says what it hit.</summary>
		protected internal virtual bool ZoneCaptionHitTest(TDockZone Zone, TPoint MousePos, ref int HTFlag)
		{
			return false;
		}

		/// <summary>A message the dock site hands its dock tree.</summary>
		protected internal virtual void WndProc(ref TMessage Message)
		{
		}
	}

	public partial class TWinControl
	{
		/// <summary>The manager that places the site's dock clients, where one is set.</summary>
		public IDockManager DockManager { get; set; }
	}
}

namespace Elrevia.Vcl.Controls
{
	public partial class TWinControl
	{
		/// <summary>Whether Control is this control or one inside it.</summary>
		public bool ContainsControl(TControl Control)
		{
			while (Control != null && !object.Equals(Control, this))
				Control = Control.Parent;
			return Control != null;
		}
	}

	public partial class Unit
	{
		/// <summary>The class of the dock tree a new dock site gets (a unit may put its own in).</summary>
		public static TDockTree.fz DefaultDockTreeClass;   // the unit's start sets TDockTree's
	}
}

namespace Elrevia.Vcl.Forms
{
	public partial class TScreen
	{
		/// <summary>The control that has the focus: the active form's active control.</summary>
		public Elrevia.Vcl.Controls.TWinControl ActiveControl
		{
			get { return FActiveForm != null ? FActiveForm.ActiveControl : null; }
		}
	}
}
