using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// The key, mouse, colour and drag message handling that the tree view calls on its bases
	/// (base.WMLButtonDown, base.CMDrag, DoKeyDown ...): written from those callers.
	/// </summary>
	public partial class TControl
	{
		protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift)
		{
			if (FOnKeyDown != null)
				FOnKeyDown(this, ref Key, Shift);
		}

		protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift)
		{
			if (FOnKeyUp != null)
				FOnKeyUp(this, ref Key, Shift);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>Whether this control is the one being dragged.</summary>
		public bool Dragging()
		{
			return object.Equals(Unit.dew, this);
		}

		[MessageMethod(45069)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			Invalidate();
		}

		/// <summary>A change of the reading order repaints the control.</summary>
		[MessageMethod(45116)]
		public virtual void CMBiDiModeChanged(ref TMessage Message)
		{
			Invalidate();
		}

		/// <summary>Whether the control has the mouse capture; setting it takes or releases it.</summary>
		public bool MouseCapture
		{
			get { return object.Equals(Unit.GetCaptureControl(), this); }
			set { if (value) Unit.SetCaptureControl(this); else if (MouseCapture) Unit.SetCaptureControl(null); }
		}

		/// <summary>
		/// A press of the left button: the control takes the mouse capture when its style asks for
		/// it, notes the press for its click, and tells MouseDown.
		/// </summary>
		[MessageMethod(0x201)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			if ((ControlStyle & TControlStyle.csCaptureMouse) != 0)
				Unit.SetCaptureControl(this);
			if ((ControlStyle & TControlStyle.csClickEvents) != 0)
				FControlState |= TControlState.csClicked;
			FControlState |= TControlState.csLButtonDown;
			if (FDragMode == TDragMode.dmAutomatic && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
				BeginAutoDrag();
			MouseDown(TMouseButton.mbLeft, Forms.Unit.KeysToShiftState((ushort)Message.Keys) | TShiftState.ssLeft, Message.XPos, Message.YPos);
		}

		/// <summary>
		/// The drag messages at a target: entering, moving over or leaving asks OnDragOver whether
		/// the drop is accepted (no handler: refused), a drop tells OnDragDrop, and the target
		/// search names this control. The source handed on is the dragged control where a control
		/// is dragged.
		/// </summary>
		[MessageMethod(45359)]
		public virtual void CMDrag(ref TCMDrag Message)
		{
			TDragRec rec = Message.DragRec;
			TPoint p = ScreenToClient(rec.Pos);
			object source = rec.Source is TBaseDragControlObject ? (object)((TBaseDragControlObject)rec.Source).Control : rec.Source;
			switch (Message.DragMessage)
			{
				case TDragMessage.dmDragEnter:
				case TDragMessage.dmDragLeave:
				case TDragMessage.dmDragMove:
					bool accept = FOnDragOver != null;
					DragOver(source, p.X, p.Y, (TDragState)Message.DragMessage, ref accept);
					Message.Result = accept ? 1 : 0;
					break;
				case TDragMessage.dmDragDrop:
					DragDrop(source, p.X, p.Y);
					break;
				case TDragMessage.dmFindTarget:
					rec.Target = this;
					break;
			}
		}
	}

	public partial class TWinControl
	{
		internal TBrush FBrush;

		/// <summary>The control's background brush, in its colour; made when first asked for.</summary>
		public TBrush Brush
		{
			get
			{
				if (FBrush == null)
				{
					FBrush = new TBrush();
					FBrush.Color = Color;
				}
				return FBrush;
			}
		}

		[MessageMethod(45069)]
		public override void CMColorChanged(ref TMessage Message)
		{
			if (FBrush != null)
				FBrush.Color = Color;
			base.CMColorChanged(ref Message);
		}

		/// <summary>A change of the system colours reaches every child.</summary>
		[MessageMethod(45092)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			for (int i = 0; i < ControlCount; i++)
				get_Controls(i).Perform((uint)Message.Msg, Message.WParam, Message.LParam);
		}
	}
}
