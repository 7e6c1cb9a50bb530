/*
 * Wraps menus, menu items and popup menus behind the IMenu, IMenuItems, IMenuItem and IPopupMenu
 * interfaces. Each wrapper stores the underlying object it was built with and forwards reads,
 * writes and calls to it. Child, parent and item-list results are wrapped again through
 * Units.VCLMenus.IMenuItemFor or IMenuItemsFor. All item creation funnels into one protected
 * InsertItem, which appends when the index lies past the end and inserts otherwise. Also here are
 * a hint window that keeps its owner as a design surface, and an abstract component item that
 * tracks a marked flag and reads guideline data, with fixed defaults when no guidelines are set.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	/// <summary>
	/// Every property is reachable three ways: through a protected internal Get/Set method that
	/// touches Item, through an explicit IMenuItem or IMenuItem2 implementation that forwards to
	/// that method, and through a public property that calls the same method. Changing or
	/// overriding the inner method therefore changes all three paths at once.
	/// </summary>
	public class TMenuItemWrapper: TMenuItemsWrapper, IMenuItem, IMenuItem2
	{
		public TMenuItemWrapper(TMenuItem AItem) : base(AItem)
		{
		}
		
		protected internal string GetCaption()
		{
			return Item.Caption;
		}
		
		string IMenuItem.GetCaption()
		{
			return GetCaption();
		}
		
		protected internal void SetCaption([In] string ACaption)
		{
			Item.Caption = ACaption;
		}
		
		void IMenuItem.SetCaption([In] string ACaption)
		{
			SetCaption(ACaption);
		}
		
		protected internal bool GetChecked()
		{
			return Item.Checked;
		}
		
		bool IMenuItem.GetChecked()
		{
			return GetChecked();
		}
		
		protected internal void SetChecked([In] bool AChecked)
		{
			Item.Checked = AChecked;
		}
		
		void IMenuItem.SetChecked([In] bool AChecked)
		{
			SetChecked(AChecked);
		}
		
		protected internal bool GetEnabled()
		{
			return Item.Enabled;
		}
		
		bool IMenuItem.GetEnabled()
		{
			return GetEnabled();
		}
		
		protected internal void SetEnabled([In] bool AEnabled)
		{
			Item.Enabled = AEnabled;
		}
		
		void IMenuItem.SetEnabled([In] bool AEnabled)
		{
			SetEnabled(AEnabled);
		}
		
		protected internal byte GetGroupIndex()
		{
			return Item.GroupIndex;
		}
		
		byte IMenuItem.GetGroupIndex()
		{
			return GetGroupIndex();
		}
		
		protected internal void SetGroupIndex([In] byte AGroupIndex)
		{
			Item.GroupIndex = AGroupIndex;
		}
		
		void IMenuItem.SetGroupIndex([In] byte AGroupIndex)
		{
			SetGroupIndex(AGroupIndex);
		}
		
		protected internal THelpContext GetHelpContext()
		{
			return Item.HelpContext;
		}
		
		THelpContext IMenuItem.GetHelpContext()
		{
			return GetHelpContext();
		}
		
		protected internal void SetHelpContext([In] THelpContext AHelpContext)
		{
			Item.HelpContext = AHelpContext;
		}
		
		void IMenuItem.SetHelpContext([In] THelpContext AHelpContext)
		{
			SetHelpContext(AHelpContext);
		}
		
		protected internal string GetHint()
		{
			return Item.Hint;
		}
		
		string IMenuItem.GetHint()
		{
			return GetHint();
		}
		
		protected internal void SetHint([In] string AHint)
		{
			Item.Hint = AHint;
		}
		
		void IMenuItem.SetHint([In] string AHint)
		{
			SetHint(AHint);
		}
		
		protected internal bool GetRadioItem()
		{
			return Item.RadioItem;
		}
		
		bool IMenuItem.GetRadioItem()
		{
			return GetRadioItem();
		}
		
		protected internal void SetRadioItem([In] bool ARadioItem)
		{
			Item.RadioItem = ARadioItem;
		}
		
		void IMenuItem.SetRadioItem([In] bool ARadioItem)
		{
			SetRadioItem(ARadioItem);
		}
		
		protected internal TShortCut GetShortCut()
		{
			return Item.ShortCut;
		}
		
		TShortCut IMenuItem.GetShortCut()
		{
			return GetShortCut();
		}
		
		protected internal void SetShortCut([In] TShortCut AShortCut)
		{
			Item.ShortCut = AShortCut;
		}
		
		void IMenuItem.SetShortCut([In] TShortCut AShortCut)
		{
			SetShortCut(AShortCut);
		}
		
		/// <summary>
		/// Virtual, so a subclass override also governs IMenuItem.GetTag and the Tag property.
		/// Item.Tag is converted to int through VariantHelper.op_Implicit, and SetTag converts back
		/// the same way.
		/// </summary>
		protected internal virtual int GetTag()
		{
			return VariantHelper.op_Implicit(Item.Tag);
		}
		
		int IMenuItem.GetTag()
		{
			return GetTag();
		}
		
		protected internal virtual void SetTag([In] int AValue)
		{
			Item.Tag = VariantHelper.op_Implicit(AValue);
		}
		
		void IMenuItem.SetTag([In] int AValue)
		{
			SetTag(AValue);
		}
		
		protected internal bool GetVisible()
		{
			return Item.Visible;
		}
		
		bool IMenuItem.GetVisible()
		{
			return GetVisible();
		}
		
		protected internal void SetVisible([In] bool AVisible)
		{
			Item.Visible = AVisible;
		}
		
		void IMenuItem.SetVisible([In] bool AVisible)
		{
			SetVisible(AVisible);
		}
		
		/// <summary>
		/// Raises the wrapped item's click by calling Item.Click; IMenuItem2.Click forwards here.
		/// </summary>
		protected internal void Click()
		{
			Item.Click();
		}
		
		void IMenuItem2.Click()
		{
			Click();
		}
		
		[return: TComponentName]
		public string Name()
		{
			return Item.Name;
		}
		
		public int MenuIndex()
		{
			return Item.MenuIndex;
		}
		
		/// <summary>
		/// Returns null when HasParent is false, so callers get null rather than a wrapper around a
		/// missing parent. Otherwise Item.Parent is wrapped again by IMenuItemFor on each call.
		/// </summary>
		public IMenuItem Parent()
		{
			IMenuItem RESULT;
			if (HasParent())
			{
				RESULT = Units.VCLMenus.IMenuItemFor(Item.Parent);
			}
			else
			{
				RESULT = null;
			}
			return RESULT;
		}
		
		public bool HasParent()
		{
			return Item.HasParent();
		}
		
		public bool IsLine()
		{
			return Item.IsLine();
		}
		
		[Browsable(false)]
		public string Caption
		{
			get
			{
				return GetCaption();
			}
			[param: In]
			set
			{
				SetCaption(value);
			}
			
		}
		
		[Browsable(false)]
		public bool Checked
		{
			get
			{
				return GetChecked();
			}
			set
			{
				SetChecked(value);
			}
			
		}
		
		[Browsable(false)]
		public bool Enabled
		{
			get
			{
				return GetEnabled();
			}
			set
			{
				SetEnabled(value);
			}
			
		}
		
		[Browsable(false)]
		public byte GroupIndex
		{
			get
			{
				return GetGroupIndex();
			}
			set
			{
				SetGroupIndex(value);
			}
			
		}
		
		[Browsable(false)]
		public THelpContext HelpContext
		{
			get
			{
				return GetHelpContext();
			}
			set
			{
				SetHelpContext(value);
			}
			
		}
		
		[Browsable(false)]
		public string Hint
		{
			get
			{
				return GetHint();
			}
			[param: In]
			set
			{
				SetHint(value);
			}
			
		}
		
		[Browsable(false)]
		public bool RadioItem
		{
			get
			{
				return GetRadioItem();
			}
			set
			{
				SetRadioItem(value);
			}
			
		}
		
		[Browsable(false)]
		public TShortCut ShortCut
		{
			get
			{
				return GetShortCut();
			}
			set
			{
				SetShortCut(value);
			}
			
		}
		
		[Browsable(false)]
		public int Tag
		{
			get
			{
				return GetTag();
			}
			set
			{
				SetTag(value);
			}
			
		}
		
		[Browsable(false)]
		public bool Visible
		{
			get
			{
				return GetVisible();
			}
			set
			{
				SetVisible(value);
			}
			
		}
	}

	public partial class TMenuItemsWrapper: IMenuItems
	{
		/// <summary>
		/// Assigned only by the constructor and exposed read-only through Item; every member of
		/// this class and of TMenuItemWrapper acts on this object.
		/// </summary>
		internal TMenuItem FItem;
		
		protected internal IMenuItem GetItem([In] int Index)
		{
			return Units.VCLMenus.IMenuItemFor(Item[Index]);
		}
		
		IMenuItem IMenuItems.GetItem([In] int Index)
		{
			return GetItem(Index);
		}
		
		/// <summary>
		/// Appends when Index is greater than Count - 1, otherwise inserts at Index. With Count 3,
		/// Index 3 or int.MaxValue appends and Index 1 inserts before the second child. With Count
		/// 0, Count - 1 is -1, so Index 0 appends. The result wraps the inserted item, not this
		/// one.
		/// </summary>
		protected internal IMenuItem InsertItem([In] int Index, [In] TMenuItem AItem)
		{
			if (Index > (Item.Count - 1))
			{
				Item.Add(AItem);
			}
			else
			{
				Item.Insert(Index, AItem);
			}
			return Units.VCLMenus.IMenuItemFor(AItem);
		}
		
		protected internal Component GetComponent()
		{
			return Item;
		}
		
		protected internal TMenuItem Item
		{
			get
			{
				return FItem;
			}
		}
		
		public TMenuItemsWrapper([In] TMenuItem AItem)
		{
			FItem = AItem;
		}
		
		/// <summary>
		/// Returns false for any argument, including this wrapper itself.
		/// </summary>
		public bool SameAs([In][IInterface] object AUnknown)
		{
			return false;
		}
		
		/// <summary>
		/// Item.Find yields null when nothing matches, and that null is passed back instead of
		/// being wrapped.
		/// </summary>
		public IMenuItem Find([In] string ACaption)
		{
			TMenuItem VCLItem = Item.Find(ACaption);
			if (VCLItem != null)
			{
				return Units.VCLMenus.IMenuItemFor(VCLItem);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Looks the name up among the components of the menu returned by Item.GetParentMenu, not
		/// only among this item's children. A component that matches but is not a TMenuItem gives
		/// null, the same as no match.
		/// </summary>
		public IMenuItem FindByName([In] string AName)
		{
			Component VCLItem = Item.GetParentMenu().FindComponent(AName);
			if (VCLItem is TMenuItem)
			{
				return Units.VCLMenus.IMenuItemFor(VCLItem as TMenuItem);
			}
			else
			{
				return null;
			}
		}
		
		public int Count()
		{
			return Item.Count;
		}
		
		[IndexerName("Items")]
		[Browsable(false)]
		public IMenuItem this[int Index]
		{
			get
			{
				return GetItem(Index);
			}
		}
		
		public void Clear()
		{
			Item.Clear();
		}
		
		/// <summary>
		/// Passing int.MaxValue always exceeds Count - 1, so the item is appended at the end.
		/// </summary>
		public IMenuItem AddItem([In] string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [DefaultParameterValue(null)] TNotifyEvent AOnClick, [DefaultParameterValue((THelpContext)0)] THelpContext hCtx, [In][DefaultParameterValue("")] string AName)
		{
			return InsertItem(int.MaxValue, ACaption, AShortCut, AChecked, AEnabled, AOnClick, hCtx, AName);
		}
		
		public IMenuItem AddItem(TBasicAction AAction, [In][DefaultParameterValue("")] string AName)
		{
			return InsertItem(int.MaxValue, AAction, AName);
		}
		
		/// <summary>
		/// Uses index 0, so this overload places the new item first.
		/// </summary>
		public IMenuItem InsertItem([In] string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [DefaultParameterValue(null)] TNotifyEvent AOnClick, [DefaultParameterValue((THelpContext)0)] THelpContext hCtx, [In][DefaultParameterValue("")] string AName)
		{
			return InsertItem(0, ACaption, AShortCut, AChecked, AEnabled, AOnClick, hCtx, AName);
		}
		
		/// <summary>
		/// The new item is built with Item as its constructor argument. All fields are set before
		/// insertion, so the item already has its caption, shortcut, checked and enabled state,
		/// click handler, help context and name when it joins the list.
		/// </summary>
		public IMenuItem InsertItem([In] int Index, [In] string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [DefaultParameterValue(null)] TNotifyEvent AOnClick, [DefaultParameterValue((THelpContext)0)] THelpContext hCtx, [In][DefaultParameterValue("")] string AName)
		{
			TMenuItem NewItem = new TMenuItem(Item);
			NewItem.Caption = ACaption;
			NewItem.ShortCut = AShortCut;
			NewItem.Checked = AChecked;
			NewItem.Enabled = AEnabled;
			NewItem.OnClick = AOnClick;
			NewItem.HelpContext = hCtx;
			NewItem.Name = AName;
			return InsertItem(Index, NewItem);
		}
		
		public IMenuItem InsertItem(TBasicAction AAction, [In][DefaultParameterValue("")] string AName)
		{
			return InsertItem(0, AAction, AName);
		}
		
		/// <summary>
		/// Assigning Action is the only setup besides the name, so the new item's other properties
		/// come from the action rather than from parameters.
		/// </summary>
		public IMenuItem InsertItem([In] int Index, TBasicAction AAction, [In][DefaultParameterValue("")] string AName)
		{
			TMenuItem NewItem = new TMenuItem(Item);
			NewItem.Action = AAction;
			NewItem.Name = AName;
			return InsertItem(Index, NewItem);
		}
		
		/// <summary>
		/// Uses int.MaxValue for the same append behaviour as AddItem.
		/// </summary>
		public IMenuItem AddLine([In][DefaultParameterValue("")] string AName)
		{
			return InsertLine(int.MaxValue, AName);
		}
		
		public IMenuItem InsertLine([In][DefaultParameterValue("")] string AName)
		{
			return InsertLine(0, AName);
		}
		
		public IMenuItem InsertLine([In] int Index, [In][DefaultParameterValue("")] string AName)
		{
			// The line is a normal menu item built by Menus.NewItem with caption "-", which VCL
			// treats as a separator. It has shortcut 0, is unchecked, enabled, and has no click
			// handler or help context. It then goes through the same index rule as other items.
			return InsertItem(Index, Elrevia.Vcl.Units.Menus.NewItem("-", (TShortCut)(ushort)0, false, true, (TNotifyEvent)null, (THelpContext)0, AName));
		}
		
		/// <summary>
		/// This method and the ones below forward to TObjectHelper. Instance methods pass this. The
		/// static ones cast the MenuItemsWrapperFactory argument to ClassReference before
		/// forwarding.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(MenuItemsWrapperFactory Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		public static bool ClassNameIs(MenuItemsWrapperFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MenuItemsWrapperFactory Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		public static Type ClassInfo(MenuItemsWrapperFactory Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		public static bool InheritsFrom(MenuItemsWrapperFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		public static MemberInfo MethodAddress(MenuItemsWrapperFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		public static string MethodName(MenuItemsWrapperFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	/// <summary>
	/// The constructor accepts only a TPopupMenu, so the base Menu field holds one. The as-casts in
	/// Popup and PopupComponent depend on that.
	/// </summary>
	public class TPopupMenuWrapper: TMenuWrapper, IPopupMenu
	{
		public TPopupMenuWrapper([In] TPopupMenu AMenu) : base(AMenu)
		{
		}
		
		/// <summary>
		/// X and Y are passed to TPopupMenu.Popup unchanged.
		/// </summary>
		public void Popup([In] int X, [In] int Y)
		{
			(Menu as TPopupMenu).Popup(X, Y);
		}
		
		public Component PopupComponent()
		{
			return (Menu as TPopupMenu).PopupComponent;
		}
	}

	public partial class TMenuWrapper: IMenu
	{
		/// <summary>
		/// Set only by the constructor and read through Menu. TPopupMenuWrapper reuses this field
		/// for its popup menu.
		/// </summary>
		internal TMenu FMenu;
		
		protected internal TMenu Menu
		{
			get
			{
				return FMenu;
			}
			
		}
		
		protected internal Component GetComponent()
		{
			return Menu;
		}
		
		public TMenuWrapper([In] TMenu AMenu)
		{
			FMenu = AMenu;
		}
		
		/// <summary>
		/// Builds the wrapper through IMenuItemsFor on every call, from the menu's Items at that
		/// moment.
		/// </summary>
		public IMenuItems Items()
		{
			return Units.VCLMenus.IMenuItemsFor(Menu.Items);
		}
		
		/// <summary>
		/// Free, ClassType and the members that follow forward to TObjectHelper, mirroring the set
		/// on TMenuItemsWrapper but taking MenuWrapperFactory in the static overloads.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(MenuWrapperFactory Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		public static bool ClassNameIs(MenuWrapperFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MenuWrapperFactory Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		public static Type ClassInfo(MenuWrapperFactory Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		public static bool InheritsFrom(MenuWrapperFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		public static MemberInfo MethodAddress(MenuWrapperFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		public static string MethodName(MenuWrapperFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	internal partial class DesignHintWindow: THintWindow
	{
		/// <summary>
		/// The base constructor receives null as owner, while AOwner is kept in FSurface. FSurface
		/// is null whenever AOwner is not a DesignSurface2, because of the as-cast.
		/// </summary>
		public DesignHintWindow(Component AOwner) : base((Component)null)
		{
			FSurface = AOwner as DesignSurface2;
		}
	}

	/// <summary>
	/// The guideline getters fall back to count 0, gtAlignLeft and offset 0 when FGuidelines is
	/// null. A loop from 0 to GetCount therefore never reaches the fallback values in the other two
	/// getters.
	/// </summary>
	internal abstract class AbstractComponentItem: TComponentItem
	{
		internal bool FMarked;
		protected internal IComponentGuidelines FGuidelines;
		
		protected internal bool GetMarked()
		{
			return FMarked;
		}
		
		/// <summary>
		/// Invalidate runs only when the value actually changes. Setting true twice in a row causes
		/// a single Invalidate.
		/// </summary>
		protected internal void SetMarked([In] bool Value)
		{
			if (FMarked != Value)
			{
				FMarked = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Each subclass decides how to refresh itself after the marked state changes.
		/// </summary>
		protected internal abstract void Invalidate();
		
		protected internal int GetCount()
		{
			if (FGuidelines != null)
			{
				return FGuidelines.Count;
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		/// The FGuidelines indexer result is cast to TGuideType, and Index is passed through
		/// unchecked.
		/// </summary>
		protected internal TGuideType GetGuideType(int Index)
		{
			if (FGuidelines != null)
			{
				return (TGuideType)FGuidelines[Index];
			}
			else
			{
				return TGuideType.gtAlignLeft;
			}
		}
		
		/// <summary>
		/// The offset comes from FGuidelines.GetDesignerGuideOffset for the same Index used with
		/// GetGuideType.
		/// </summary>
		protected internal int GetGuideOffset(int Index)
		{
			if (FGuidelines != null)
			{
				return FGuidelines.GetDesignerGuideOffset(Index);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Both constructors hand their arguments to TComponentItem. FMarked starts false and
		/// FGuidelines starts null, so guideline reads return their defaults until FGuidelines is
		/// assigned.
		/// </summary>
		public AbstractComponentItem(Component AComponent, [In] IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}
		
		public AbstractComponentItem(MarshalByRefObject Persistent, [In] IDesigner ADesigner) : base(Persistent, ADesigner)
		{
		}
	}
}
