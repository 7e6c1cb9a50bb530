using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	using System.Runtime.CompilerServices;
	#region Delphi Classes as C# Classes
	/// <summary>
	/// Extending TActionBarStyle to allow us to "plug in" our own specialized menu/button classes
	/// to fill the bill.  The new controls are responsible for implementing XP-Style rendering.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.XPStyleActnCtrls")]
	public partial class TXPStyleActionBars : TActionBarStyleEx
	{
		public override TCustomActionBarColorMap.s GetColorMapClass(TCustomActionBar ActionBar)
		{
			TCustomActionBarColorMap.s result;
			result = TXPColorMap.bm.gp;
			return result;
		}
		/// <summary>
		///This is the crux of the matter -- each time we need a new control,
		///this method will get called so that we can return our own "souped up"
		///class instead of what we used to provide.
		/// </summary>
		public override TCustomActionControl.z GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem)
		{
			TCustomActionControl.z result;
			if (ActionBar is TCustomActionToolBar)
			{
				// An item with child items becomes a drop-down button, even when its action is a
				// list action.
				if (AnItem.HasItems)
					result = TXPStyleDropDownBtn.ci.hk;
				else
				{
					// List actions on a toolbar get a combo control instead of a button.
					if ((AnItem.Action is TStaticListAction) || (AnItem.Action is TVirtualListAction))
						result = TCustomComboControl.br.gu;
					else
						result = TXPStyleButton.ch.hj;
				}
			}
			else
			{
				if (ActionBar is TCustomActionMainMenuBar)
					result = TXPStyleMenuButton.ce.hg;
				else
				{
					if (ActionBar is TCustomizeActionToolBar)
					{
						TCustomizeActionToolBar Bar = (TCustomizeActionToolBar)ActionBar;
						// Only children of the root menu's AdditionalItem become add/remove items;
						// with no root menu, every item is an ordinary menu item.
						if ((Bar.RootMenu == null) || (AnItem.ParentItem != ((TCustomizeActionToolBar)Bar.RootMenu).AdditionalItem))
							result = TXPStyleMenuItem.cd.hf;
						else
							result = TXPStyleAddRemoveItem.ck.hm;
					}
					else
					{
						if (ActionBar is TCustomActionPopupMenu)
							result = TXPStyleMenuItem.cd.hf;
						else
							result = TXPStyleButton.ch.hj;
					}
				}
			}
			return result;
		}

		public override TCustomActionPopupMenu.bk GetPopupClass(TCustomActionBar ActionBar)
		{
			TCustomActionPopupMenu.bk result;
			// Toolbars get the customize popup, and every other bar gets the plain XP popup menu.
			if (ActionBar is TCustomActionToolBar)
				result = TXPStyleCustomizePopup.cj.hl;
			else
				result = TXPStylePopupMenu.cf.hh;
			return result;
		}

		public override TCustomAddRemoveItem.bb GetAddRemoveItemClass(TCustomActionBar ActionBar)
		{
			TCustomAddRemoveItem.bb result;
			result = TXPStyleAddRemoveItem.ck.hm;
			return result;
		}

		public override string GetStyleName()
		{
			string result;
			result = "XP Style";
			return result;
		}

		public override TCustomToolScrollBtn.bc GetScrollBtnClass()
		{
			TCustomToolScrollBtn.bc result;
			result = TXPStyleToolScrollBtn.cl.hn;
			return result;
		}
	}
	#endregion
}
