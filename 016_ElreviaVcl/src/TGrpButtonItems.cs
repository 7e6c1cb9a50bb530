using System;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
	namespace ButtonGroup
	{
		#region Collection helper class declarations

		/// <remarks>
		///   <para><c>TGrpButtonItems</c> objects are collections of <c>TButtonGroup</c> items. Use <c>TGrpButtonItems</c> to get, set, add, clear, or delete items.</para>
		/// </remarks>
		public partial class TGrpButtonItems : TCollection
		{
			#region Property accessors

			internal TGrpButtonItem GetButtonItem(int Index)
			{
				// Returns null when the item at Index is not a TGrpButtonItem instead of throwing.
				return GetItem(Index) as TGrpButtonItem;
			}

			internal void SetButtonItem(int Index, [In] TGrpButtonItem Value)
			{
				SetItem(Index, (TCollectionItem) Value);
			}

			#endregion

			#region Virtual methods

			protected override MarshalByRefObject GetOwner()
			{
				// The owner is the button group, which may be null when the collection has none.
				return ccd;
			}

			protected override void Update(TCollectionItem Item)
			{
				// Does nothing while inside BeginUpdate/EndUpdate or while the group's ccn flag is
				// set, so a batch of changes ends in one refresh.
				if (UpdateCount == 0 && !ccd.FIgnoreUpdate)
				{
					// A single changed item repaints only its own button; a null Item means the
					// whole collection changed.
					if (Item != null)
					{
						ccd.UpdateButton(Item.Index);
					}
					else
					{
						TCollectionItem oldItem;
						// cce holds the ID of the item that was selected when BeginUpdate started;
						// -1 means none was selected.
						if (cce != -1)
							oldItem = FindItemID(cce);
						else
							oldItem = null;

						// If the selected item was deleted during the update, both n and m are
						// cleared to -1.
						if (oldItem == null)
						{
							ccd.FItemIndex = -1;
							ccd.FFocusIndex = -1;
						}
						else if ((ccd.ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
							ccd.FItemIndex = oldItem.Index;
						
						// Resize runs before the repaint so that buttons are drawn with the new
						// layout.
						ccd.Resize();
						ccd.UpdateAllButtons();
					}
				}
			}

			#endregion
			
			#region Other methods

			/// <summary>
			///   <para>Adds a new item to the collection of buttons in the container.</para>
			/// </summary>
			/// <returns>
			///   <para>The item added.</para>
			/// </returns>
			/// <remarks>
			///   <para>Use <c>Add</c> to insert a new item into the collection.</para>
			/// </remarks>
			public TGrpButtonItem Add()
			{
				return base.Add() as TGrpButtonItem;
			}

			/// <summary>
			///   <para>Adds a button to the collection of buttons in the container.</para>
			/// </summary>
			/// <param name="Item">
			///   <para>The button group item to add. If it is <c>null</c>, a new button is created using the <c>CreateButton</c> method.</para>
			/// </param>
			/// <param name="Index">
			///   <para>A value in the items array that specifies where to insert the new item. To add the item to the end of the array, set Index to -1.</para>
			/// </param>
			/// <returns>
			///   <para>The new button.</para>
			/// </returns>
			/// <remarks>
			///   <para>MyItems.Insert(2) is equivalent to MyItems.AddItem(null, 2).</para>
			/// </remarks>
			public TGrpButtonItem AddItem(TGrpButtonItem Item, int Index)
			{
				TGrpButtonItem result;
				// With no group, a null Item cannot be created, so the method returns null.
				if (Item == null && ccd != null)
					result = ccd.CreateButton();
				else
					result = Item;

				if (result != null)
				{
					result.Collection = this;
					// A negative Index means the item stays at the end; after the item joins the
					// collection, Count - 1 is its own index.
					if (Index < 0)
						Index = Count - 1;
					result.Index = Index;
				}

				return result;
			}

			/// <summary>
			///   <para>Use <c>BeginUpdate</c> and <c>EndUpdate</c> to prevent updates from being generated as a collection's item properties are changed.</para>
			/// </summary>
			public override void BeginUpdate()
			{
				// Only the outermost BeginUpdate saves the selection; nested calls keep the saved
				// ID.
				if (UpdateCount == 0)
				{
					// The ID is saved instead of the index because the index can change while the
					// update runs.
					if (ccd.ItemIndex != -1)
						cce = this[ccd.ItemIndex].ID;
					else
						cce = -1;
				}

				base.BeginUpdate();
			}

			/// <summary>
			///   <para>Inserts a new button in the collection.</para>
			/// </summary>
			/// <param name="Index">
			///   <para>The index of the button before which a new button should be inserted.</para>
			/// </param>
			/// <returns>
			///   <para>The new button inserted.</para>
			/// </returns>
			/// <remarks>
			///   <para>This method inserts a new item into the collection (<c>Items</c> property of the container) before the specified index.</para>
			/// </remarks>
			public TGrpButtonItem Insert(int Index)
			{
				// A null item makes AddItem create the button through the group.
				return AddItem(null, Index);
			}

			#endregion

			#region Indexer properties

			/// <summary>
			///   <para>Gets or sets the button item at the specified index.</para>
			/// </summary>
			[IndexerName("Items")]
			[Browsable(false)]
			public new TGrpButtonItem this[int Index] {
				get {
					return GetButtonItem(Index);
				}

				[param: In]
				set {
					SetButtonItem(Index, value);
				}
			}

			#endregion

			#region Plain properties

			/// <summary>
			///   <para>Container holding the collection of button items in the <c>TButtonGroup</c>.</para>
			/// </summary>
			[Browsable(false)]
			public TButtonGroup ButtonGroup {
				get {
					return ccd;
				}
			}

			#endregion
		}

		public partial class TGrpButtonItems : TCollection
		{
			static TGrpButtonItems()
			{
				// Perform class construction for our parent classes
				RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
			}
			
			#region Delegate class for type TGrpButtonItems

			[CLSCompliant(false)]
			[ComVisible(false)]
			public partial class ty : TCollection.MetaTCollection
			{
				public ty()
				{
					// Initialize the fields inherited from System.Object
					FInstanceTypeHandle = typeof (TGrpButtonItems).TypeHandle;

					// Initialize the fields inherited from Elrevia.Vcl.Classes.TCollection
					FClassParent = TCollection.MetaTCollection.Instance;
				}

			    /// <summary>
			    /// Creates the record once and stores it in cyq before running the collection's
			    /// class constructor.
			    /// </summary>
			    static ty()
			    {
					cyq = new TGrpButtonItems.ty();
					RuntimeHelpers.RunClassConstructor(typeof (TGrpButtonItems).TypeHandle);
			    }

                /// <summary>
                /// Builds the collection bound to the given button group.
                /// </summary>
                public virtual object __n44d8890f883820620ec58307([In] TButtonGroup ButtonGroup)
				{
					return new TGrpButtonItems(ButtonGroup);
				}
			}

			#endregion Delegate class for type TGrpButtonItems
		}

		#endregion
	}

}
