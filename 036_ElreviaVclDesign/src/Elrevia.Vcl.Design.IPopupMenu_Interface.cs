/*
 * Declares design-time menu contracts. IMenu hands out its IMenuItems, and IMenuItem itself
 * inherits IMenuItems, so each item is also the collection of its own sub-items and menus form a
 * tree. Items can be added or inserted from a caption with shortcut, checked and enabled flags, or
 * from a TBasicAction, and separator lines have their own AddLine and InsertLine methods.
 * IMenuItem2 adds Click, and IPopupMenu extends IMenu with showing the menu at a point and
 * reporting its PopupComponent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;

using Elrevia.Vcl.Design;

using Elrevia.Delphi.Native;

namespace Elrevia.Vcl.Design
{
[
Guid("0993FAE4-17E2-4EB7-81DF-26634D7F9E16"),
TUnitName("Elrevia.Vcl.Design.DesignMenus")
]
public interface IMenu
{
	IMenuItems Items();
}

[
Guid("C9CC6C38-C96A-4514-8D6F-1D121727BFAF"),
TUnitName("Elrevia.Vcl.Design.DesignMenus")
]
public interface IMenuItems
{
	[Browsable(false), IndexerName("Items")]
	IMenuItem this[int Index]
	{
		get;
	}
	/// <summary>
	/// SameAs takes an object marked with the IInterface attribute rather than an IMenuItem.
	/// </summary>
	bool SameAs([In] [IInterface] Object AItem);
	IMenuItem Find([In] string ACaption);
	IMenuItem FindByName([In] string AName);
	int Count();
	void Clear();
	/// <summary>
	/// DefaultParameterValue records defaults in metadata for the trailing click handler, help
	/// context and name parameters; the null handler and the zero help context are written as typed
	/// constants.
	/// </summary>
	IMenuItem AddItem([In] string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [DefaultParameterValue(null)] TNotifyEvent AOnClick, [DefaultParameterValue((THelpContext)0)] THelpContext hCtx, [In] [DefaultParameterValue("")] string AName);
	IMenuItem AddItem(TBasicAction AAction, [In] [DefaultParameterValue("")] string AName);
	/// <summary>
	/// InsertItem comes in pairs, one overload without an index and one with a leading Index, for
	/// both caption-based and action-based items.
	/// </summary>
	IMenuItem InsertItem([In] string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [DefaultParameterValue(null)] TNotifyEvent AOnClick, [DefaultParameterValue((THelpContext)0)] THelpContext hCtx, [In] [DefaultParameterValue("")] string AName);
	IMenuItem InsertItem(int Index, [In] string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [DefaultParameterValue(null)] TNotifyEvent AOnClick, [DefaultParameterValue((THelpContext)0)] THelpContext hCtx, [In] [DefaultParameterValue("")] string AName);
	IMenuItem InsertItem(TBasicAction AAction, [In] [DefaultParameterValue("")] string AName);
	IMenuItem InsertItem(int Index, TBasicAction AAction, [In] [DefaultParameterValue("")] string AName);
	/// <summary>
	/// Separator lines are created through their own methods and are told apart later by IsLine.
	/// </summary>
	IMenuItem AddLine([In] [DefaultParameterValue("")] string AName);
	IMenuItem InsertLine([In] [DefaultParameterValue("")] string AName);
	IMenuItem InsertLine(int Index, [In] [DefaultParameterValue("")] string AName);
}

[
Guid("DAF029E1-9592-4B07-A450-A10056A2B9B5"),
TUnitName("Elrevia.Vcl.Design.DesignMenus")
]
public interface IMenuItem : IMenuItems
{
	[Browsable(false)]
	string Caption
	{
		get;
		[param: In]
		set;
	}
	[Browsable(false)]
	bool Checked
	{
		get;
		set;
	}
	[Browsable(false)]
	bool Enabled
	{
		get;
		set;
	}
	[Browsable(false)]
	byte GroupIndex
	{
		get;
		set;
	}
	[Browsable(false)]
	THelpContext HelpContext
	{
		get;
		set;
	}
	[Browsable(false)]
	string Hint
	{
		get;
		[param: In]
		set;
	}
	[Browsable(false)]
	bool RadioItem
	{
		get;
		set;
	}
	[Browsable(false)]
	TShortCut ShortCut
	{
		get;
		set;
	}
	[Browsable(false)]
	int Tag
	{
		get;
		set;
	}
	[Browsable(false)]
	bool Visible
	{
		get;
		set;
	}
	/// <summary>
	/// The return value carries the TComponentName attribute.
	/// </summary>
	[return: TComponentName]
	string Name();
	int MenuIndex();
	IMenuItem Parent();
	bool HasParent();
	bool IsLine();
}

[
Guid("6F462D74-C6F5-473C-AFE1-42564CC71B9F"),
TUnitName("Elrevia.Vcl.Design.DesignMenus")
]
public interface IMenuItem2 : IMenuItem, IMenuItems
{
	void Click();
}

[
Guid("E2E9ED8C-4D54-482B-AC62-23F1CEBFE414"),
TUnitName("Elrevia.Vcl.Design.DesignMenus")
]
public interface IPopupMenu : IMenu
{
	void Popup(int X, int Y);
	Component PopupComponent();
}
}
