/*
 * Presents the designed root component as the top item of a design surface's item tree, bound to
 * the TWinControl that hosts it. Geometry, coordinate conversion, repainting and showing come from
 * that container. Marking, children, editing, deletion and z-order are forwarded to the
 * TMarkedItem base. Each interface member is implemented explicitly and calls a protected internal
 * method of the same role, so callers reach the same behaviour through IItem, IInternalItem,
 * IControlItem or IWinControlItem.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.VCLSurface
{
	/// <summary>
	///   Root node for the surface
	/// </summary>
	internal class TComponentRootItem : TMarkedItem, IItem, IInternalItem, IControlItem, IWinControlItem
	{
		/// <summary>
		/// Container that hosts the design; every geometry, repaint and show request for the root
		/// goes to it.
		/// </summary>
		internal TWinControl FWinControl;

		public TComponentRootItem(global::System.ComponentModel.Component Root, IDesigner Designer, TWinControl Container)
			: base(Root, Designer)
		{
			FWinControl = Container;
		}

		/// <summary>
		/// TMarkedItem.SetMarked calls this when the marked state changes, so marking the root
		/// repaints the whole container.
		/// </summary>
		protected internal override void Invalidate() => FWinControl.Invalidate();

		/// <summary>
		/// The root fills the container's client area in client coordinates, so a container with an
		/// 800 by 600 client area reports the rect (0, 0, 800, 600).
		/// </summary>
		protected internal TRect GetBoundsRect() => FWinControl.ClientRect;

		/// <summary>
		/// Reading and writing take different paths: the getter reports the container's client
		/// area, while the setter goes to base.SetBoundsRect.
		/// </summary>
		TRect IItem.BoundsRect { get { return this.GetBoundsRect(); } set { this.SetBoundsRect(value); } }

		/// <summary>
		/// Converts screen coordinates to the container's client coordinates; with the client
		/// origin at screen (100, 50), the screen point (130, 70) becomes (30, 20).
		/// </summary>
		protected internal TPoint GlobalToLocal([In] TPoint Point) => FWinControl.ScreenToClient(Point);

		TPoint /* IItem. */ IItem.GlobalToLocal(TPoint Point)
		{
			return GlobalToLocal(Point);
		}

		/// <summary>
		/// The root always reports itself as a container, so other items can be placed inside it.
		/// </summary>
		protected internal bool IsContainer() => true;

		bool /* IItem. */ IItem.IsContainer()
		{
			return IsContainer();
		}

		protected internal TPoint LocalToGlobal([In] TPoint Point) => FWinControl.ClientToScreen(Point);

		TPoint /* IItem. */ IItem.LocalToGlobal(TPoint Point)
		{
			return LocalToGlobal(Point);
		}

		/// <summary>
		/// Setting a parent through IInternalItem.Parent does nothing for the root, while the
		/// getter still answers from the base.
		/// </summary>
		protected internal void SetParent([In] IItem Item)
		{
		}


		/// <summary>
		/// Shows the container's parent rather than the container itself; the parent must be a
		/// TControl for the cast to succeed.
		/// </summary>
		protected internal void Show() => ((TControl)FWinControl.Parent).Show();

		void /* IInternalItem. */ IInternalItem.Show()
		{
			Show();
		}

		/// <summary>
		/// GetControl and GetWinControl both return the same container.
		/// </summary>
		protected internal TControl GetControl() => FWinControl;

		TControl /* IControlItem. */ IControlItem.GetControl()
		{
			return GetControl();
		}

		protected internal TWinControl GetWinControl() => FWinControl;

		TWinControl /* IWinControlItem. */ IWinControlItem.GetWinControl()
		{
			return GetWinControl();
		}

		/// <summary>
		/// From here on, members forward unchanged to the base classes and exist to back the
		/// explicit interface implementations that follow each of them.
		/// </summary>
		protected internal IItem GetChildren(int Index) => base.GetChildren(Index);

		IItem IInternalItem.this[int Index] { get { return this.GetChildren(Index); } }

		protected internal int GetChildCount() => base.GetChildCount();

		int IInternalItem.ChildCount { get { return this.GetChildCount(); } }

		protected internal IComponentEditor GetEditor() => base.GetEditor();

		IComponentEditor IInternalItem.Editor { get { return this.GetEditor(); } }

		protected internal bool GetMarked() => base.GetMarked();

		bool IInternalItem.Marked { get { return this.GetMarked(); } set { this.SetMarked(value); } }

		protected internal void SetMarked([In] bool Value) => base.SetMarked(Value);


		protected internal IItem GetParent() => base.GetParent();

		IItem IItem.Parent { get { return this.GetParent(); } }

		IItem IInternalItem.Parent { get { return this.GetParent(); } set { this.SetParent(value); } }

		protected internal void ZOrder(bool Front) => base.ZOrder(Front);

		void /* IInternalItem. */ IInternalItem.ZOrder(bool Front)
		{
			ZOrder(Front);
		}

		protected internal void FlipChildren() => base.FlipChildren();

		void /* IInternalItem. */ IInternalItem.FlipChildren()
		{
			FlipChildren();
		}

		protected internal bool Contains([In] IItem Item) => base.Contains(Item);

		bool /* IItem. */ IItem.Contains(IItem Item)
		{
			return Contains(Item);
		}

		protected internal void Delete() => base.Delete();

		void /* IItem. */ IItem.Delete()
		{
			Delete();
		}

		protected internal bool Equals([In] IItem Item) => base.Equals(Item);

		bool /* IItem. */ IItem.Equals(IItem Item)
		{
			return Equals(Item);
		}

		protected internal TRect GetExtendedRect() => base.GetExtendedRect();

		TRect IItem.ExtendedRect { get { return this.GetExtendedRect(); } }

		protected internal TRect GetClientRect() => base.GetClientRect();

		TRect IItem.ClientRect { get { return this.GetClientRect(); } }

		protected internal bool HasSelectableChildren() => base.HasSelectableChildren();

		bool /* IItem. */ IItem.HasSelectableChildren()
		{
			return HasSelectableChildren();
		}

		protected internal void SetBoundsRect([In] TRect Value) => base.SetBoundsRect(Value);


		protected internal bool Selectable() => base.Selectable();

		bool /* IItem. */ IItem.Selectable()
		{
			return Selectable();
		}

		protected internal void ValidateDeletable() => base.ValidateDeletable();

		void /* IItem. */ IItem.ValidateDeletable()
		{
			ValidateDeletable();
		}

		protected internal void Edit() => base.Edit();

		void /* IItem. */ IItem.Edit()
		{
			Edit();
		}
	}
}
