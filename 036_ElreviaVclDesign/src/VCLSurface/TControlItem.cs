/*
 * Adapts a TControl, held in the inherited Instance, to the designer's item interfaces. Bounds,
 * parent, coordinate conversion, show, invalidate and z-order go straight to the control.
 * Children, editor, marking, containment, deletion and selection go to the TMarkedItem base. Each
 * interface member is an explicit implementation that calls a protected internal method of the
 * same class. TWinControlItem re-declares these interfaces, so its own explicit implementations
 * take over for windowed controls. A parent is returned as a new TWinControlItem built with the
 * same Designer and FSurface, so the whole chain of items shares one surface.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
namespace Elrevia.Vcl.Design.VCLSurface
{
	internal class TControlItem : Elrevia.Vcl.Design.VCLSurface.TMarkedItem, Elrevia.Vcl.Design.Designer.IItem, Elrevia.Vcl.Design.ComponentDesigner.IInternalItem, Elrevia.Vcl.Design.VCLSurface.IControlItem
	{
		/// <summary>
		/// Surface given at construction; it is passed to every parent item built here and is read
		/// by TWinControlItem when asking the host about selectable children.
		/// </summary>
		protected internal Elrevia.Vcl.Design.VCLSurface.TVclDesignSurface FSurface;
		/// <summary>
		/// Repaints the wrapped control.
		/// </summary>
		protected internal override void Invalidate() 
		{
			(Instance as TControl).Invalidate();
		}
		/// <summary>
		/// Bounds in the parent's coordinates, as the control reports them.
		/// </summary>
		protected internal Elrevia.Vcl.Types.TRect GetBoundsRect() 
		{
			return (Instance as TControl).BoundsRect;
		}
		Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.BoundsRect { get { return this.GetBoundsRect(); } set { this.SetBoundsRect(value); } }
		/// <summary>
		/// Builds a fresh wrapper on each call, so two calls return different objects for the same
		/// parent. A control with no parent gives null.
		/// </summary>
		protected internal Elrevia.Vcl.Design.Designer.IItem GetParent() 
		{
			if ((Instance as TControl).Parent != null)
			{
				return new TWinControlItem((Instance as TControl).Parent, this.Designer, this.FSurface) as Elrevia.Vcl.Design.Designer.IItem;
			}
			else
			{
				return null;
			}
		}
		Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.Designer.IItem.Parent { get { return this.GetParent(); } }
		Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.Parent { get { return this.GetParent(); } set { this.SetParent(value); } }
		/// <summary>
		/// Converts a screen point to the control's client coordinates.
		/// </summary>
		protected internal Elrevia.Vcl.Types.TPoint GlobalToLocal([In] Elrevia.Vcl.Types.TPoint _Point) 
		{
			return (Instance as TControl).ScreenToClient(_Point);
		}
		Elrevia.Vcl.Types.TPoint Elrevia.Vcl.Design.Designer.IItem.GlobalToLocal(Elrevia.Vcl.Types.TPoint _Point)
		{
			return this.GlobalToLocal(_Point);
		}
		/// <summary>
		/// Inverse of GlobalToLocal: converts a client point to screen coordinates.
		/// </summary>
		protected internal Elrevia.Vcl.Types.TPoint LocalToGlobal([In] Elrevia.Vcl.Types.TPoint _Point) 
		{
			return (Instance as TControl).ClientToScreen(_Point);
		}
		Elrevia.Vcl.Types.TPoint Elrevia.Vcl.Design.Designer.IItem.LocalToGlobal(Elrevia.Vcl.Types.TPoint _Point)
		{
			return this.LocalToGlobal(_Point);
		}
		/// <summary>
		/// Setting the bounds moves and resizes the control in one assignment.
		/// </summary>
		protected internal void SetBoundsRect([In] Elrevia.Vcl.Types.TRect _Value) 
		{
			(Instance as TControl).BoundsRect = _Value;
		}
		/// <summary>
		/// The explicit cast throws InvalidCastException when the item's component is not a
		/// TWinControl, so only windowed items can become parents.
		/// </summary>
		protected internal void SetParent([In] Elrevia.Vcl.Design.Designer.IItem _Item) 
		{
			(Instance as TControl).Parent = (Elrevia.Vcl.Controls.TWinControl)Elrevia.Vcl.Design.Designer.Unit.ExtractComponent(_Item);
		}
		protected internal void Show() 
		{
			(Instance as TControl).Show();
		}
		void Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.Show()
		{
			this.Show();
		}
		/// <summary>
		/// true raises the control above its siblings; false lowers it below them.
		/// </summary>
		protected internal void ZOrder(bool _Front) 
		{
			if (_Front)
			{
				this.GetControl().BringToFront();
			}
			else
			{
				this.GetControl().SendToBack();
			}
		}
		void Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.ZOrder(bool _Front)
		{
			this.ZOrder(_Front);
		}
		/// <summary>
		/// Typed access used by IControlItem.GetControl.
		/// </summary>
		protected internal Elrevia.Vcl.Controls.TControl GetControl() 
		{
			return (Instance as TControl);
		}
		Elrevia.Vcl.Controls.TControl Elrevia.Vcl.Design.VCLSurface.IControlItem.GetControl()
		{
			return this.GetControl();
		}
		/// <summary>
		/// The control and designer go to TMarkedItem; the surface is kept here for parent and
		/// child wrappers.
		/// </summary>
		public TControlItem(Elrevia.Vcl.Controls.TControl Control, [In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, Elrevia.Vcl.Design.VCLSurface.TVclDesignSurface ASurface) : base(Control, Designer) 
		{
			this.FSurface = ASurface;
		}
		static TControlItem()
		{
			// Forces Unit's type initializer to run before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// This and the members below it keep the TMarkedItem behaviour. They exist so the explicit
		/// interface implementations have a same-class target that TWinControlItem can redeclare.
		/// </summary>
		protected internal Elrevia.Vcl.Design.Designer.IItem GetChildren(int _Index) 
		{
			return base.GetChildren(_Index);
		}
		/// <summary>
		/// Indexer over children, as the base class defines them.
		/// </summary>
		Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.this[int _Index] { get { return this.GetChildren(_Index); } }
		protected internal int GetChildCount() 
		{
			return base.GetChildCount();
		}
		int Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.ChildCount { get { return this.GetChildCount(); } }
		protected internal Elrevia.Vcl.Design.DesignIntf.IComponentEditor GetEditor() 
		{
			return base.GetEditor();
		}
		Elrevia.Vcl.Design.DesignIntf.IComponentEditor Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.Editor { get { return this.GetEditor(); } }
		protected internal bool GetMarked() 
		{
			return base.GetMarked();
		}
		bool Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.Marked { get { return this.GetMarked(); } set { this.SetMarked(value); } }
		protected internal void SetMarked(bool _Value) 
		{
			base.SetMarked(_Value);
		}
		protected internal void FlipChildren() 
		{
			base.FlipChildren();
		}
		void Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.FlipChildren()
		{
			this.FlipChildren();
		}
		protected internal bool Contains([In] Elrevia.Vcl.Design.Designer.IItem _Item) 
		{
			return base.Contains(_Item);
		}
		bool Elrevia.Vcl.Design.Designer.IItem.Contains(Elrevia.Vcl.Design.Designer.IItem _Item)
		{
			return this.Contains(_Item);
		}
		protected internal void Delete() 
		{
			base.Delete();
		}
		void Elrevia.Vcl.Design.Designer.IItem.Delete()
		{
			this.Delete();
		}
		/// <summary>
		/// The IItem comparison against another item, which is separate from object.Equals(object).
		/// </summary>
		protected internal bool Equals([In] Elrevia.Vcl.Design.Designer.IItem _Item) 
		{
			return base.Equals(_Item);
		}
		bool Elrevia.Vcl.Design.Designer.IItem.Equals(Elrevia.Vcl.Design.Designer.IItem _Item)
		{
			return this.Equals(_Item);
		}
		protected internal Elrevia.Vcl.Types.TRect GetExtendedRect() 
		{
			return base.GetExtendedRect();
		}
		Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.ExtendedRect { get { return this.GetExtendedRect(); } }
		protected internal Elrevia.Vcl.Types.TRect GetClientRect() 
		{
			return base.GetClientRect();
		}
		Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.ClientRect { get { return this.GetClientRect(); } }
		protected internal bool IsContainer() 
		{
			return base.IsContainer();
		}
		bool Elrevia.Vcl.Design.Designer.IItem.IsContainer()
		{
			return this.IsContainer();
		}
		protected internal bool HasSelectableChildren() 
		{
			return base.HasSelectableChildren();
		}
		bool Elrevia.Vcl.Design.Designer.IItem.HasSelectableChildren()
		{
			return this.HasSelectableChildren();
		}
		protected internal bool Selectable() 
		{
			return base.Selectable();
		}
		bool Elrevia.Vcl.Design.Designer.IItem.Selectable()
		{
			return this.Selectable();
		}
		protected internal void ValidateDeletable() 
		{
			base.ValidateDeletable();
		}
		void Elrevia.Vcl.Design.Designer.IItem.ValidateDeletable()
		{
			this.ValidateDeletable();
		}
		protected internal void Edit() 
		{
			base.Edit();
		}
		void Elrevia.Vcl.Design.Designer.IItem.Edit()
		{
			this.Edit();
		}
		/// <summary>
		/// Metaclass for TControlItem; its constructor records the instance type and links to
		/// TMarkedItem's metaclass singleton.
		/// </summary>
		[ComVisible(false), 
		 CLSCompliant(false)]
		protected internal class MetaTControlItem : Elrevia.Vcl.Design.VCLSurface.TMarkedItem.TMarkedItemClass
		{
			public static new MetaTControlItem Instance;
			public MetaTControlItem() : base() 
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.VCLSurface.TControlItem).TypeHandle;
				FClassParent = Elrevia.Vcl.Design.VCLSurface.TMarkedItem.TMarkedItemClass.Instance;
			}
			static MetaTControlItem() 
			{
				// Builds the singleton first, then runs the outer class's type initializer.
				TControlItem.MetaTControlItem.Instance = new Elrevia.Vcl.Design.VCLSurface.TControlItem.MetaTControlItem();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.TControlItem).TypeHandle);
			}
			/// <summary>
			/// Factory that takes the same arguments as the TControlItem constructor.
			/// </summary>
			public virtual object Create(Elrevia.Vcl.Controls.TControl Control, [In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, Elrevia.Vcl.Design.VCLSurface.TVclDesignSurface ASurface) 
			{
				return new Elrevia.Vcl.Design.VCLSurface.TControlItem(Control, Designer, ASurface);
			}
		}
	}
}
