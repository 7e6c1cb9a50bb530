/*
 * Nodes that show menus and menu items in the designer's structure tree. Children are kept in menu
 * index order rather than sorted. Menu item nodes show separators with a readable caption. They
 * also allow drag and drop within one menu, moving an item to a target's parent and position.
 */
using System;
using Elrevia.Vcl.Design.TreeIntf;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Design.StdReg
{
	internal partial class TMenuSprig : TComponentSprig
	{
		/// <summary>
		/// Returning true keeps child nodes in index order rather than sorted.
		/// </summary>
		public override bool SortByIndex()
		{
			return true;
		}
		public TMenuSprig(MarshalByRefObject AItem) : base(AItem) {}
		public TMenuSprig(MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner) {}
		public TMenuSprig() {}
	}
	internal partial class TMenuItemSprig : TComponentSprig
	{
		public override bool SortByIndex()
		{
			return true;
		}
		public override int ItemIndex()
		{
			// MenuIndex is the item's position among its siblings, and it sets the node's order.
			return ((this.Item as TMenuItem).MenuIndex);
		}
		public override String Caption()
		{
			String Result = (this.Item as TMenuItem).Caption;
			// A separator's "-" caption is replaced by a localized caption before the name is
			// added.
			if ((Result) == "-") Result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.StdReg:SSeparatorCaption");
			Result = base.CaptionFor(Result, UniqueName(), "");
			return Result;
		}
		public override bool DragDropTo(Elrevia.Vcl.Design.TreeIntf.TSprig AParent)
		{
			bool Result = false;
			// Drops are accepted only onto another menu item node, and never onto the node itself.
			if (AParent is TMenuItemSprig && !(System.Object.Equals(AParent, this)))
			{
				// When the target has a different parent, the item is moved under that parent
				// first, then takes the target's MenuIndex, which places it at the target's
				// position.
				if (!(System.Object.Equals((AParent.Item as TMenuItem).Parent , (this.Item as TMenuItem).Parent)))
				{
					(this.Item as TMenuItem).Parent.Remove (this.Item as TMenuItem);
					(AParent.Item as TMenuItem).Parent.Add (this.Item as TMenuItem);
				}
				(this.Item as TMenuItem).MenuIndex = (AParent.Item as TMenuItem).MenuIndex;
				Result = true;
			}
			return Result;
		}
		public override bool DragOverTo(Elrevia.Vcl.Design.TreeIntf.TSprig AParent)
		{
			// Dragging is allowed only over items that share the same parent menu.
			return (AParent is TMenuItemSprig && System.Object.Equals((AParent.Item as TMenuItem).GetParentMenu() , (this.Item as TMenuItem).GetParentMenu()));
		}
		public TMenuItemSprig(MarshalByRefObject AItem) : base(AItem) {}
		public TMenuItemSprig(MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner) {}
		public TMenuItemSprig() {}
	}
}
