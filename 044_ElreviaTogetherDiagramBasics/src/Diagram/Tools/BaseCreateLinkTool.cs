/*
 * Lets the user draw a link between two diagram nodes in one of two ways. One is to press on a
 * source and release over a destination. The other is to click the source, optionally click empty
 * space to add bend points, and then click the destination. Mouse and scroll events move a
 * rubber-band polyline drawn with an XOR pen, so each segment is drawn once to show it and again
 * to erase it. Candidate nodes are found by hit testing with checks that ask the create action,
 * and the link is made by filling the shared action context and running the action as an undoable
 * step.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
	using System;
	using System.Collections;
	using System.Drawing;
	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.DrawingSurface.Tools;
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using XORPen = System.Drawing.Pen;
	using Elrevia.Together.DesignModel;
	using Elrevia.Together.InternalAPI.Util;

	public class BaseCreateLinkTool : BaseTool, IAutoScrollClient
	{
		/// <summary>
		/// When true, clicks on empty space during creation add no bend points, so the link gets a
		/// single segment.
		/// </summary>
		private bool isSingleSegment;
		/// <summary>
		/// Set by startCreation and not cleared anywhere in this class.
		/// </summary>
		private bool creationStarted;
		protected IDiagramElement mySourceNode;
		protected IDiagramElement myDestNode;
		/// <summary>
		/// Reset on each press; becomes true only once the pointer has moved more than 5 pixels
		/// from the press point, which separates a click from a drag.
		/// </summary>
		private bool dragStarted;
		private Point pressPoint = Point.Empty;
		private Point lastActualPoint = Point.Empty;
		private Point sourcePoint = Point.Empty;
		private Point destPoint = Point.Empty;
		private XORPen xorPen = new XORPen(Color.Black);
		/// <summary>
		/// Screen polyline: index 0 is the fixed start, fixed bend points follow, and the last
		/// element is the moving tip that the LastActualPoint setter overwrites.
		/// </summary>
		private ArrayList rubberPoints;
		/// <summary>
		/// Model points handed to the action as $points: the start point, each bend click, then the
		/// end point.
		/// </summary>
		private ArrayList linkPoints;
		private AutoScroller autoScroller;
		/// <summary>
		/// Set after a scroll or a zoom key, when the view has been repainted and the old XOR line
		/// is already gone; the next update skips its erase pass so it does not paint the stale
		/// line back.
		/// </summary>
		private bool lineInvalidated;
		private IActionContext actionContext;
		private Elrevia.Together.Diagram.Basics.Actions.ICreateElementAction createAction;

		public BaseCreateLinkTool(bool isSingleSgmnt)
			: base()
		{
			this.isSingleSegment = isSingleSgmnt;
			this.autoScroller = new AutoScroller(this);
		}

		public BaseCreateLinkTool()
			: this(false)
		{
		}

		protected Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing Diagram
		{
			get { return (DrawingView as IDiagramView).Diagram; }
		}

		public override void setData(params object[] data)
		{
			// data[0] must be the action context and data[1] the create action; the hit-test
			// checks use both, so this has to run before any mouse event.
			this.actionContext = (IActionContext) data[0];
			this.createAction = (Elrevia.Together.Diagram.Basics.Actions.ICreateElementAction) data[1];
		}

		public override void MouseDown(System.Windows.Forms.MouseEventArgs evt)
		{
			base.MouseDown(evt);
			this.pressPoint = new Point(evt.X, evt.Y);
			this.dragStarted = false;

			try
			{
				// While creating, a press over a valid destination finishes the link, and a press
				// over empty space adds a bend point.
				if (CreationStarted)
				{
					if (DestNode != null)
					{
						// Appends the stored DestPoint before endCreation replaces DestPoint with
						// the click position.
						this.rubberPoints.Add(DestPoint);
						endCreation(evt.X, evt.Y);
					}
					else if (!this.isSingleSegment)
					{
						// The click becomes the new tip, so the previous tip stays behind as a
						// fixed bend.
						this.rubberPoints.Add(new Point(evt.X, evt.Y));
						this.linkPoints.Add(new Point(evt.X, evt.Y));
					}
				}
				else if (SourceNode != null)
				{
					startCreation(evt.X, evt.Y);
					// Assigns the field, not the property, because the rubber list already holds
					// this point twice.
					this.lastActualPoint = new Point(evt.X, evt.Y);
					AutoScrollEnabled = true;
				}
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("DiagramBasics", this, e);
			}
		}

		public override void MouseMove(System.Windows.Forms.MouseEventArgs evt)
		{
			base.MouseMove(evt);

			try
			{
				if (CreationStarted)
				{
					// Example: press at (100,100); a move to (104,97) is ignored, while a move to
					// (106,100) starts the drag.
					if (!this.dragStarted && Math.Abs(evt.X - this.pressPoint.X) <= 5 && Math.Abs(evt.Y - this.pressPoint.Y) <= 5)
						return;
					// The destination is searched before LastActualPoint changes, so
					// CanAcceptDestination sees the tip from the previous event.
					IDiagramElement fieldFindNodeAt = this.findDestinationNode(evt.X, evt.Y);
					// Drawing the current line again erases it by XOR; after a repaint it is
					// already gone, so only the flag is cleared.
					if (!this.lineInvalidated)
						this.drawRubberLine();
					else
						this.lineInvalidated = false;
					this.dragStarted = true;
					this.LastActualPoint = new Point(evt.X, evt.Y);
					HighlightUtil.highlightNode(this.DrawingView as IDiagramView, fieldFindNodeAt, this.myDestNode);
					this.myDestNode = fieldFindNodeAt;
					this.drawRubberLine();
				}
				else
				{
					this.findAndHighlightSourceNode(evt.X, evt.Y);
				}
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("DiagramBasics", this, e);
			}
		}

		public override void MouseDrag(System.Windows.Forms.MouseEventArgs evt)
		{
			MouseMove(evt);
		}

		public override void MouseUp(System.Windows.Forms.MouseEventArgs evt)
		{
			try
			{
				base.Activatable = true;
				AutoScrollEnabled = false;

				// Only a press-drag-release ends here; after a plain click creation keeps running,
				// so a later press can finish it.
				if (CreationStarted && this.dragStarted && DestNode != null)
				{
					endCreation(evt.X, evt.Y);
				}
			}
			catch (Exception e)
			{
				DebugMonitor.Trace(this,
					DebugMonitor.TraceCategory.Debug, "Create Link Tool", "ex = " + e.Message + "  " + e.StackTrace);
			}
		}

		public override void DragOver(System.Windows.Forms.DragEventArgs evt)
		{
			base.DragOver(evt);
			findAndHighlightSourceNode(evt.X, evt.Y);
		}

		public override void DragDrop(System.Windows.Forms.DragEventArgs evt)
		{
			this.pressPoint = new Point(evt.X, evt.Y);
			// A drop onto a source node starts creation at the drop point, and later mouse events
			// continue it.
			if (SourceNode != null)
				startCreation(evt.X, evt.Y);
		}

		public override void KeyDown(System.Windows.Forms.KeyEventArgs evt)
		{
			base.KeyDown(evt);
			// Zooming repaints the view, so the next move must not try to erase the old XOR line.
			if (evt.KeyCode == System.Windows.Forms.Keys.Add || evt.KeyCode == System.Windows.Forms.Keys.Subtract)
				this.lineInvalidated = true;
		}

		protected void startCreation(int x, int y)
		{
			SourcePoint = new Point(x, y);
			this.linkPoints = new ArrayList();
			this.linkPoints.Add(SourcePoint);
			// Removing the source highlight here lets deactivate skip it once creation has
			// started.
			HighlightUtil.removeHighlidht(DrawingView as IDiagramView, SourceNode);
			this.creationStarted = true;
			this.rubberPoints = new ArrayList();
			// Two copies of the start point: the first stays as the anchor and the second is the
			// tip that LastActualPoint replaces.
			this.rubberPoints.Add(new Point(x, y));
			this.rubberPoints.Add(new Point(x, y));
			base.Activatable = true;
		}

		protected void endCreation(int x, int y)
		{
			DestPoint = new Point(x, y);
			this.linkPoints.Add(DestPoint);
			// Runs before createLink so the rubber line is erased and auto-scroll stops before the
			// model changes.
			deactivate();
			HighlightUtil.removeHighlidht(DrawingView as IDiagramView, DestNode);
			createLink();
			base.Activatable = false;
		}

		protected virtual void createLink()
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Element element = SourceNode.ElementReference;
			// Nothing is created when the source has no model element. Otherwise the template and
			// parameters go in before the toolbox is told the action completed.
			if (element != null)
			{
				EnsureActionContextTemplate(this.actionContext);
				PrepareContextForCreate(this.actionContext);
				ActionsAccess.ToolboxManager.ActionCompleted();
				ActionsUtil.ExecuteUndoableAction(this.createAction, this.actionContext);
			}
		}

		protected virtual void PrepareContextForCreate(IActionContext context)
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Element subject = SourceNode.ElementReference;

			if (subject != null)
			{
				string registrationClass =
					Diagram.DiagramReference.getPropertyValue("$registrationClass");
				Hashtable sites = new Hashtable();
				sites["$diagram"] = Diagram.DiagramReference;
				sites["$diagramRegistrationClass"] = registrationClass;
				sites["$subject"] = subject;
				sites["Source"] = subject;
				// DestNode is non-null here, because endCreation is reached only when a
				// destination was found.
				sites["Destination"] = DestNode.ElementReference;
				// Subclasses can override calculatePoints to reshape the points given to the
				// action.
				sites["$points"] = calculatePoints();
				ActionsAccess.ContextCreator.AddContextParameters(context, sites);
			}
		}

		protected Entity EnsureActionContextTemplate(IActionContext context)
		{
			Entity template = context.Template;
			// A template is created and stored only when the context has none, so later creations
			// reuse it.
			if (template == null)
			{
				template = ModelAccess.getInstance().createReferenceCollectionTemplate();
				Hashtable sites = new Hashtable();
				sites["$template"] = template;
				ActionsAccess.ContextCreator.AddContextParameters(context, sites);
			}
			return template;
		}

		public override void deactivate()
		{
			base.Activatable = false;
			AutoScrollEnabled = false;
			
			if (this.rubberPoints != null)
			{
				// The tip is appended once more before the final XOR pass, which erases the
				// polyline from the screen.
				if (LastActualPoint != Point.Empty)
					this.rubberPoints.Add(LastActualPoint);
				if (!this.lineInvalidated)
					this.drawRubberLine();
			}

			// If creation had started, startCreation already removed the source highlight.
			if (DestNode != null)
				HighlightUtil.removeHighlidht(DrawingView as IDiagramView, DestNode);
			else if (SourceNode != null && !this.creationStarted)
				HighlightUtil.removeHighlidht(DrawingView as IDiagramView, SourceNode);
		}

		protected bool CreationStarted
		{
			get { return this.creationStarted; }
		}

		protected IDiagramElement SourceNode
		{
			get { return this.mySourceNode; }
			set { this.mySourceNode = value; }
		}

		protected IDiagramElement DestNode
		{
			get { return this.myDestNode; }
			set { this.myDestNode = value; }
		}

		protected Point SourcePoint
		{
			get
			{
				return this.sourcePoint;
			}
			set
			{
				this.sourcePoint = value;
			}
		}

		protected Point DestPoint
		{
			get
			{
				return this.destPoint;
			}
			set
			{
				this.destPoint = value;
			}
		}

		protected virtual IList calculatePoints()
		{
			return this.linkPoints;
		}

		protected Elrevia.Together.Diagram.Basics.Actions.ICreateElementAction Action
		{
			get { return this.createAction; }
		}

		public virtual System.Drawing.Point LastActualPoint
		{
			get { return this.lastActualPoint; }
			// Needs rubberPoints to exist and be non-empty, which startCreation ensures.
			set { this.lastActualPoint = value; this.rubberPoints[this.rubberPoints.Count - 1] = this.lastActualPoint; }
		}

		public override void ScrollValueChanged()
		{
			this.lineInvalidated = true;
		}

		private void drawRubberLine()
		{
			// An identical second XOR draw restores the pixels, which is how every erase in this
			// class works; at least one point is required.
			Point point1 =(Point) this.rubberPoints[0];
			Point point2 = Point.Empty;
			for (int index = 1; index < this.rubberPoints.Count; ++index)
			{
				point2 = (Point) this.rubberPoints[index];
				DrawingView.getViewGraphics().DrawXORLine(this.xorPen, point1, point2);
				point1 = point2;
			}
		}

		private void findAndHighlightSourceNode(int x, int y)
		{
			try
			{
				IDiagramElement fieldFindNodeamDq = this.findSourceNode(x, y);
				// Gets the new candidate and the previously found node, so the highlight follows
				// the pointer.
				HighlightUtil.highlightNode(DrawingView as IDiagramView, fieldFindNodeamDq, this.mySourceNode);
				this.mySourceNode = fieldFindNodeamDq;
			}
			catch (Exception e)
			{
				DebugMonitor.Trace(this,
					DebugMonitor.TraceCategory.Debug, "Create Link Tool", "findAndHighlightSourceNode ex = " + e.Message + "  " + e.StackTrace);
			}
		}

		private IDiagramElement findSourceNode(int x, int y)
		{
			IDiagramElement diagramElement = Diagram.findElement(Diagram.RootDiagramNode, x, y,
				new ApplicableShape(SkipReferencedPropertyElement.Checker), new ApplicableShape(isSourceApplicable));
			// A found source also writes diagram, subject and Source parameters into the shared
			// action context, and destination checks then read that context.
			if (diagramElement != null && !(diagramElement.ElementReference as PropertyMap).hasProperty("referenced_property"))
			{
				Entity element = diagramElement.ElementEntity;
				Hashtable sites = new Hashtable();
				sites["$diagram"] = Diagram.DiagramReference;
				sites["$diagramRegistrationClass"] =
					Diagram.DiagramReference.getPropertyValue("$registrationClass");
				sites["$subject"] = element;
				sites["Source"] = element;
				ActionsAccess.ContextCreator.AddContextParameters(this.actionContext, sites);
			}
			return diagramElement;
		}

		private bool isSourceApplicable(Elrevia.Together.DrawingSurface.IShape shape)
		{
			bool status = false;
			IDiagramElement diagramElement = shape as IDiagramElement;
			Entity element = diagramElement.ElementEntity;
			// Invisible shapes and shapes without a model entity are never accepted as sources.
			if (diagramElement.Visible && element != null)
				status = this.createAction.CanAcceptSource(this.actionContext, element);
			return status;
		}

		/// <summary>
		/// Hook for subclasses to reject a destination by its shape or by the pointer position; the
		/// default accepts every candidate.
		/// </summary>
		protected virtual bool CanAcceptDestination(IActionContext context, IDiagramElement dst, Point atPoint)
		{
			return true;
		}

		private IDiagramElement findDestinationNode(int x, int y)
		{
			return Diagram.findElement(Diagram.RootDiagramNode, x, y,
				new ApplicableShape(SkipReferencedPropertyElement.Checker), new ApplicableShape(this.isDestinationApplicable));
		}

		private bool isDestinationApplicable(Elrevia.Together.DrawingSurface.IShape shape)
		{
			bool status = false;
			IDiagramElement diagramElement = shape as IDiagramElement;
			Entity element = diagramElement.ElementEntity;
			if (diagramElement.Visible && element != null)
			{
				// The check runs inside a model batch through the transaction helper, with the
				// diagram element as its only argument.
				status = (bool) ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(
									new Elrevia.Together.OpenAPI3.Model.Utils.Batch.ModelBatch(this.engineIsDestinationApplicable),
									new object[] {diagramElement});
			}
			return status;
		}

		private object engineIsDestinationApplicable(params object[] parameters)
		{
			IDiagramElement args = parameters[0] as IDiagramElement;
			Entity element = args.ElementEntity;
			// The tool hook and the create action must both accept the destination.
			return CanAcceptDestination(actionContext, args, LastActualPoint) && this.createAction.CanAcceptDestination(this.actionContext, element);
		}

		public virtual void OnScroll(System.Drawing.Point location, System.Drawing.Point delta)
		{
			// Auto-scroll callback: the destination is looked up at location, and the tip moves to
			// location plus delta.
			IDiagramElement diagramElement = findDestinationNode(location.X, location.Y);
			HighlightUtil.highlightNode(DrawingView as IDiagramView, diagramElement, this.myDestNode);
			this.myDestNode = diagramElement;
			this.LastActualPoint = new Point(location.X + delta.X, location.Y + delta.Y);
			if (!this.lineInvalidated)
				this.drawRubberLine();
		}

		/// <summary>
		/// Turned on when creation starts, and off on release and on deactivate.
		/// </summary>
		private bool AutoScrollEnabled
		{
			get
			{
				return this.autoScroller.AutoScrollEnabled;
			}
			set
			{
				this.autoScroller.AutoScrollEnabled = value;
			}
		}
	}
}
