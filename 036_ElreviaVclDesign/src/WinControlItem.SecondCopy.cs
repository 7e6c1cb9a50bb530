/*
 * Presents a TWinControl as an item on a design surface. Containment, the container flag, child
 * enumeration, the client rectangle and child flipping are read from the wrapped control, while
 * marking, parenting, bounds, deletion and editing go straight to ControlItem. Each interface
 * member is an explicit implementation that calls a protected internal method of the same name, so
 * interface callers and subclasses run the same code. Child items are built through
 * VCLSurface.CreateItem with this item's Designer and surface field, and new items are built by
 * the nested factory.
 */
using Elrevia.Vcl;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
	internal class WinControlItem : ControlItem, IItem, IInternalItem, IWinControlProvider
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class WinControlItemFactory : ControlItem.ControlItemFactory
		{
			/// <summary>
			/// The factory instance is created first, then WinControlItem's class constructor is
			/// forced to run.
			/// </summary>
			static WinControlItemFactory()
			{
				aqp = new WinControlItemFactory();
				RuntimeHelpers.RunClassConstructor(typeof(WinControlItem).TypeHandle);
			}

			public WinControlItemFactory()
			{
				// Records WinControlItem as the runtime type this factory produces.
				FInstanceTypeHandle = typeof(WinControlItem).TypeHandle;
				FClassParent = aqq;
			}

			public virtual object CreateItem(TWinControl Control, [In] IDesigner Designer, DesignSurface ASurface)
			{
				object result = new WinControlItem(Control, Designer, ASurface);
				return result;
			}
		}

		/// <summary>
		/// Returns true in two cases. First, Instance owns the item's persistent directly, which is
		/// checked only when that component has no parent. Second, walking Parent links up from the
		/// persistent reaches Instance. Because the walk starts at the persistent itself, an item
		/// contains itself. For example, a button on a panel on a form: button, then panel, then
		/// form, which matches the form's item. A persistent that is not a Component always gives
		/// false.
		/// </summary>
		protected internal bool Contains([In] IItem Item)
		{
			MarshalByRefObject persistent = Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(Item);
			if (persistent is System.ComponentModel.Component)
			{
				IComponentLifecycle lifecycle = Elrevia.Delphi.Units.System.GetClassHelper(persistent as System.ComponentModel.Component, typeof(TComponentHelper)) as IComponentLifecycle;
				// The owned-components scan runs only here, but the parent walk below runs either
				// way.
				if (!lifecycle.HasParent())
				{
					int count = TComponentHelper.get_ComponentCount(Instance as System.ComponentModel.Component);
					for (int index = 0; index < count; index++)
					{
						if (object.Equals(TComponentHelper.get_Components(Instance as System.ComponentModel.Component, index), persistent))
						{
							return true;
						}
					}
				}
				TControl tControl = persistent as TControl;
				while (tControl != null)
				{
					if (object.Equals(tControl, Instance))
					{
						return true;
					}
					tControl = tControl.Parent;
				}
			}
			return false;
		}

		bool IItem.Contains(IItem Item)
		{
			return Contains(Item);
		}

		protected internal bool IsContainer()
		{
			// Tests bit 0 of ControlStyle: a value of 5 gives 5 & 1 = 1, which is true; a value of
			// 4 gives false.
			return ((int)(Instance as TWinControl).ControlStyle & 1) != 0;
		}

		bool IItem.IsContainer()
		{
			return IsContainer();
		}

		protected internal bool HasSelectableChildren()
		{
			// Returns false when the surface field is null, so there is no host to ask.
			return a != null && a.Host.HasSelectableChildren(Instance as System.ComponentModel.Component);
		}

		bool IItem.HasSelectableChildren()
		{
			return HasSelectableChildren();
		}

		protected internal TRect GetClientRect()
		{
			return (Instance as TWinControl).ClientRect;
		}

		TRect IItem.GetClientRect()
		{
			return GetClientRect();
		}

		protected internal IItem GetChildren(int Index)
		{
			// Index is passed unchecked to get_Controls; the valid range is 0 to GetChildCount() -
			// 1. Each call creates a new item object rather than reusing one.
			return Elrevia.Vcl.Design.Units.VCLSurface.CreateItem((MarshalByRefObject)(Instance as TWinControl).get_Controls(Index), Designer, a);
		}

		IItem IInternalItem.GetChildren(int Index)
		{
			return GetChildren(Index);
		}

		/// <summary>
		/// Counts the child controls of the wrapped control, which is the same list GetChildren
		/// indexes.
		/// </summary>
		protected internal int GetChildCount()
		{
			return (Instance as TWinControl).ControlCount;
		}

		int IInternalItem.GetChildCount()
		{
			return GetChildCount();
		}

		protected internal void FlipChildren()
		{
			(Instance as TWinControl).FlipChildren(false);
		}

		void IInternalItem.FlipChildren()
		{
			FlipChildren();
		}

		protected internal TWinControl GetWinControl()
		{
			return Instance as TWinControl;
		}

		TWinControl IWinControlProvider.GetWinControl()
		{
			return GetWinControl();
		}

		public WinControlItem(TWinControl Control, [In] IDesigner Designer, DesignSurface ASurface)
			: base(Control, Designer, ASurface)
		{
		}

		static WinControlItem()
		{
			// Makes sure VCLSurface's static initialisation has run before any WinControlItem is
			// used, because GetChildren depends on VCLSurface.CreateItem.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
		}

		/// <summary>
		/// This method and the members after it add no behaviour of their own. Each calls the
		/// ControlItem method so that it can back an explicit IItem or IInternalItem member.
		/// </summary>
		protected internal IComponentEditor GetEditor()
		{
			return base.GetEditor();
		}

		IComponentEditor IInternalItem.GetEditor()
		{
			return GetEditor();
		}

		protected internal bool GetMarked()
		{
			return base.GetMarked();
		}

		bool IInternalItem.GetMarked()
		{
			return GetMarked();
		}

		protected internal void SetMarked(bool Value)
		{
			base.SetMarked(Value);
		}

		void IInternalItem.SetMarked(bool Value)
		{
			SetMarked(Value);
		}

		protected internal IItem GetParent()
		{
			return base.GetParent();
		}

		IItem IItem.GetParent()
		{
			return GetParent();
		}

		/// <summary>
		/// GetParent is declared by both interfaces, and both explicit versions reach the same base
		/// method.
		/// </summary>
		IItem IInternalItem.GetParent()
		{
			return GetParent();
		}

		protected internal void SetParent([In] IItem Item)
		{
			base.SetParent(Item);
		}

		void IInternalItem.SetParent(IItem Item)
		{
			SetParent(Item);
		}

		protected internal void Show()
		{
			base.Show();
		}

		void IInternalItem.Show()
		{
			Show();
		}

		protected internal void ZOrder(bool Front)
		{
			base.ZOrder(Front);
		}

		void IInternalItem.ZOrder(bool Front)
		{
			ZOrder(Front);
		}

		protected internal void Delete()
		{
			base.Delete();
		}

		void IItem.Delete()
		{
			Delete();
		}

		protected internal TPoint GlobalToLocal([In] TPoint Point)
		{
			return base.GlobalToLocal(Point);
		}

		TPoint IItem.GlobalToLocal(TPoint Point)
		{
			return GlobalToLocal(Point);
		}

		protected internal TPoint LocalToGlobal([In] TPoint Point)
		{
			return base.LocalToGlobal(Point);
		}

		TPoint IItem.LocalToGlobal(TPoint Point)
		{
			return LocalToGlobal(Point);
		}

		protected internal bool Equals([In] IItem Item)
		{
			return base.Equals(Item);
		}

		bool IItem.Equals(IItem Item)
		{
			return Equals(Item);
		}

		protected internal TRect GetBoundsRect()
		{
			return base.GetBoundsRect();
		}

		TRect IItem.GetBoundsRect()
		{
			return GetBoundsRect();
		}

		protected internal TRect GetExtendedRect()
		{
			return base.GetExtendedRect();
		}

		TRect IItem.GetExtendedRect()
		{
			return GetExtendedRect();
		}

		protected internal void SetBoundsRect([In] TRect Value)
		{
			base.SetBoundsRect(Value);
		}

		void IItem.SetBoundsRect(TRect Value)
		{
			SetBoundsRect(Value);
		}

		protected internal bool Selectable()
		{
			return base.Selectable();
		}

		bool IItem.Selectable()
		{
			return Selectable();
		}

		/// <summary>
		/// Validation and editing before deletion are left entirely to ControlItem.
		/// </summary>
		protected internal void ValidateDeletable()
		{
			base.ValidateDeletable();
		}

		void IItem.ValidateDeletable()
		{
			ValidateDeletable();
		}

		protected internal void Edit()
		{
			base.Edit();
		}

		void IItem.Edit()
		{
			Edit();
		}
	}
}
