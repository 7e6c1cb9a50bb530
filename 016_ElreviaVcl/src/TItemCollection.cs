/*
 * Serves as the common base for the category and button collections and adds one rule to
 * TCollection: when a button or category is deleted or extracted, the owning TCategoryButtons
 * control must stop selecting or focusing it. The nested factory creates plain instances and is
 * linked below the TCollection factory.
 */
namespace Elrevia.Vcl.CategoryButtons
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	[TUnitNameAttribute("Elrevia.Vcl.CategoryButtons")]
	public class TItemCollection : TCollection
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ItemCollectionFactory : TCollection.MetaTCollection
		{
			public ItemCollectionFactory()
			{
				FInstanceTypeHandle = typeof(TItemCollection).TypeHandle;
				FClassParent = TCollection.MetaTCollection.Instance;
			}
			static ItemCollectionFactory()
			{
				bbt = new TItemCollection.ItemCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TItemCollection).TypeHandle);
			}
			public virtual System.Object CreateItemCollection([TAliasType(typeof(TCollectionItem.CollectionItemClassRef))] TCollectionItem.CollectionItemClassRef ItemClass)
			{
				object a = new TItemCollection(ItemClass);
				return a;
			}
		}
		protected internal override void Notify(TCollectionItem Item, TCollectionNotification Action)
		{
			base.Notify(Item, Action);
			if (Action != TCollectionNotification.cnExtracting && Action != TCollectionNotification.cnDeleting)
			{
				return;
			}
			TCategoryButtons a;
			// The owning control is found through the item itself; any item that is not a
			// TButtonItem is treated as a TButtonCategory.
			if (Item is TButtonItem)
			{
				a = (Item as TButtonItem).ButtonGroup;
			}
			else
			{
				a = (Item as TButtonCategory).Categories.ButtonGroup;
			}
			// Focus is cleared together with the selection when the leaving item was the
			// selected one, and also whenever the leaving item holds the focus.
			if (System.Object.Equals(a.SelectedItem, Item))
			{
				a.SelectedItem = null;
				a.FocusedItem = null;
			}
			if (System.Object.Equals(a.FocusedItem, Item))
			{
				a.FocusedItem = null;
			}
		}
		/// <summary>
		/// Runs the CategoryButtons unit's class constructor before this class is used.
		/// </summary>
		static TItemCollection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}
		public TItemCollection([TAliasType(typeof(TCollectionItem.CollectionItemClassRef))] TCollectionItem.CollectionItemClassRef ItemClass) : base(ItemClass)
		{
		}
	}
}
