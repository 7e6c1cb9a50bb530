/*
 * Defines the data model of a category-button control: TButtonCategory items live in a
 * TButtonCategories collection, and each category owns a TButtonCollection of TButtonItem entries.
 * Setters raise Changed only on a real change. TButtonCollection.Update forwards changes to the
 * TCategoryButtons control: one button for an item change, a resize plus full refresh otherwise.
 * Notify clears the control's references to an item that is leaving, and disposing a category
 * clears the selection first if it belongs there. Building a collection needs the category to be
 * attached to categories with a ButtonGroup already set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Tabs;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.CategoryButtons
{
	public partial class TButtonItem : TCollectionItem
	{
		/// <summary>
		/// ImageIndex starts at -1 rather than 0.
		/// </summary>
		public TButtonItem(TCollection Collection) : base(Collection) {FImageIndex = -1;}
		
		static TButtonItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Copies caption, image index, hint and both data slots through the setters. OnClick is
		/// not copied. Sources of other types go to the base Assign.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if ((Source as TButtonItem) != null)
			{
				this.Caption = (Source as TButtonItem).Caption;
				this.ImageIndex = (Source as TButtonItem).ImageIndex;
				this.Hint = (Source as TButtonItem).Hint;
				this.Data = (Source as TButtonItem).Data;
				this.InterfaceData = (Source as TButtonItem).InterfaceData;
			}
			else
				base.Assign(Source);
		}
		
		internal int FImageIndex;
		
		internal string FCaption;
		
		internal object FData;
		
		internal string FHint;
		
		internal object FInterfaceData;
		
		internal TNotifyEvent FOnClick;
		
		/// <summary>
		/// Null and empty are treated as equal, so changing null to "" raises no Changed.
		/// </summary>
		internal void SetCaption(System.String Value) {
      if ((FCaption ?? "") != (Value ?? "")) {
         FCaption = Value;
         Changed(false);
      }
   }
		
		internal void SetImageIndex(int Value) {
      if (FImageIndex != Value) {
         FImageIndex = Value;
         Changed(false);
      }
   }
		
		/// <summary>
		/// Walks item, category, categories, control. Each link must be set, which holds once the
		/// item sits in a category's collection.
		/// </summary>
		internal TCategoryButtons GetButtonGroup() {
      return this.Category.Categories.ButtonGroup;
   }
		
		internal TButtonCategory GetCategory() {
      return (Collection as TButtonCollection).Category;
   }
		
		[Browsable(false)]
    public object Data {
		
		get {
			return FData;}
			
		set {
			FData = value;}}
		
		[Browsable(false)]
    public object InterfaceData {
		
		get {
			return FInterfaceData;}
			
		set {
			FInterfaceData = value;}}
		
		public void ScrollIntoView() {
      this.ButtonGroup.ScrollIntoView(this);
   }
		
		[Browsable(false)]
    public TButtonCategory Category {
		
		get {
			return GetCategory();}}
		
		protected override System.String GetDisplayName() {
      String c;
      c = Caption;
      if (String.IsNullOrEmpty(c)) c = base.GetDisplayName();
      return c;
   }
		
		[Browsable(true)]
    public System.String Caption {
		
		get {
			return FCaption;}
			
		set {
			SetCaption(value);}}
		
		[Browsable(true)]
    public System.String Hint {
		
		get {
			return FHint;}
			
		set {
			FHint = value;}}
		
		[TImageIndex]
    [Browsable(true)]
    public int ImageIndex {
		
		get {
			return FImageIndex;}
			
		set {
			SetImageIndex(value);}}
		
		[Browsable(true)]
    public TCategoryButtons ButtonGroup {
		
		get {
			return GetButtonGroup();}}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick() {
      return FOnClick;
   }
		
		[MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value) {
      FOnClick = Value;
   }
		
		/// <summary>
		/// A single handler slot: add overwrites it, and remove clears it only if the same delegate
		/// instance is stored.
		/// </summary>
		public event TNotifyEvent OnClick {
      [MethodImpl(MethodImplOptions.Synchronized)] add {
         set_OnClick(value);
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)] remove {
         if ((object)get_OnClick() == (object)value) set_OnClick(null);
      }
   }}

	public partial class TButtonCategory : TCollectionItem
	{
		/// <summary>
		/// base(Collection) runs first, so Categories is available when the owned TButtonCollection
		/// asks for the control's item class. The colour comes from ed.a at index Unit.dja, which
		/// then advances and wraps. For example, dja 9 gives ed.a[9], and dja then becomes 10 and
		/// resets to 0, so successive categories cycle through indexes 0 to 9.
		/// </summary>
		public TButtonCategory(TCollection Collection) : base(Collection)
		{
			this.FGradientColor = (TColor) 536870911;
			this.FTextColor = (TColor)(-16777208);
			this.FItems = new TButtonCollection(this);
			this.FColor = ed.a[Unit.dja];
			Unit.dja = Unit.dja + 1;
			if (Unit.dja >= 10) Unit.dja = 0;
		}
		
		static TButtonCategory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Clears the control's SelectedItem when it belongs to this category, before the
				// items are freed, so the control does not keep a reference to a freed item.
				if ((this.Categories != null) && (this.Categories.ButtonGroup != null) && (this.Categories.ButtonGroup.SelectedItem != null) && object.Equals(this.Categories.ButtonGroup.SelectedItem.Category, this)) this.Categories.ButtonGroup.SelectedItem = null;
				FItems.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public void ScrollIntoView() {
      Categories.ButtonGroup.ScrollIntoView(this);
   }
		
		public override void Assign(System.MarshalByRefObject Source)
		{
			if ((Source as TButtonCategory) != null)
			{
				this.Caption = (Source as TButtonCategory).Caption;
				this.Color = (Source as TButtonCategory).Color;
				this.GradientColor = (Source as TButtonCategory).GradientColor;
				this.TextColor = (Source as TButtonCategory).TextColor;
				this.Collapsed = (Source as TButtonCategory).Collapsed;
				this.Data = (Source as TButtonCategory).Data;
				this.InterfaceData = (Source as TButtonCategory).InterfaceData;
			}
			else
				base.Assign(Source);
		}
		
		internal string FCaption;
		
		internal bool FCollapsed;
		
		internal TColor FColor;
		
		internal TColor FGradientColor;
		
		internal TColor FTextColor;
		
		internal TButtonCollection FItems;
		
		internal int FTop;
		
		internal int FHeight;
		
		internal object FData;
		
		internal object FInterfaceData;
		
		internal TButtonCategories GetCategories() {
      return (Collection as TButtonCategories);
   }
		
		/// <summary>
		/// Assign copies the given items into the owned collection instead of swapping the
		/// reference, so FItems stays owned and is freed in Dispose.
		/// </summary>
		internal void SetItems(TButtonCollection Value) {
      FItems.Assign(Value);
   }
		
		/// <summary>
		/// Raises Changed(true) and then fires OnCategoryCollapase with the control and this
		/// category. Both happen only when the value actually flips.
		/// </summary>
		internal void SetCollapsed(System.Boolean Value) {
      if (FCollapsed != Value) {
         FCollapsed = Value;
         Changed(true);
         if (Categories.ButtonGroup.get_OnCategoryCollapase() != null) Categories.ButtonGroup.get_OnCategoryCollapase()(Categories.ButtonGroup, this);
      }
   }
		
		/// <summary>
		/// Linear search with SameText that returns the first match, or -1. With 3 items, Final
		/// becomes 2 and then 3, so i runs 0 to 2. With no items, Final is -1, the loop is skipped,
		/// and -1 is returned.
		/// </summary>
		public int IndexOf(System.String Caption) {
			int Result;
			
			int i, Final;
			Result = -1;
			Final = Items.Count - 1;
			i = 0;
			if (i <= Final) {
			Final = Final + 1;
			do {
				if (Elrevia.Vcl.Units.SysUtils.SameText(Items[i].Caption, Caption)) {
					Result = i;
					break;}
				i = i + 1;} while (!(i == Final));
			}
			return Result;}
		
		[Browsable(false)]
    public TButtonCategories Categories {
		
		get {
			return GetCategories();}}
		
		[Browsable(false)]
    public object Data {
		
		get {
			return FData;}
			
		set {
			FData = value;}}
		
		[Browsable(false)]
    public object InterfaceData {
		
		get {
			return FInterfaceData;}
			
		set {
			FInterfaceData = value;}}
		
		internal void SetCaption(System.String Value) {
      if ((FCaption ?? "") != (Value ?? "")) {
         FCaption = Value;
         Changed(false);
      }
   }
		
		internal void SetColor(TColor Value) {
      if (FColor != Value) {
         FColor = Value;
         Changed(false);
      }
   }
		
		internal void SetGradientColor(TColor Value) {
      if (FGradientColor != Value) {
         FGradientColor = Value;
         Changed(false);
      }
   }
		
		internal void SetTextColor(TColor Value) {
      if (FTextColor != Value) {
         FTextColor = Value;
         Changed(false);
      }
   }
		
		[Browsable(true)]
    public System.String Caption {
		
		get {
			return FCaption;}
			
		set {
			SetCaption(value);}}
		
		[Browsable(true)]
    public TColor Color {
		
		get {
			return FColor;}
			
		set {
			SetColor(value);}}
		
		[Browsable(true)]
    public bool Collapsed {
		
		get {
			return FCollapsed;}
			
		set {
			SetCollapsed(value);}}
		
		[DefaultValue(536870911)]
    [Browsable(true)]
    public TColor GradientColor {
		
		get {
			return FGradientColor;}
			
		set {
			SetGradientColor(value);}}
		
		[Browsable(true)]
    public TButtonCollection Items {
		
		get {
			return FItems;}
			
		set {
			SetItems(value);}}
		
		[DefaultValue(-16777208)]
    [Browsable(true)]
    public TColor TextColor {
		
		get {
			return FTextColor;}
			
		set {
			SetTextColor(value);}}}

	public partial class TButtonCollection : TCollection
	{
		/// <summary>
		/// The item class comes from the control's GetButtonItemClass, so ACategory must already
		/// belong to categories with a ButtonGroup.
		/// </summary>
		public TButtonCollection(TButtonCategory ACategory) : base((TCollectionItem.MetaTCollectionItem) ACategory.Categories.ButtonGroup.GetButtonItemClass()) {FCategory = ACategory;}
		
		static TButtonCollection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		internal TButtonCategory FCategory;
		
		internal TButtonItem GetButtonItem(int Index) {
      return base.GetItem(Index) as TButtonItem;
   }
		
		internal void SetButtonItem(int Index, TButtonItem Value) {
      base.SetItem(Index, Value);
   }
		
		protected override System.MarshalByRefObject GetOwner() {
      return FCategory;
   }
		
		/// <summary>
		/// The base runs first. The control is updated only when neither this collection nor the
		/// category collection is inside an update and the control's ced flag is false. A null Item
		/// means a bulk change: resize, then refresh every button.
		/// </summary>
		protected override void Update(TCollectionItem Item)
		{
			base.Update(Item);
			if ((UpdateCount == 0) && (FCategory.Categories.UpdateCount == 0))
			{
				TCategoryButtons Buttons = FCategory.Categories.ButtonGroup;
				if (!Buttons.ced)
					if (Item != null)
						Buttons.UpdateButton(((TButtonItem) Item));
					else
						{
							Buttons.Resize();
							Buttons.UpdateAllButtons();
						}
				}
		}
		
		/// <summary>
		/// Additions are ignored. For any other action the control's cdm, cdo, cdw, cel and i
		/// references to this item are cleared, except when bit 8 of the control's component state
		/// is set. The base Notify runs afterwards.
		/// </summary>
		protected override void Notify(TCollectionItem Item, TCollectionNotification Action)
		{
			if ((Action != TCollectionNotification.cnAdded) && (FCategory != null))
			{
				TCategoryButtons Buttons = FCategory.Categories.ButtonGroup;
				if (((int)TComponentHelper.get_ComponentState(Buttons) & 8) == 0)
				{
					if (object.Equals(Item, Buttons.cdm)) Buttons.cdm = null;
					if (object.Equals(Item, Buttons.cdo)) Buttons.cdo = null;
					if (object.Equals(Item, Buttons.cdw)) Buttons.cdw = null;
					if (object.Equals(Item, Buttons.cel)) Buttons.SelectedItem = null;
					if (object.Equals(Item, Buttons.i)) Buttons.i = null;
				}
			}
			base.Notify(Item, Action);
		}
		
		public TButtonItem Add() {
      return base.Add() as TButtonItem;
   }
		
		/// <summary>
		/// A null Item is created through the control's item class. A given item is moved into this
		/// collection by setting its Collection. A negative Index means last: with Count 3 after
		/// attaching, Index -1 becomes 2.
		/// </summary>
		public TButtonItem AddItem(TButtonItem Item, int Index) {
			
			TButtonItem Result;
			if (Item == null) Result = FCategory.Categories.ButtonGroup.GetButtonItemClass().__n44d8890f883820620ec58307(this) as TButtonItem;
			else Result = Item;
			if (Result != null)
			{
				Result.Collection = this;
				if (Index < 0) Index = Count - 1;
				Result.Index = Index;
			}
			return Result;}
		
		public TButtonItem Insert(int Index) {
      return AddItem(null, Index);
   }
		
		[IndexerName("Items")]
    [Browsable(false)]
    public TButtonItem this[int Index] {
		
		get {
			return GetButtonItem(Index);}
			
		set {
			SetButtonItem(Index, value);}}
		
		[Browsable(false)]
    public TButtonCategory Category {
		
		get {
			return FCategory;}}}

	/// <summary>
	/// Each alias class reports a nested type as its original type: ue, uc and ua of the matching
	/// classes.
	/// </summary>
	public class TButtonCategoriesClass : TAliasTypeBase
	{
		public TButtonCategoriesClass() : base() {}
		
		public System.Type GetOriginalType() {
      return typeof(TButtonCategories.ue);
   }}

	public class TButtonCategoryClass : TAliasTypeBase
	{
		public TButtonCategoryClass() : base() {}
		
		public System.Type GetOriginalType() {
      return typeof(TButtonCategory.uc);
   }}

	public class TButtonItemClass : TAliasTypeBase
	{
		public TButtonItemClass() : base() {}
		
		public System.Type GetOriginalType() {
      return typeof(TButtonItem.ua);
   }}
}
