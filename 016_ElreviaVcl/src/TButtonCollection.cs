/*
 * Holds the buttons of one TButtonCategory and keeps the owning TCategoryButtons control in step
 * with them. The control is reached through the chain category, Categories, ButtonGroup. That
 * chain supplies the item class at construction and the target for redraws in Update. Notify uses
 * it to clear stale references before TItemCollection's own handling runs. The nested factory
 * creates instances and links itself to the TItemCollection factory.
 */
namespace Elrevia.Vcl
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	[TUnitNameAttribute("Elrevia.Vcl.CategoryButtons")]
	public partial class TButtonCollection : TItemCollection
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ButtonCollectionFactory : TItemCollection.ItemCollectionFactory
		{
			public ButtonCollectionFactory()
			{
				FInstanceTypeHandle = typeof(TButtonCollection).TypeHandle;
				FClassParent = TItemCollection.ItemCollectionFactory.bbt;
			}
			static ButtonCollectionFactory()
			{
				bbv = new TButtonCollection.ButtonCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonCollection).TypeHandle);
			}
			public virtual System.Object CreateButtonCollection([In] TButtonCategory ACategory)
			{
				object a = new TButtonCollection(ACategory);
				return a;
			}
		}
		internal TButtonItem GetItem(int Index)
		{
			TButtonItem a = (base.GetItem(Index) as TButtonItem);
			return a;
		}
		internal void SetItem(int Index, [In] TButtonItem Value)
		{
			base.SetItem(Index, Value);
		}
		protected internal override System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject a = FCategory;
			return a;
		}
		protected internal override void Update(TCollectionItem Item)
		{
			base.Update(Item);
			// Redraws only when neither this collection nor the category list has an update batch
			// open. A single changed button is redrawn alone, while a null Item, meaning a change
			// to the whole collection, resizes and redraws everything.
			if (this.UpdateCount == 0 && FCategory.Categories.UpdateCount == 0)
			{
				var a = FCategory.Categories.ButtonGroup;
				if (!(a.FIgnoreUpdate))
				{
					if (Item != null)
					{
						a.UpdateButton((TButtonItem)Item);
					}
					else
					{
						a.Resize();
						a.UpdateAllButtons();
					}
				}
			}
		}
		protected internal override void Notify(TCollectionItem Item, TCollectionNotification Action)
		{
			const int csDestroying = 8;
			// For every action except adding, the control's down, drag, hot, selected and focused
			// references that point at the item are cleared, so none outlives the button. This is
			// skipped while the control is being destroyed (ComponentState bit 8). The selection
			// goes through the SelectedItem setter; the others are cleared on the fields directly.
			if (Action != TCollectionNotification.cnAdded && FCategory != null)
			{
				var a = FCategory.Categories.ButtonGroup;
				if (((int)TComponentHelper.get_ComponentState(a) & csDestroying) == 0)
				{
					if (System.Object.Equals(Item, a.FDownButton))
					{
						a.FDownButton = null;
					}
					if (System.Object.Equals(Item, a.FDragButton))
					{
						a.FDragButton = null;
					}
					if (System.Object.Equals(Item, a.FHotButton))
					{
						a.FHotButton = null;
					}
					if (System.Object.Equals(Item, a.FSelectedItem))
					{
						a.SelectedItem = null;
					}
					if (System.Object.Equals(Item, a.FFocusedItem))
					{
						a.FFocusedItem = null;
					}
				}
			}
			base.Notify(Item, Action);
		}
		/// <summary>
		/// ACategory must already belong to a categories collection with a button group, because
		/// the item class is read through that chain for the base constructor.
		/// </summary>
		public TButtonCollection([In] TButtonCategory ACategory) : base(ACategory.Categories.ButtonGroup.GetButtonItemClass())
		{
			FCategory = ACategory;
		}
		public TButtonItem Add()
		{
			TButtonItem a = (base.Add() as TButtonItem);
			return a;
		}
		public TButtonItem AddItem(TButtonItem Item, int Index)
		{
			TButtonItem a;
			if (Item == null)
			{
				a = (FCategory.Categories.ButtonGroup.GetButtonItemClass().__n44d8890f883820620ec58307(this) as TButtonItem);
			}
			else
			{
				a = Item;
			}
			if (a != null)
			{
				a.Collection = this;
				if (Index < 0)
				{
					Index = base.Count - 1;
				}
				a.Index = Index;
			}
			return a;
		}
		public TButtonItem Insert(int Index)
		{
			TButtonItem a = AddItem(null, Index);
			return a;
		}
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TButtonItem this[int Index]
		{
			get
			{
				TButtonItem a = GetItem(Index);
				return a;
			}
			[param: In]
			set
			{
				SetItem(Index, value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TButtonCategory Category
		{
			get
			{
				TButtonCategory a = FCategory;
				return a;
			}
		}
		static TButtonCollection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}
	}
}
