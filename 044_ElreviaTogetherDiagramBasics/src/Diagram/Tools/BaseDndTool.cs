/*
 * Handles a drop of dragged model elements onto a diagram node, which becomes their new parent by
 * copy, move or shortcut. While dragging, each candidate node is tested against the held modifier
 * keys and the effects the drag source allows. The accepted effect is reported back to the drag
 * operation, and the highlight follows the candidate. On drop the effect picks the operation, and
 * a template entity carries the drop location and the parent. setData must supply the dragged
 * elements first.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
	using System;
	using System.Drawing;
	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.DrawingSurface.Tools;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using System.Windows.Forms;
	using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.InternalAPI.Util.Undo;
	using Elrevia.Together.DesignModel;

	// dnd to nested node
	public class BaseDndTool : BaseTool
	{
		/// <summary>
		/// Bits of DragEventArgs.KeyState: 8 is Ctrl and 4 is Shift.
		/// </summary>
		private const int CtrlKeyState = 8;
		private const int ShiftKeyState = 4;

		private Element[] draggedElements;
		private IDiagramElement futureParent;

		/// <summary>
		/// Scratch state for one search: the applicability callback receives only a shape, so its
		/// inputs and the chosen effect travel through this object.
		/// </summary>
		private class DragEffects
		{
			internal DragDropEffects allowedEffects;
			internal int keyState;
			internal DragDropEffects effect;

			internal DragEffects(DragDropEffects allowedEffects, int keyState, DragDropEffects dragEffect)
			{
				this.allowedEffects = allowedEffects;
				this.keyState = keyState;
				this.effect = dragEffect;
			}
		}

		private DragEffects dragEffects;

		protected Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing Diagram
		{
			get { return (DrawingView as IDiagramView).Diagram; }
		}

		public override void setData(params object[] data)
		{
			// The cast succeeds only when the array passed in is really an Element[]; a plain
			// object[] throws InvalidCastException.
			this.draggedElements = (Element[]) data;
		}

		public override void DragOver(System.Windows.Forms.DragEventArgs evt)
		{
			base.DragOver(evt);
			// Starts as None, so a position with no acceptable parent shows the no-drop effect.
			DragDropEffects dragEffect = DragDropEffects.None;
			findAndHighlightParentNode(evt.X, evt.Y, evt.AllowedEffect, evt.KeyState, ref dragEffect);
			evt.Effect = dragEffect;
		}

		public override void DragDrop(System.Windows.Forms.DragEventArgs evt)
		{
			base.DragDrop(evt);
			DrawingView.Cursor = Cursors.Default;
			if (FutureParent != null)
			{
				// This template entity carries the drop position and the target parent into the
				// copy, move or shortcut operation.
				Entity placeholder = ModelAccess.getInstance().createEntityTemplate();
				placeholder.setObjectPropertyValue("Location", new Point(evt.X, evt.Y));
				placeholder.setObjectPropertyValue("ParentReference", FutureParent.ElementReference);
				{
					// A VetoException from any of the three operations is caught here, so a
					// refused drop raises no error.
					try
					{
						if (evt.Effect == System.Windows.Forms.DragDropEffects.Copy)
						{
							UndoUtils.CopyElements(DraggedElements, FutureParent.ElementEntity, placeholder);
							HighlightUtil.removeHighlidht(DrawingView as IDiagramView, this.futureParent);
						}
						else if (evt.Effect == System.Windows.Forms.DragDropEffects.Move)
						{
							UndoUtils.MoveElements(DraggedElements, FutureParent.ElementEntity, placeholder);
							HighlightUtil.removeHighlidht(DrawingView as IDiagramView, this.futureParent);
						}
						else if (evt.Effect == System.Windows.Forms.DragDropEffects.Link)
						{
							UndoUtils.PasteShortcuts(DraggedElements, FutureParent.ElementEntity, placeholder);
							HighlightUtil.removeHighlidht(DrawingView as IDiagramView, this.futureParent);
						}
					}
					catch (VetoException)
					{
					}
				}
			}
		}

		public override void DragEnter(System.Windows.Forms.DragEventArgs evt)
		{
			base.DragEnter(evt);
		}

		public override void DragLeave(System.EventArgs evt)
		{
			base.DragLeave(evt);
		}

		protected virtual void findAndHighlightParentNode(int x, int y, DragDropEffects allowedEffects, int keyState, ref DragDropEffects dragEffect)
		{
			try
			{
				IDiagramElement findSuit = findSuitableParentNode(x, y, allowedEffects, keyState, ref dragEffect);
				HighlightUtil.highlightNode(DrawingView as IDiagramView, findSuit, this.futureParent);
				this.futureParent = findSuit;
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("DiagramBasics", this, e);
			}
		}

		protected virtual IDiagramElement findSuitableParentNode(int x, int y, DragDropEffects allowedEffects, int keyState, ref DragDropEffects dragEffect)
		{
			// Stored before the search, because findElement calls isParentApplicable once per
			// candidate shape.
			this.dragEffects = new DragEffects(allowedEffects, keyState, dragEffect);

			IDiagramNode node = Diagram.findElement(x, y, new ApplicableShape(SkipLink.Checker),
				new ApplicableShape(this.isParentApplicable)) as IDiagramNode;

			// Returns the effect left by the checks through the ref parameter; if no check
			// accepted, it stays as passed in.
			dragEffect = this.dragEffects.effect;
			return node;
		}

		private bool isParentApplicable(IShape shape)
		{
			bool status = false;
			IDiagramElement diagramElement = shape as IDiagramElement;
			Entity element = diagramElement.ElementEntity;
			ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
			// Priority: Ctrl with Copy allowed tries only a copy; otherwise Shift with Move
			// allowed tries a move; otherwise Link allowed tries a shortcut. Example: Ctrl with
			// Copy, Move and Link allowed gives copy or nothing, and no modifier with only Copy
			// and Move allowed gives nothing.
			if (!diagramElement.Visible)
				return false;
			//copy
			if ((this.dragEffects.keyState & CtrlKeyState) == CtrlKeyState &&
				 (this.dragEffects.allowedEffects & DragDropEffects.Copy) == DragDropEffects.Copy)
			{
				try
				{
					if (copyHelper.CanCopyTo(DraggedElements, element, null))
					{
						this.dragEffects.effect = DragDropEffects.Copy;
						status = true;
					}
				}
				catch (VetoException)
				{
				}
			}

			//move
			else if ((this.dragEffects.keyState & ShiftKeyState) == ShiftKeyState &&
						(this.dragEffects.allowedEffects & DragDropEffects.Move) == DragDropEffects.Move)
			{
				// A move is refused when any dragged element already has the target as its parent;
				// the object casts make this a reference comparison.
				bool candMove = true;
				for (int counter = 0; counter < DraggedElements.Length; counter++)
				{
					Entity entity = ModelSearchHelper.GetEntity(DraggedElements[counter]).getParent();
					if ((object) entity == (object) element)
					{
						candMove = false;
						break;
					}
				}
				try
				{
					if (candMove && copyHelper.CanMoveTo(DraggedElements, element, null))
					{
						this.dragEffects.effect = DragDropEffects.Move;
						status = true;
					}
				}
				catch (VetoException)
				{
				}
			}
			//shortcut
			else if ((this.dragEffects.allowedEffects & DragDropEffects.Link) == DragDropEffects.Link)
			{
				try
				{
					if (copyHelper.CanPasteShortcut(DraggedElements, element, null))
					{
						this.dragEffects.effect = DragDropEffects.Link;
						status = true;
					}
				}
				catch (VetoException)
				{
				}
			}
			return status;
		}

		public override void deactivate()
		{
			base.deactivate();
			if (FutureParent != null)
				HighlightUtil.removeHighlidht(DrawingView as IDiagramView, FutureParent);
		}

		protected IDiagramElement FutureParent
		{
			get
			{
				return this.futureParent;
			}
			set
			{
				this.futureParent = value;
			}
		}

		protected Element[] DraggedElements
		{
			get
			{
				return this.draggedElements;
			}
			set
			{
				this.draggedElements = value;
			}
		}

		public BaseDndTool()
		{
		}
	}
}
