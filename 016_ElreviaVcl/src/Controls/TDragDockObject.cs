/*
 * Tracks a docking drag for a control: the proposed dock rectangle, drop alignment, drop target,
 * floating state and a patterned brush for the drag frame. Drawing, erasing and ending the drag go
 * back to the owning Control, which receives this object. AdjustDockRect shifts the stored dock
 * rectangle by the distance that would bring a given rectangle onto the current drag point. A
 * nested class object records the instance type and its parent class, and builds instances for a
 * control.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Graphics;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;


namespace Elrevia.Vcl.Controls
{
	public partial class TDragDockObject : TBaseDragControlObject, IDisposable
	{
		internal void SetBrush(TBrush value)
		{
			// Copies the value's settings into the owned brush rather than replacing the
			// reference, so FBrush stays owned by this object.
			FBrush.Assign(value);
		}

		protected internal virtual void AdjustDockRect(TRect ARect)
		{
			// Zero when the drag X lies within ARect; otherwise the nearer edge's offset, e.g.
			// Left 100, Right 200, X 50 gives 50 and 150, so 50.
			int DeltaX = ((ARect.Left <= DragPos.X) && (ARect.Right >= DragPos.X)) ? 0 : SmallerMagnitude(ARect.Left - DragPos.X, ARect.Right - DragPos.X);
			int DeltaY = ((ARect.Top <= DragPos.Y) && (ARect.Bottom >= DragPos.Y)) ? 0 : SmallerMagnitude(ARect.Top - DragPos.Y, ARect.Bottom - DragPos.Y);
			if (DeltaX != 0 || DeltaY != 0)
			{
				// Moves FDockRect by the negated offset, e.g. 50 becomes a shift of -50 on X.
				Elrevia.Vcl.Types.Unit.OffsetRect(ref FDockRect, -DeltaX, -DeltaY);
			}
		}

		protected internal virtual void DrawDragDockImage()
		{
			Control.DrawDragDockImage(this);
		}

		protected internal override void EndDrag(object Target, int X, int Y)
		{
			Control.DoEndDock(Target, X, Y);
		}

		protected internal virtual void EraseDragDockImage()
		{
			Control.EraseDragDockImage(this);
		}

		protected internal override TCursor GetDragCursor(bool Accepted, int X, int Y)
		{
			return TCursor.crDefault;
		}

		protected internal virtual int GetFrameWidth()
		{
			return 4;
		}

		public TDragDockObject(TControl AControl) : base(AControl)
		{
			// A right click cancels a docking drag.
			RightClickCancels = true;
			FBrush = new TBrush();
			FBrush.Bitmap = Elrevia.Vcl.Graphics.Unit.AllocPatternBitmap(TColor.clBlack, TColor.clWhite);
		}

		public virtual void Dispose()
		{
			// The flag makes a second Dispose call skip freeing the brush again.
			if (!Disposed_)
			{
				FBrush.Free();
				Disposed_ = true;
			}
		}

		public override void Assign(TDragObject Source)
		{
			base.Assign(Source);
			// Dock-specific fields are copied only from another dock object; other sources get
			// just the base copy.
			if (Source is TDragDockObject)
			{
				FDropAlign = (Source as TDragDockObject).FDropAlign;
				FDropOnControl = (Source as TDragDockObject).FDropOnControl;
				FFloating = (Source as TDragDockObject).FFloating;
				FDockRect = (Source as TDragDockObject).FDockRect;
				FDockOnClick = (Source as TDragDockObject).FDockOnClick;
				FBrush.Assign((Source as TDragDockObject).FBrush);
			}
		}

		static TDragDockObject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		private static int SmallerMagnitude(int A, int B)
		{
			// On equal magnitudes B is returned.
			return (System.Math.Abs(A) >= System.Math.Abs(B)) ? B : A;
		}

		[Browsable(false)]
		public TBrush Brush
		{
			get
			{
				return FBrush;
			}
			set
			{
				this.SetBrush(value);
			}
		}

		[Browsable(false)]
		public TRect DockRect
		{
			get
			{
				return FDockRect;
			}
			[param: In]
			set
			{
				FDockRect = value;
			}
		}

		[Browsable(false)]
		public TAlign DropAlign
		{
			get
			{
				return FDropAlign;
			}
		}

		[Browsable(false)]
		public TControl DropOnControl
		{
			get
			{
				return FDropOnControl;
			}
		}

		[Browsable(false)]
		public bool Floating
		{
			get
			{
				return FFloating;
			}
			set
			{
				FFloating = value;
			}
		}

		[Browsable(false)]
		public int FrameWidth
		{
			get
			{
				return GetFrameWidth();
			}
		}

		#region Nested type: TDragDockObjectClass

        [CLSCompliant(false), ComVisible(false)]
		public partial class TDragDockObjectClass : TBaseDragControlObject.TBaseDragControlObjectClass
		{
			public TDragDockObjectClass()
			{
				FInstanceTypeHandle = typeof(TDragDockObject).TypeHandle;
				FClassParent = TBaseDragControlObject.TBaseDragControlObjectClass.InitSDI;
			}

            static TDragDockObjectClass()
			{
				// Creates the single class object and then ensures TDragDockObject's static setup
				// has run.
				ClassInstance = new TDragDockObject.TDragDockObjectClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDragDockObject).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(TControl AControl)
			{
				return  new TDragDockObject(AControl);
			}
		}

		#endregion
	}
}
