/*
 * Extends the control item for windowed controls that can hold other controls. Containment,
 * container style, client rectangle, the child list and flipping are read from the TWinControl
 * itself. Whether the item has selectable children is asked of the surface's host. Children are
 * wrapped through Unit.GetVCLItem with the same Designer and FSurface, so walking down the tree
 * keeps one surface. The class re-declares IItem and IInternalItem, so the explicit
 * implementations here replace TControlItem's; members it does not specialize only forward to the
 * base.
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
	internal class TWinControlItem : TControlItem, Elrevia.Vcl.Design.Designer.IItem, Elrevia.Vcl.Design.ComponentDesigner.IInternalItem, Elrevia.Vcl.Design.VCLSurface.IWinControlItem
	{
		/// <summary>
		/// An item counts as contained in two ways. First, a component with no parent is accepted
		/// if this control lists it in Components. Second, any control is accepted if this control
		/// appears on its Parent chain, which includes the control itself. Example: form F holds
		/// panel P holding button B; for B the walk visits B, P, F and returns true. A non-visual
		/// component that F lists in Components also gives true. Anything that is not a Component
		/// gives false.
		/// </summary>
		protected internal bool Contains([In] Elrevia.Vcl.Design.Designer.IItem _Item) 
		{
			System.MarshalByRefObject _Control;
			TControl _Parent;
			int i;
			int _Count;
			_Control = Elrevia.Vcl.Design.Designer.Unit.ExtractPersistent(_Item);
			if (_Control is Component)
			{
				// Only components without a parent are looked up in the Components list; controls
				// with a parent rely on the Parent walk below.
				if (!TComponentHelper.HasParent(_Control as Component))
				{
					_Count = TComponentHelper.get_ComponentCount((Instance as Component));
					for (i = 0; i < _Count; i++)
					{
						if (object.Equals(TComponentHelper.get_Components((Instance as Component), i), _Control))
						{
							return true;
						}
					}
				}
				if (_Control is TControl)
				{
					_Parent = _Control as TControl;
					// The walk ends at a control whose Parent is null, so it stops at the top of
					// the parent tree.
					while (_Parent != null)
					{
						if (object.Equals(_Parent, Instance))
						{
							return true;
						}
						_Parent = _Parent.Parent;
					}
				}
			}
			return false;
		}
		bool Elrevia.Vcl.Design.Designer.IItem.Contains(Elrevia.Vcl.Design.Designer.IItem _Item)
		{
			return this.Contains(_Item);
		}
		protected internal bool IsContainer() 
		{
			// Reads ControlStyle as an int and reports a container when its lowest bit is set.
			return ((int)((TControl)(Instance as TWinControl)).ControlStyle & 1) != 0;
		}
		bool Elrevia.Vcl.Design.Designer.IItem.IsContainer()
		{
			return this.IsContainer();
		}
		protected internal bool HasSelectableChildren() 
		{
			// Without a surface the answer is false; otherwise the host decides for the wrapped
			// component.
			if (this.FSurface != null && this.FSurface.Host.HasSelectableChildren(Instance as Component))
			{
				return true;
			}
			return false;
		}
		bool Elrevia.Vcl.Design.Designer.IItem.HasSelectableChildren()
		{
			return this.HasSelectableChildren();
		}
		protected internal Elrevia.Vcl.Types.TRect GetClientRect() 
		{
			return (Instance as TWinControl).ClientRect;
		}
		Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.ClientRect { get { return this.GetClientRect(); } }
		/// <summary>
		/// _Index runs from 0 to ControlCount - 1. Each call wraps the child through
		/// Unit.GetVCLItem, passing on the same designer and surface.
		/// </summary>
		protected internal Elrevia.Vcl.Design.Designer.IItem GetChildren(int _Index) 
		{
			return Unit.GetVCLItem(((TWinControl)(Instance as TWinControl)).get_Controls(_Index), this.Designer, this.FSurface);
		}
		Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.this[int _Index] { get { return this.GetChildren(_Index); } }
		/// <summary>
		/// Counts the control's direct child controls, not the components it lists.
		/// </summary>
		protected internal int GetChildCount() 
		{
			return (Instance as TWinControl).ControlCount;
		}
		int Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.ChildCount { get { return this.GetChildCount(); } }
		/// <summary>
		/// Replaces the base behaviour with the control's own FlipChildren, called with false.
		/// </summary>
		protected internal void FlipChildren() 
		{
			((TWinControl)(Instance as TWinControl)).FlipChildren(false);
		}
		void Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.FlipChildren()
		{
			this.FlipChildren();
		}
		/// <summary>
		/// Typed access used by IWinControlItem.GetWinControl.
		/// </summary>
		protected internal TWinControl GetWinControl() 
		{
			return (Instance as TWinControl);
		}
		Elrevia.Vcl.Controls.TWinControl Elrevia.Vcl.Design.VCLSurface.IWinControlItem.GetWinControl()
		{
			return this.GetWinControl();
		}
		/// <summary>
		/// Taking a TWinControl keeps the casts in this class valid for items built through this
		/// constructor.
		/// </summary>
		public TWinControlItem(Elrevia.Vcl.Controls.TWinControl Control, [In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, Elrevia.Vcl.Design.VCLSurface.TVclDesignSurface ASurface) : base(Control, Designer, ASurface) 
		{
		}
		static TWinControlItem()
		{
			// Forces Unit's type initializer to run before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// From here on, members only forward to TControlItem. They are redeclared so that the
		/// re-declared interfaces have explicit implementations in this class.
		/// </summary>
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
		/// <summary>
		/// Still builds the parent as a new TWinControlItem through TControlItem.GetParent.
		/// </summary>
		protected internal Elrevia.Vcl.Design.Designer.IItem GetParent() 
		{
			return base.GetParent();
		}
		Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.Designer.IItem.Parent { get { return this.GetParent(); } }
		Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.Parent { get { return this.GetParent(); } set { this.SetParent(value); } }
		/// <summary>
		/// The parent must be a TWinControl, as enforced by the cast in TControlItem.SetParent.
		/// </summary>
		protected internal void SetParent([In] Elrevia.Vcl.Design.Designer.IItem _Item) 
		{
			base.SetParent(_Item);
		}
		protected internal void Show() 
		{
			base.Show();
		}
		void Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.Show()
		{
			this.Show();
		}
		protected internal void ZOrder(bool _Front) 
		{
			base.ZOrder(_Front);
		}
		void Elrevia.Vcl.Design.ComponentDesigner.IInternalItem.ZOrder(bool _Front)
		{
			this.ZOrder(_Front);
		}
		protected internal void Delete() 
		{
			base.Delete();
		}
		void Elrevia.Vcl.Design.Designer.IItem.Delete()
		{
			this.Delete();
		}
		protected internal Elrevia.Vcl.Types.TPoint GlobalToLocal([In] Elrevia.Vcl.Types.TPoint _Point) 
		{
			return base.GlobalToLocal(_Point);
		}
		Elrevia.Vcl.Types.TPoint Elrevia.Vcl.Design.Designer.IItem.GlobalToLocal(Elrevia.Vcl.Types.TPoint _Point)
		{
			return this.GlobalToLocal(_Point);
		}
		protected internal Elrevia.Vcl.Types.TPoint LocalToGlobal([In] Elrevia.Vcl.Types.TPoint _Point) 
		{
			return base.LocalToGlobal(_Point);
		}
		Elrevia.Vcl.Types.TPoint Elrevia.Vcl.Design.Designer.IItem.LocalToGlobal(Elrevia.Vcl.Types.TPoint _Point)
		{
			return this.LocalToGlobal(_Point);
		}
		protected internal bool Equals([In] Elrevia.Vcl.Design.Designer.IItem _Item) 
		{
			return base.Equals(_Item);
		}
		bool Elrevia.Vcl.Design.Designer.IItem.Equals(Elrevia.Vcl.Design.Designer.IItem _Item)
		{
			return this.Equals(_Item);
		}
		protected internal Elrevia.Vcl.Types.TRect GetBoundsRect() 
		{
			return base.GetBoundsRect();
		}
		Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.BoundsRect { get { return this.GetBoundsRect(); } set { this.SetBoundsRect(value); } }
		protected internal Elrevia.Vcl.Types.TRect GetExtendedRect() 
		{
			return base.GetExtendedRect();
		}
		Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.ExtendedRect { get { return this.GetExtendedRect(); } }
		protected internal void SetBoundsRect([In] Elrevia.Vcl.Types.TRect _Value) 
		{
			base.SetBoundsRect(_Value);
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
		/// Metaclass for TWinControlItem; its parent link points at TControlItem's metaclass
		/// singleton.
		/// </summary>
		[ComVisible(false), 
		 CLSCompliant(false)]
		protected internal class MetaTWinControlItem : Elrevia.Vcl.Design.VCLSurface.TControlItem.MetaTControlItem
		{
			public static new MetaTWinControlItem Instance;
			public MetaTWinControlItem() : base() 
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.VCLSurface.TWinControlItem).TypeHandle;
				FClassParent = Elrevia.Vcl.Design.VCLSurface.TControlItem.MetaTControlItem.Instance;
			}
			static MetaTWinControlItem() 
			{
				// Builds the singleton first, then runs the outer class's type initializer.
				TWinControlItem.MetaTWinControlItem.Instance = new Elrevia.Vcl.Design.VCLSurface.TWinControlItem.MetaTWinControlItem();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.TWinControlItem).TypeHandle);
			}
			/// <summary>
			/// Factory that takes the same arguments as the TWinControlItem constructor.
			/// </summary>
			public virtual object Create(Elrevia.Vcl.Controls.TWinControl Control, [In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, Elrevia.Vcl.Design.VCLSurface.TVclDesignSurface ASurface) 
			{
				return new Elrevia.Vcl.Design.VCLSurface.TWinControlItem(Control, Designer, ASurface);
			}
		}
	}
}
