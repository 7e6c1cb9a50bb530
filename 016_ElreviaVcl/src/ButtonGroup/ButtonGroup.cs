/*
 * Defines TGrpButtonItem, one entry of a button-group collection holding a caption, image index,
 * hint, opaque data and a click handler. The Caption and ImageIndex setters call Changed(false)
 * only when the value really differs; Hint and Data are stored without notifying the collection.
 * The item reaches its owning TButtonGroup through its TGrpButtonItems collection, and the two
 * alias classes each report a nested type as their original type.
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
namespace Elrevia.Vcl.ButtonGroup
{
	public partial class TGrpButtonItem : TCollectionItem
	{
		/// <summary>
		/// ImageIndex starts at -1, not 0, so a new item begins with the index value -1 until one
		/// is assigned.
		/// </summary>
		public TGrpButtonItem(TCollection Collection) : base(Collection) {FImageIndex = -1;}
		
		static TGrpButtonItem()
		{
			// Forces the class constructor of Unit to run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Copies through the property setters, so Caption and ImageIndex changes raise Changed.
		/// The OnClick handler is not copied. Sources of any other type go to the base Assign.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if ((Source as TGrpButtonItem) != null)
			{
				this.Caption = (Source as TGrpButtonItem).Caption;
				this.ImageIndex = (Source as TGrpButtonItem).ImageIndex;
				this.Hint = (Source as TGrpButtonItem).Hint;
				this.Data = (Source as TGrpButtonItem).Data;
			}
			else
				base.Assign(Source);
		}
		
		internal int FImageIndex;
		
		internal string FCaption;
		
		internal object FData;
		
		internal string FHint;
		
		internal TNotifyEvent FOnClick;
		
		/// <summary>
		/// Null and empty count as the same caption: with FCaption null and Value "", both sides
		/// become "" and Changed is not raised.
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
		
		internal TGrpButtonItems GetCollection() {
      return base.Collection as TGrpButtonItems;
   }
		
		internal void SetCollection(TGrpButtonItems Value) {
      base.Collection = Value;
   }
		
		[Browsable(false)]
    public TGrpButtonItems Collection {
		
		get {
			return GetCollection();}
			
		set {
			SetCollection(value);}}
		
		[Browsable(false)]
    public object Data {
		
		get {
			return FData;}
			
		set {
			FData = value;}}
		
		internal TButtonGroup GetButtonGroup() {
      return Collection.ButtonGroup;
   }
		
		/// <summary>
		/// Passes this item's Index to the collection's ccd member, so the item must belong to a
		/// collection.
		/// </summary>
		public void ScrollIntoView() {
      Collection.ccd.ScrollIntoView(Index);
   }
		
		/// <summary>
		/// An empty or null caption falls back to the base display name, so editors never show a
		/// blank entry.
		/// </summary>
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
    public TButtonGroup ButtonGroup {
		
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
		/// Adding a handler replaces any earlier one rather than chaining. Removing clears the slot
		/// only when the same delegate instance is stored, and otherwise leaves it alone.
		/// </summary>
		public event TNotifyEvent OnClick {
      [MethodImpl(MethodImplOptions.Synchronized)] add {
         set_OnClick(value);
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)] remove {
         if ((object)get_OnClick() == (object)value) set_OnClick(null);
      }
   }}

	/// <summary>
	/// Reports the nested type TGrpButtonItems.ty as the original type. TGrpButtonItemClass below
	/// does the same with TGrpButtonItem.tx.
	/// </summary>
	public class TGrpButtonItemsClass : TAliasTypeBase
	{
		public TGrpButtonItemsClass() : base() {}
		
		public System.Type GetOriginalType() {
      return typeof(TGrpButtonItems.ty);
   }}

	public class TGrpButtonItemClass : TAliasTypeBase
	{
		public TGrpButtonItemClass() : base() {}
		
		public System.Type GetOriginalType() {
      return typeof(TGrpButtonItem.tx);
   }}
}
