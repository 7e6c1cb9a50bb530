/*
 * Wraps a component placed on a design surface as an item that the designer's selection and mouse
 * handling can work with. Component-level behaviour is inherited from ComponentItemBase and
 * re-exposed through explicit IItem and IInternalItem implementations. That covers children,
 * editor, marking, z-order, deletion and selection rules. Geometry, painting and the window handle
 * come from the INotifier container given at construction. The parent reported for the item is
 * always the root item passed to the constructor. A nested factory object stands for the class and
 * builds instances from the same four arguments as the constructor.
 */
using System;
using System.Drawing;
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
	/*package*/ internal class DesignItem : ComponentItemBase, IItem, IInternalItem
	{
		/// <summary>
		/// Returned by both GetParent implementations; assigned only in the constructor.
		/// </summary>
		private IItem FRootItem;
		/// <summary>
		/// Supplies bounds, caption and window handle; all geometry calls and Invalidate
		/// dereference it, so a null container makes them throw.
		/// </summary>
		private INotifier FContainer;

		/// <summary>
		/// Repaint is routed to the container window, not handled by the base item.
		/// </summary>
		protected internal override void Invalidate() {
			FContainer.Invalidate();
		}

		protected internal TRect GetBoundsRect() {
			return FContainer.BoundsRect;
		}

		TRect IItem.GetBoundsRect() {
			return GetBoundsRect();
		}

		/// <summary>
		/// Grows the bounds so a shown caption fits, extending left, right and bottom but never the
		/// top. Example: bounds (10,10,50,50) with a caption at (5,52,60,66) gives (5,10,60,66).
		/// </summary>
		protected internal TRect GetExtendedRect() {
			TRect Result = FContainer.BoundsRect;
			if (FContainer.ShowCaption) {
				TRect CaptionRect = FContainer.Caption.Position();
				if (CaptionRect.Left < Result.Left) Result.Left = CaptionRect.Left;
				if (CaptionRect.Right > Result.Right) Result.Right = CaptionRect.Right;
				if (CaptionRect.Bottom > Result.Bottom) Result.Bottom = CaptionRect.Bottom;
			}
			return Result;
		}

		TRect IItem.GetExtendedRect() {
			return GetExtendedRect();
		}

		protected internal IItem GetParent() {
			return FRootItem;
		}

		IItem IItem.GetParent() {
			return GetParent();
		}

		IItem IInternalItem.GetParent() {
			return GetParent();
		}

		/// <summary>
		/// Converts a screen point into the container's client coordinates through its window
		/// handle; LocalToGlobal below does the reverse.
		/// </summary>
		protected internal TPoint GlobalToLocal([In] TPoint Point) {
			TPoint Result = Point;
			Wintypes.ScreenToClient(FContainer.Handle, ref Result);
			return Result;
		}

		TPoint IItem.GlobalToLocal(TPoint Point) {
			return GlobalToLocal(Point);
		}

		protected internal TPoint LocalToGlobal([In] TPoint Point) {
			TPoint Result = Point;
			Wintypes.ClientToScreen(FContainer.Handle, ref Result);
			return Result;
		}

		TPoint IItem.LocalToGlobal(TPoint Point) {
			return LocalToGlobal(Point);
		}

		protected internal void SetBoundsRect([In] TRect Value) {
			FContainer.BoundsRect = Value;
		}

		void IItem.SetBoundsRect(TRect Value) {
			SetBoundsRect(Value);
		}

		protected internal void SetParent([In] IItem Item) {}

		void IInternalItem.SetParent(IItem Item) {
			SetParent(Item);
		}

		protected internal void Show() {}

		void IInternalItem.Show() {
			Show();
		}

		/// <summary>
		/// The root item becomes this item's parent and the container its window; the component and
		/// designer go to the base item.
		/// </summary>
		public DesignItem(System.ComponentModel.Component Component, [In] IDesigner Designer, IItem ARootItem, INotifier AContainer) : base(Component, Designer) {
			FRootItem = ARootItem;
			FContainer = AContainer;
		}

		/// <summary>
		/// Runs VCLSurface's static initialisation before DesignItem is first used.
		/// </summary>
		static DesignItem() {
			Type T = typeof(Elrevia.Vcl.Design.Units.VCLSurface);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(T.TypeHandle);
		}

		/// <summary>
		/// This and the following new members hide the base versions so the explicit interface
		/// implementations bind here; each only calls the base member.
		/// </summary>
		protected internal new IItem GetChildren(int Index) {
			return base.GetChildren(Index);
		}

		IItem IInternalItem.GetChildren(int Index) {
			return GetChildren(Index);
		}

		protected internal new int GetChildCount() {
			return base.GetChildCount();
		}

		int IInternalItem.GetChildCount() {
			return GetChildCount();
		}

		protected internal new IComponentEditor GetEditor() {
			return base.GetEditor();
		}

		IComponentEditor IInternalItem.GetEditor() {
			return GetEditor();
		}

		protected internal new bool GetMarked() {
			return base.GetMarked();
		}

		bool IInternalItem.GetMarked() {
			return GetMarked();
		}

		protected internal new void SetMarked(bool Value) {
			base.SetMarked(Value);
		}

		void IInternalItem.SetMarked(bool Value) {
			SetMarked(Value);
		}

		protected internal new void ZOrder(bool Front) {
			base.ZOrder(Front);
		}

		void IInternalItem.ZOrder(bool Front) {
			ZOrder(Front);
		}

		protected internal new void FlipChildren() {
			base.FlipChildren();
		}

		void IInternalItem.FlipChildren() {
			FlipChildren();
		}

		protected internal new bool Contains([In] IItem Item) {
			return base.Contains(Item);
		}

		bool IItem.Contains(IItem Item) {
			return Contains(Item);
		}

		protected internal new void Delete() {
			base.Delete();
		}

		void IItem.Delete() {
			Delete();
		}

		protected internal new bool Equals([In] IItem Item) {
			return base.Equals(Item);
		}

		bool IItem.Equals(IItem Item) {
			return Equals(Item);
		}

		protected internal new TRect GetClientRect() {
			return base.GetClientRect();
		}

		TRect IItem.GetClientRect() {
			return GetClientRect();
		}

		protected internal new bool IsContainer() {
			return base.IsContainer();
		}

		bool IItem.IsContainer() {
			return IsContainer();
		}

		protected internal new bool HasSelectableChildren() {
			return base.HasSelectableChildren();
		}

		bool IItem.HasSelectableChildren() {
			return HasSelectableChildren();
		}

		protected internal new bool Selectable() {
			return base.Selectable();
		}

		bool IItem.Selectable() {
			return Selectable();
		}

		protected internal new void ValidateDeletable() {
			base.ValidateDeletable();
		}

		void IItem.ValidateDeletable() {
			ValidateDeletable();
		}

		protected internal new void Edit() {
			base.Edit();
		}

		void IItem.Edit() {
			Edit();
		}

		/// <summary>
		/// Factory object standing for DesignItem: FInstanceTypeHandle names the type it builds and
		/// FClassParent links to the base item's factory prototype.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class DesignItemFactory : ComponentItemBase.ComponentItemBaseFactory {
			internal static DesignItemFactory DesignItemFactoryPrototype;

			public DesignItemFactory() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DesignItem).TypeHandle;
				FClassParent = ComponentItemBase.ComponentItemBaseFactory.ComponentItemBaseFactoryPrototype;
			}

			/// <summary>
			/// Creates the single prototype factory, then forces DesignItem's own static
			/// initialisation.
			/// </summary>
			static DesignItemFactory() {
				DesignItemFactoryPrototype = new Elrevia.Vcl.Design.DesignItem.DesignItemFactory();
				Type T = typeof(Elrevia.Vcl.Design.DesignItem);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(T.TypeHandle);
			}

			/// <summary>
			/// Builds a DesignItem from the same arguments as the constructor and returns it as
			/// object.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component Component, [In] IDesigner Designer, IItem ARootItem, INotifier AContainer) {
				object Result;
				Result = new Elrevia.Vcl.Design.DesignItem(Component, Designer, ARootItem, AContainer);
				return Result;
			}
		}
	}
}
