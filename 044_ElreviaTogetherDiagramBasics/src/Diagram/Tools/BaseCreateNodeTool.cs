/*
 * Creates a new node inside a diagram node chosen as its future parent, placed and sized by a
 * rubber-band drag or by a drag-and-drop. Each pointer move searches for a parent the configured
 * action can apply to, and moves the highlight onto it. On release or drop the press and release
 * points become bounds. The shared action context is then filled with the diagram, the parent and
 * the bounds, and the action runs as an undoable step. setData must supply the context and the
 * action first.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.DrawingSurface.Tools;
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.DesignModel;
	using Elrevia.Together.InternalAPI.Util;

	// common tool for creation of nodes in diagram
	public class BaseCreateNodeTool : RubberBandTool
	{
		private IDiagramElement futureParent;
		private Point startPoint = Point.Empty;
		private Point endPoint = Point.Empty;
		private IDiagramElement highlightedNode;
		private IActionContext actionContext;
		private IAction action;

		public BaseCreateNodeTool()
			: base()
		{
		}

		protected Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing Diagram
		{
			get { return (DrawingView as IDiagramView).Diagram; }
		}

		public override void setData(params object[] data)
		{
			// data[0] must be the action context and data[1] the action.
			this.actionContext = (IActionContext) data[0];
			this.action = (IAction) data[1];
		}

		public override void MouseDown(MouseEventArgs evt)
		{
			// With no parent found by the last move, or with any button but the left, the tool
			// deactivates and the base rubber band never starts.
			if (FutureParent == null || evt.Button != System.Windows.Forms.MouseButtons.Left)
			{
				deactivate();
				return;
			}
			base.MouseDown(evt);
			StartPoint = new Point(evt.X, evt.Y);
		}

		public override void MouseUp(MouseEventArgs evt)
		{
			base.MouseUp(evt);
			EndPoint = new Point(evt.X, evt.Y);
			// createNewNode does nothing when no parent was under the pointer.
			createNewNode();
		}

		public override void MouseMove(MouseEventArgs evt)
		{
			base.MouseMove(evt);
			findAndHighlightParentNode(evt.X, evt.Y);
		}

		public override void MouseDrag(MouseEventArgs evt)
		{
			base.MouseDrag(evt);
		}
		public override void DragOver(System.Windows.Forms.DragEventArgs evt)
		{
			base.DragOver(evt);
			findAndHighlightParentNode(evt.X, evt.Y);
		}

		public override void DragDrop(System.Windows.Forms.DragEventArgs evt)
		{
			base.DragDrop(evt);
			// A drop has no press, so StartPoint keeps its earlier value, and calculateBounds
			// treats an empty StartPoint as missing.
			EndPoint = new Point(evt.X, evt.Y);
			deactivate();
			createNewNode();
		}

		public override void deactivate()
		{
			base.deactivate();
			if (FutureParent != null)
				HighlightUtil.removeHighlidht(DrawingView as IDiagramView, FutureParent);
		}

		protected virtual void createNewNode()
		{
			DrawingView.Cursor = Cursors.Default;
			if (FutureParent != null)
				doCreateNewNode();
		}

		protected virtual void doCreateNewNode()
		{
			// Nothing runs when the parent has no model element; otherwise the template and
			// parameters go in before the toolbox is told the action completed.
			if (FutureParent.ElementReference != null)
			{
				EnsureActionContextTemplate(this.actionContext);
				PrepareContextForCreate(this.actionContext);
				ActionsAccess.ToolboxManager.ActionCompleted();
				ActionsUtil.ExecuteUndoableAction(this.action, this.actionContext);
			}
		}

		protected virtual void PrepareContextForCreate(IActionContext context)
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Element subject = FutureParent.ElementReference;
			if (subject != null)
			{
				string registrationClass =
					Diagram.DiagramReference.getPropertyValue("$registrationClass");
				Hashtable sites = new Hashtable();
				sites["$diagram"] = Diagram.DiagramReference;
				sites["$diagramRegistrationClass"] = registrationClass;
				// Overwrites the $subject values written during the applicability checks with the
				// chosen parent.
				sites["$subject"] = subject;
				sites["$bounds"] = calculateBounds();
				addContextParameters(sites);
				ActionsAccess.ContextCreator.AddContextParameters(context, sites);
			}
		}

		/// <summary>
		/// Hook for subclasses to add their own entries before the table is pushed into the
		/// context; the default adds none.
		/// </summary>
		protected virtual void addContextParameters(Hashtable htData)
		{		
		}

		protected Entity EnsureActionContextTemplate(IActionContext context)
		{
			Entity template = context.Template;
			if (template == null)
			{
				template = ModelAccess.getInstance().createReferenceCollectionTemplate();
				Hashtable sites = new Hashtable();
				sites["$template"] = template;
				ActionsAccess.ContextCreator.AddContextParameters(context, sites);
			}
			return template;
		}

		protected virtual Rectangle calculateBounds()
		{
			Rectangle empty = Rectangle.Empty;
			// Each axis takes the smaller coordinate of the two points, or EndPoint alone when
			// StartPoint is empty; Point.IsEmpty means (0,0), so a press exactly at the origin
			// counts as missing.
			empty.X = StartPoint.IsEmpty || StartPoint.X > EndPoint.X ? EndPoint.X : StartPoint.X;
			empty.Y = StartPoint.IsEmpty || StartPoint.Y > EndPoint.Y ? EndPoint.Y : StartPoint.Y;
			if (!StartPoint.IsEmpty && !EndPoint.IsEmpty)
			{
				// Example: start (50,80) and end (20,200) give X 20, Y 80, width 30, height 120;
				// start (50,80) and end (55,85) give size 0, since moves of 10 pixels or less
				// count as a click.
				empty.Width = Math.Abs(StartPoint.X - EndPoint.X) > 10 ? Math.Abs(StartPoint.X - EndPoint.X) : 0;
				empty.Height = Math.Abs(StartPoint.Y - EndPoint.Y) > 10 ? Math.Abs(StartPoint.Y - EndPoint.Y) : 0;
			}
			// Only the location snaps to the grid; width and height stay as computed.
			if (Diagram.SnapToGrid)
				empty.Location = Diagram.getNearestGridPoint(empty.X, empty.Y);
			return empty;
		}

		protected virtual void findAndHighlightParentNode(int x, int y)
		{
			try
			{
				// Replaced on every move, so the node goes under whatever the last move or
				// drag-over found.
				this.futureParent = findSuitableParentNode(x, y);
				highlightOnParentFound(x, y);
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("DiagramBasics", this, e);
			}
		}

		protected virtual void highlightOnParentFound(int x, int y)
		{
			// HighlightedNode keeps the previous node separately, because futureParent already
			// holds the new one.
			HighlightUtil.highlightNode(DrawingView as IDiagramView, this.futureParent, HighlightedNode);
			HighlightedNode = this.futureParent;
		}

		protected virtual IDiagramElement findSuitableParentNode(int x, int y)
		{
			// Links and referenced-property elements are skipped, and the rest must pass
			// isParentApplicable.
			return Diagram.findElement(x, y, new ApplicableShape(SkipLink.Checker),
				new ApplicableShape(SkipReferencedPropertyElement.Checker), new ApplicableShape(this.isParentApplicable));
		}

		private bool isParentApplicable(Elrevia.Together.DrawingSurface.IShape shape)
		{
			bool status = false;
			IDiagramElement diagramElement = shape as IDiagramElement;
			if (diagramElement.Visible)
			{
				// The element is looked up again in the model by its unique name ID; a shape whose
				// element is not found is rejected.
				Entity element = ModelAccess.getInstance().findElement(diagramElement.ElementEntity.getUniqueName().getID()) as Entity;
				if (element != null)
				{
					Hashtable sites = new Hashtable();
					sites["$subject"] = element;
					// Writes the candidate as $subject into the shared context, which the action
					// checks then read.
					ActionsAccess.ContextCreator.AddContextParameters(actionContext, sites);
					status = (bool) ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(
								                                  new Elrevia.Together.OpenAPI3.Model.Utils.Batch.ModelBatch(this.engineIsApplicable), null);
				}
			}

			return status;
		}

		private object engineIsApplicable(params object[] parameters)
		{
			// Runs inside the model batch; both IsApplicable and CanApply must hold.
			return this.action.IsApplicable(this.actionContext) && this.action.CanApply(this.actionContext);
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

		protected Point StartPoint
		{
			get
			{
				return this.startPoint;
			}
			set
			{
				this.startPoint = value;
			}
		}

		protected Point EndPoint
		{
			get
			{
				return this.endPoint;
			}
			set
			{
				this.endPoint = value;
			}
		}

		protected IDiagramElement HighlightedNode
		{
			get
			{
				return this.highlightedNode;
			}
			set
			{
				this.highlightedNode = value;
			}
		}

		protected IActionContext ActionContext
		{
			get
			{
				return this.actionContext;
			}
		}
	}
}
