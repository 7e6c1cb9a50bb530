/*
 * Draws a rectangle, square, rounded rectangle, rounded square, circle or ellipse inside a graphic
 * control, using a pen and a brush that the control owns. Changing Shape invalidates the control
 * directly. Changes that the pen or brush report through OnChange go to StyleChanged, which also
 * invalidates. Paint then reads FShape, FPen and FBrush and fits the figure within Width and
 * Height, inset by the pen width. Most other members pass properties, accessors and events
 * straight through to the TGraphicControl base, and the nested kt class builds TShape instances
 * through a factory method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.ExtCtrls
{
	public partial class TShape : Elrevia.Vcl.Controls.TGraphicControl
	{
		/// <summary>
		/// Owned outline pen: created in the constructor, copied into by Setpen, and freed in
		/// Dispose.
		/// </summary>
		private TPen FPen;
		/// <summary>
		/// Owned fill brush, with the same lifetime as FPen: created in the constructor, copied
		/// into by Setbrush, and freed in Dispose.
		/// </summary>
		private TBrush FBrush;
		private TShapeType FShape;
		
		internal void Setbrush(TBrush Value)
		{
			// Assign writes into the existing FBrush rather than storing Value. FBrush therefore
			// keeps the StyleChanged handler wired in the constructor, and Dispose still frees the
			// object this control created. There is no Invalidate here, so any repaint depends on
			// that handler.
			FBrush.Assign(Value);
		}
		
		internal void Setpen(TPen Value)
		{
			// Same pattern as Setbrush: the owned pen keeps its identity and its OnChange handler.
			FPen.Assign(Value);
		}
		
		internal void Setshape(TShapeType Value)
		{
			// Setting the shape that is already current causes no repaint.
			if (FShape != Value) 
			{
				FShape = Value;
				Invalidate();
			}
		}
		
		protected internal override void Paint()
		{
			TCanvas LCanvas;
			int P;
			int S;
			int buf;
			int Src;
			int MinSize;
			LCanvas = Canvas;
			LCanvas.Pen = FPen;
			LCanvas.Brush = FBrush;
			// P and Src are the left and top offsets, inset by half the pen width so a thick
			// outline stays inside the control. With a 3-wide pen both are 1.
			P = LCanvas.Pen.Width / 2;
			Src = P;
			// buf and S are the figure's width and height: the control size, minus the pen width,
			// plus one. For Width 65 a 1-wide pen gives 65, and a 3-wide pen gives 63, so the
			// right edge is 1 + 63 = 64.
			buf = (Width - LCanvas.Pen.Width) + 1;
			S = (Height - LCanvas.Pen.Width) + 1;
			// With no decrement, a zero-width pen would give 66 for a 65-wide control. The
			// decrement brings it to 65, the same as a 1-wide pen.
			if (LCanvas.Pen.Width == 0) 
			{
				buf--;
				S--;
			}
			// MinSize, the shorter side, sizes the square kinds and sets the corner rounding.
			if (buf < S) 
				MinSize = buf;
			else
				MinSize = S;
			// The square, round-square and circle kinds shrink to MinSize and centre along the
			// longer side. Example with Width 65, Height 40 and a 1-wide pen: MinSize is 40, P = 0
			// + 25/2 = 12, and the figure spans x 12 to 52.
			switch (FShape)
			{
				case TShapeType.stSquare : 
				case TShapeType.stRoundSquare : 
				case TShapeType.stCircle : 
					P += (buf - MinSize) / 2;
					Src += (S - MinSize) / 2;
					buf = MinSize;
					S = MinSize;
					break;
			}
			// Each canvas call takes left, top, right and bottom, so right and bottom are offset
			// plus size. A value of FShape not listed here draws nothing.
			switch (FShape)
			{
				case TShapeType.stRectangle : 
				case TShapeType.stSquare : 
					LCanvas.Rectangle(P, Src, P + buf, Src + S);
					break;
				case TShapeType.stRoundRect : 
				case TShapeType.stRoundSquare : 
					// The corner ellipse is a quarter of MinSize for both rounded kinds (10 when
					// MinSize is 40). stRoundRect still keeps its full buf by S box.
					LCanvas.RoundRect(P, Src, P + buf, Src + S, MinSize / 4, MinSize / 4);
					break;
				case TShapeType.stCircle : 
				case TShapeType.stEllipse : 
					LCanvas.Ellipse(P, Src, P + buf, Src + S);
					break;
			}
		}
		
		public TShape(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The bitwise OR adds csReplicatable while keeping the style flags inherited from the
			// base constructor.
			ControlStyle = ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csReplicatable;
			Width = 65;
			Height = 65;
			FPen = new TPen();
			// Pen and brush both report changes to StyleChanged, which is how edits to them lead
			// to a repaint.
			FPen.set_OnChange(new TNotifyEvent(StyleChanged));
			FBrush = new TBrush();
			FBrush.set_OnChange(new TNotifyEvent(StyleChanged));
		}
		
		public override void Dispose()
		{
			// Disposed_ makes a second Dispose call do nothing, so the pen and brush are freed
			// only once.
			if (!Disposed_) 
			{
				// The owned pen and brush are freed before base disposal runs.
				FPen.Free();
				FBrush.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public void StyleChanged(System.Object Sender)
		{
			// Sender is ignored: whether the pen or the brush changed, the whole control is
			// invalidated.
			Invalidate();
		}
		
		/// <summary>
		/// Align and the similar properties below re-expose base members with Browsable(true).
		/// Their getters and setters pass values through unchanged.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16) 0), System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TAlign Align
		{
			get
			{
					return base.Align;
			}
			set
			{
					base.Align = value;
			}
		}
		
		/// <summary>
		/// The get_, set_ and stored_ methods for Anchors, and likewise for Enabled, ShowHint and
		/// Visible, forward to the base. SpecialName flags the get_ and set_ methods in metadata as
		/// accessor-style methods.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.Controls.TAnchors get_Anchors()
		{
				return base.Anchors;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value)
		{
				base.Anchors = Value;
		}
		
		public bool stored_Anchors()
		{
				return base.stored_Anchors();
		}
		
		/// <summary>
		/// The getter hands out the owned brush. The setter copies through Setbrush, so callers
		/// cannot swap the instance.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TBrush Brush
		{
			get
			{
					return FBrush;
			}
			set
			{
					Setbrush(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((System.Int16) (- 12)), System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TCursor DragCursor
		{
			get
			{
					return base.DragCursor;
			}
			set
			{
					base.DragCursor = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((System.Int16) 0), System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TDragKind DragKind
		{
			get
			{
					return base.DragKind;
			}
			set
			{
					base.DragKind = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((System.Int16) 0), System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TDragMode DragMode
		{
			get
			{
					return base.DragMode;
			}
			set
			{
					base.DragMode = value;
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Enabled()
		{
				return base.Enabled;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Enabled(bool Value)
		{
				base.Enabled = Value;
		}
		
		public bool stored_Enabled()
		{
				return base.stored_Enabled();
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get
			{
					return base.Constraints;
			}
			[param:In]
			set
			{
					base.Constraints = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((System.Int16) (- 1)), System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentShowHint
		{
			get
			{
					return base.ParentShowHint;
			}
			set
			{
					base.ParentShowHint = value;
			}
		}
		
		/// <summary>
		/// Works like Brush: reads return FPen, and writes copy into it through Setpen.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TPen Pen
		{
			get
			{
					return FPen;
			}
			set
			{
					Setpen(value);
			}
		}
		
		/// <summary>
		/// The setter goes through Setshape, so only a real change invalidates.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16) 0), System.ComponentModel.BrowsableAttribute(true)]
		public TShapeType Shape
		{
			get
			{
					return FShape;
			}
			set
			{
					Setshape(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_ShowHint()
		{
				return base.ShowHint;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_ShowHint(bool Value)
		{
				base.ShowHint = Value;
		}
		
		public bool stored_ShowHint()
		{
				return base.stored_ShowHint();
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Visible()
		{
				return base.Visible;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Visible(bool Value)
		{
				base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
				return base.stored_Visible();
		}
		
		/// <summary>
		/// Synchronized on an instance method locks this TShape for the duration of the call. This
		/// accessor and every event accessor below therefore serialize on the same instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
		{
				return base.get_OnContextPopup();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
		{
				base.set_OnContextPopup(Value);
		}
		
		/// <summary>
		/// add and remove forward to the base event, so handlers registered here and through
		/// set_OnContextPopup meet in the base.
		/// </summary>
		public event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnContextPopup += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnContextPopup -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
		{
				return base.get_OnDragDrop();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
		{
				base.set_OnDragDrop(Value);
		}
		
		public event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnDragDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnDragDrop -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
		{
				return base.get_OnDragOver();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
		{
				base.set_OnDragOver(Value);
		}
		
		public event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnDragOver += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnDragOver -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock()
		{
				return base.get_OnEndDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
				base.set_OnEndDock(Value);
		}
		
		public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnEndDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnEndDock -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
		{
				return base.get_OnEndDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
				base.set_OnEndDrag(Value);
		}
		
		public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnEndDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnEndDrag -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown()
		{
				return base.get_OnMouseDown();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value)
		{
				base.set_OnMouseDown(Value);
		}
		
		public event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnMouseDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnMouseDown -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove()
		{
				return base.get_OnMouseMove();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value)
		{
				base.set_OnMouseMove(Value);
		}
		
		public event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnMouseMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnMouseMove -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp()
		{
				return base.get_OnMouseUp();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value)
		{
				base.set_OnMouseUp(Value);
		}
		
		public event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnMouseUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnMouseUp -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
		{
				return base.get_OnStartDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
		{
				base.set_OnStartDock(Value);
		}
		
		public event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnStartDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnStartDock -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
		{
				return base.get_OnStartDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
		{
				base.set_OnStartDrag(Value);
		}
		
		public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
					base.OnStartDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
					base.OnStartDrag -= value;
			}
		}
		/// <summary>
		/// Runs the class constructor of Elrevia.Vcl.ExtCtrls.Unit before TShape's static state is
		/// first used.
		/// </summary>
		static TShape()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public partial class kt : TGraphicControl.ie
		{
			/// <summary>
			/// Each kt records TShape's type handle and takes TGraphicControl.ie.cne as its
			/// FClassParent.
			/// </summary>
			public kt()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.ExtCtrls.TShape).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TGraphicControl.ie.cne;
			}
			
			/// <summary>
			/// On first use of kt, stores one new kt in cpq, then runs TShape's static constructor,
			/// which in turn runs Unit's.
			/// </summary>
			static kt()
			{
				cpq = new Elrevia.Vcl.ExtCtrls.TShape.kt();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.TShape).TypeHandle);
			}
			/// <summary>
			/// Builds a new TShape through the public constructor, owned by AOwner, and returns it
			/// as Object.
			/// </summary>
			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new Elrevia.Vcl.ExtCtrls.TShape(AOwner);
			}
		}
	}
}
