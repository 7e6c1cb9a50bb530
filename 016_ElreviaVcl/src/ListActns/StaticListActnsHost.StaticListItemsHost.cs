/*
 * Mirrors changes in a static list action's item collection onto the controls linked to that
 * action. When an active action's item is added, deleted or updated, each client that is a
 * TCustomComboBoxEx or TCustomListView gets the matching change, copying Caption, ImageIndex and
 * Data. Items are matched by index, so each client's list must keep the same order and count as
 * this collection.
 */
namespace Elrevia.Vcl.ListActns
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.WinUtils;
    using Classes = Elrevia.Vcl.Classes;
    using ComCtrls = Elrevia.Vcl.ComCtrls;

    /// <summary>TStaticListItems implements controlling standard items</summary>
    public partial class TStaticListItems : TListControlItems
    {
		/// <summary>Notify event handler for collection items</summary>
		/// <param name="Item">Associate collection item</param>
		/// <param name="Action">Collection notification action</param>
		protected override void Notify(Elrevia.Vcl.Classes.TCollectionItem Item, Elrevia.Vcl.Classes.TCollectionNotification Action)
		{
			int I = 0;
			Elrevia.Vcl.Controls.TWinControlActionLink Link = null;
			switch (Action)
			{
				// A new item is appended with Add, so it lands at each client's end; it matches
				// the collection index only when the new item is also last in the collection.
				case Elrevia.Vcl.Classes.TCollectionNotification.cnAdded:
					if ((this.FAction != null) && this.FAction.Active)
					{
						for (I = 0; I < this.FAction.Clients.Count; I++)
						{
							Link = this.FAction.Clients[I] as Elrevia.Vcl.Controls.TWinControlActionLink;
							// Every client of a list action is a windowed control linked through a
							// TListActionLink (a TWinControlActionLink).
							if (Link.FClient is Elrevia.Vcl.ComCtrls.TCustomComboBoxEx)
							{
								Elrevia.Vcl.ComCtrls.TCustomComboBoxEx Combo = (Elrevia.Vcl.ComCtrls.TCustomComboBoxEx)Link.FClient;
								// Combo boxes get the new entry through ItemsEx, whose items carry
								// an image index and data.
								Elrevia.Vcl.ComCtrls.TComboExItem NewItem = Combo.ItemsEx.Add();
								NewItem.Caption = ((TListControlItem)Item).Caption;
								NewItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
								NewItem.Data = ((TListControlItem)Item).Data;
							}
							else if (Link.FClient is Elrevia.Vcl.ComCtrls.TCustomListView)
							{
								Elrevia.Vcl.ComCtrls.TListItem NewItem = ((Elrevia.Vcl.ComCtrls.TCustomListView)Link.FClient).Items.Add();
								NewItem.Caption = ((TListControlItem)Item).Caption;
								NewItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
								NewItem.Data = ((TListControlItem)Item).Data;
							}
						}
					}
					break;

				// Removal runs on cnDeleting, while Item.Index still holds the item's position, so
				// the same index finds the matching client entry. Other notification kinds are
				// ignored.
				case Elrevia.Vcl.Classes.TCollectionNotification.cnDeleting:
					if ((this.FAction != null) && this.FAction.Active)
					{
						for (I = 0; I < this.FAction.Clients.Count; I++)
						{
							Link = this.FAction.Clients[I] as Elrevia.Vcl.Controls.TWinControlActionLink;
							if (Link.FClient is Elrevia.Vcl.ComCtrls.TCustomComboBoxEx)
								((Elrevia.Vcl.ComCtrls.TCustomComboBoxEx)Link.FClient).Items.Delete(Item.Index);
							else if (Link.FClient is Elrevia.Vcl.ComCtrls.TCustomListView)
								((Elrevia.Vcl.ComCtrls.TCustomListView)Link.FClient).Items.Delete(Item.Index);
						}
					}
					break;
			}
		}


		/// <summary>Update event handler for collection items</summary>
		/// <param name="Item">Associate collection item</param>
		protected override void Update(Elrevia.Vcl.Classes.TCollectionItem Item)
		{
			int I = 0;
			Elrevia.Vcl.Controls.TWinControlActionLink Link = null;

			// Clients are synced only for a single, non-null item and not while the action is
			// loading, so an update with a null Item leaves clients unchanged.
			base.Update(Item);
			if ((this.FAction != null) && (Item != null) && this.FAction.Active && !this.FAction.Loading)
			{
				for (I = 0; I < this.FAction.Clients.Count; I++)
				{
					Link = this.FAction.Clients[I] as Elrevia.Vcl.Controls.TWinControlActionLink;
					if (Link.FClient is Elrevia.Vcl.ComCtrls.TCustomComboBoxEx)
					{
						Elrevia.Vcl.ComCtrls.TCustomComboBoxEx Combo = (Elrevia.Vcl.ComCtrls.TCustomComboBoxEx)Link.FClient;
						// The client entry is rewritten in place, not re-added; for example,
						// editing collection item 2 overwrites combo item 2.
						Elrevia.Vcl.ComCtrls.TComboExItem NewItem = Combo.ItemsEx[Item.Index];
						NewItem.Caption = ((TListControlItem)Item).Caption;
						NewItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
						NewItem.Data = ((TListControlItem)Item).Data;
					}
					else if (Link.FClient is Elrevia.Vcl.ComCtrls.TCustomListView)
					{
						Elrevia.Vcl.ComCtrls.TListItem NewItem = ((Elrevia.Vcl.ComCtrls.TCustomListView)Link.FClient).Items[Item.Index];
						NewItem.Caption = ((TListControlItem)Item).Caption;
						NewItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
						NewItem.Data = ((TListControlItem)Item).Data;
					}
				}
			}
		}
    }
}
