/*
 * Keeps the client controls of a static list action in step with this item collection. When an
 * item is added, deleted or updated, each client linked to FStaticListAction gets the matching
 * change to its own rows. Only TCustomComboBoxEx and TCustomListView clients are updated; other
 * clients are passed over. Rows are matched by index, so client row i stands for item i, and any
 * change that breaks this order puts the clients out of step.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ListActns")]
	public partial class TStaticListItems : Elrevia.Vcl.TListControlItems
	{
		[System.CLSCompliant(false), ComVisible(false)]
		public partial class MetaClass : Elrevia.Vcl.TListControlItems.uf
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TStaticListItems).TypeHandle;
				this.FClassParent = TListControlItems.uf.bba;
			}
			
			
			/// <summary>
			/// Builds the single instance kept in bbf and runs the class's static constructor.
			/// </summary>
			static MetaClass()
			{
				bbf = new TStaticListItems.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStaticListItems).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.MetaTCollectionItem))] TCollectionItem.MetaTCollectionItem ItemClass)
			{
				object Result = new TStaticListItems(AOwner, ItemClass);
				return Result;
			}
		} // class MetaClass

		protected internal override void Notify(Elrevia.Vcl.TCollectionItem Item, TCollectionNotification Action)
		{
			switch (Action)
			{
			    case TCollectionNotification.cnAdded:
			    {
					// Both cases act only when an action is attached and active. An added item
					// becomes a new row appended to each client, carrying the item's caption,
					// image index and data.
					if ((this.FStaticListAction != null) && this.FStaticListAction.Active)
					{
						{
							int First = 0;
							int Count = this.FStaticListAction.Clients.Count;
							int I = First;
							if ( Count > I ) do
							{
								{
									TListActionLink Link = this.FStaticListAction.Clients.get_Items(I) as TListActionLink;
									if (Link.FClient is TCustomComboBoxEx)
									{
										TCustomComboBoxEx ComboBox = (TCustomComboBoxEx) Link.FClient;
										TComboExItem ComboItem = ComboBox.ItemsEx.Add();
										ComboItem.Caption = (Item as TListControlItem).Caption;
										ComboItem.ImageIndex = (Item as TListControlItem).ImageIndex;
										ComboItem.Data = (Item as TListControlItem).Data;
									}
									else
									{
										if (Link.FClient is TCustomListView)
										{
											TListItem ListItem = (Link.FClient as TCustomListView).Items.Add();
											ListItem.Caption = (Item as TListControlItem).Caption;
											ListItem.ImageIndex = (Item as TListControlItem).ImageIndex;
											ListItem.Data = (Item as TListControlItem).Data;
										}
									}
								}
								++I;
							} while (I != Count);
						}
					}
				}
				break;
			    case TCollectionNotification.cnDeleting:
			    {
					// A deleted item removes the client row at the same index. For the combo box
					// this goes through Items, whose collection is ItemsEx.
					if ((this.FStaticListAction != null) && this.FStaticListAction.Active)
					{
						{
							int First = 0;
							int Count = this.FStaticListAction.Clients.Count;
							int I = First;
							if ( Count > I ) do
							{
								{
									TListActionLink Link = this.FStaticListAction.Clients.get_Items(I) as TListActionLink;
									if (Link.FClient is TCustomComboBoxEx)
									{
										(Link.FClient as TCustomComboBoxEx).Items.Delete(Item.Index);
									}
									else
									{
										if (Link.FClient is TCustomListView)
										{
											(Link.FClient as TCustomListView).Items.Delete(Item.Index);
										}
									}
								}
								++I;
							} while (I != Count);
						}
					}
				}
				break;
			}
		}

		protected internal override void Update(Elrevia.Vcl.TCollectionItem Item)
		{
			// After the inherited update, copies the item's caption, image index and data into
			// each client's row at the same index. Nothing happens with no action, a null Item, an
			// inactive action, or while the action is loading.
			base.Update(Item);
			if (((this.FStaticListAction == null) || (Item == null)) || (!this.FStaticListAction.Active || this.FStaticListAction.Loading))
			{
				return;
			}
			{
				int First = 0;
				TListActionLink Link;
				int Count = this.FStaticListAction.Clients.Count;
				int I = First;
				if ( Count > I ) do
				{
					{
						Link = this.FStaticListAction.Clients.get_Items(I) as TListActionLink;
						if (Link.FClient is TCustomComboBoxEx)
						{
							TCustomComboBoxEx ComboBox = (TCustomComboBoxEx) Link.FClient;
							TListControlItem ComboItem = ComboBox.ItemsEx[Item.Index];
							ComboItem.Caption = (Item as TListControlItem).Caption;
							ComboItem.ImageIndex = (Item as TListControlItem).ImageIndex;
							ComboItem.Data = (Item as TListControlItem).Data;
						}
						else
						{
							if (Link.FClient is TCustomListView)
							{
								Elrevia.Vcl.TListItem ListItem = (Link.FClient as TCustomListView).Items[Item.Index];
								ListItem.Caption = (Item as TListControlItem).Caption;
								ListItem.ImageIndex = (Item as TListControlItem).ImageIndex;
								ListItem.Data = (Item as TListControlItem).Data;
							}
						}
					}
					++I;
				} while (I != Count);
			}
		}

		static TStaticListItems()
		{
			// Makes the ListActns unit's static constructor run before this class is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ListActns).TypeHandle);
		}
		
		public TStaticListItems(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.MetaTCollectionItem))] TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass)
		{
		}
	} // class TStaticListItems

}
