/*
 * Declares the contracts a design surface uses for placed items and their selection.
 * ISurfaceDesigner exposes grid settings, lock state, drag state and an ISelections list of IItem
 * entries, and ISelectionsListener objects are given that list in SelectionChanged. IItem
 * describes an item through rectangles, its parent and conversions between local and global
 * points. IItemEx adds padding, visibility, a drag image and guidelines, and IItemWrapper presents
 * an IItemEx as edge and padded-edge coordinates plus a settable Offset. Every property here
 * carries Browsable(false), which keeps it out of property browsers.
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
/// <summary>
/// The Guid attribute fixes the interface identifier, so changing it breaks any code that looks
/// this interface up by that identifier.
/// </summary>
[
Guid("C41303AC-CAE3-11D3-AB47-00C04FB17A72"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface ISelections
{
	[Browsable(false)]
	int Count
	{
		get;
	}
	/// <summary>
	/// IndexerName("Items") changes only the emitted property name seen by other languages and
	/// reflection; C# callers still write selections[i].
	/// </summary>
	[Browsable(false), IndexerName("Items")]
	IItem this[int Index]
	{
		get;
	}
	[Browsable(false)]
	int SelectionLevel
	{
		get;
	}
	void Add([In] IItem Item);
	void AddListener([In] ISelectionsListener Listener);
	void BeginSelections();
	void Clear();
	void EndSelections();
	void Remove([In] IItem Item);
	/// <summary>
	/// This overload removes by position, while the one above removes by item reference.
	/// </summary>
	void Remove(int Index);
	void RemoveListener([In] ISelectionsListener Listener);
	bool Selected([In] IItem Item);
	void Toggle([In] IItem Item);
}

[
Guid("BC9760BF-249C-433A-B2C9-85B59B2D3A9F"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface ISurfaceDesigner
{
	void Close();
	void CancelDragging();
	[Browsable(false)]
	bool Locked
	{
		get;
	}
	[Browsable(false)]
	TPoint GridSize
	{
		get;
		// [param: In] puts the In marshaling attribute on the setter's value parameter, not on the
		// property itself.
		[param: In]
		set;
	}
	void Lock();
	void Modified();
	/// <summary>
	/// DefaultParameterValue records false as Force's default in metadata.
	/// </summary>
	TPoint PointToGrid(TPoint Pos, [DefaultParameterValue(false)] bool Force);
	void Unlock();
	[Browsable(false)]
	bool GridAligned
	{
		get;
		set;
	}
	[Browsable(false)]
	bool Guidelines
	{
		get;
		set;
	}
	[Browsable(false)]
	ISelections Selections
	{
		get;
	}
	[Browsable(false)]
	TDragAction DragAction
	{
		get;
	}
}

[
Guid("C41303B0-CAE3-11D3-AB47-00C04FB17A72"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface IPersistentItem
{
	MarshalByRefObject GetItem();
	string GetNamePath();
}

[
Guid("C41303AD-CAE3-11D3-AB47-00C04FB17A72"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface IItem
{
	bool Contains([In] IItem Item);
	void Delete();
	TPoint GlobalToLocal([In] TPoint Point);
	TPoint LocalToGlobal([In] TPoint Point);
	/// <summary>
	/// This method overloads object.Equals rather than overriding it, so a comparison made through
	/// an object reference never reaches it.
	/// </summary>
	bool Equals([In] IItem Item);
	[Browsable(false)]
	TRect BoundsRect
	{
		get;
		[param: In]
		set;
	}
	[Browsable(false)]
	TRect ExtendedRect
	{
		get;
	}
	[Browsable(false)]
	TRect ClientRect
	{
		get;
	}
	[Browsable(false)]
	IItem Parent
	{
		get;
	}
	bool IsContainer();
	bool HasSelectableChildren();
	bool Selectable();
	void ValidateDeletable();
	void Edit();
}

[
Guid("9176628C-79F0-47AD-865D-6EB4F70D9D6A"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface IItemWrapper
{
	[Browsable(false)]
	int Left
	{
		get;
	}
	[Browsable(false)]
	int Top
	{
		get;
	}
	[Browsable(false)]
	int Right
	{
		get;
	}
	[Browsable(false)]
	int Bottom
	{
		get;
	}
	/// <summary>
	/// Offset is the only settable position member; the four edges and the padded edges are
	/// read-only.
	/// </summary>
	[Browsable(false)]
	TPoint Offset
	{
		get;
		[param: In]
		set;
	}
	[Browsable(false)]
	int PaddedLeft
	{
		get;
	}
	[Browsable(false)]
	int PaddedTop
	{
		get;
	}
	[Browsable(false)]
	int PaddedRight
	{
		get;
	}
	[Browsable(false)]
	int PaddedBottom
	{
		get;
	}
	[Browsable(false)]
	IItemEx Item
	{
		get;
	}
	[Browsable(false)]
	TRect BoundsRect
	{
		get;
		[param: In]
		set;
	}
	[Browsable(false)]
	TRect PaddedBoundsRect
	{
		get;
	}
	[Browsable(false)]
	TRect ClientRect
	{
		get;
	}
}

[
Guid("1325EA5F-56A8-419A-9A0E-EA314C61BD55"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface IItemEx : IItem
{
	IDragImage GetDragImage();
	IItemGuidelines GetGuidelines();
	[Browsable(false)]
	TRect PaddedBoundsRect
	{
		get;
	}
	[Browsable(false)]
	bool Showing
	{
		get;
	}
}

[
Guid("FB1DDCF5-5EE1-4212-BA03-435B21BBEF50"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface IItemGuidelines
{
	[Browsable(false)]
	int Count
	{
		get;
	}
	/// <summary>
	/// The indexer is emitted under the name GuideTypes.
	/// </summary>
	[Browsable(false), IndexerName("GuideTypes")]
	TGuideType this[int Index]
	{
		get;
	}
	int GetGuideOffset(int Index);
}

[
Guid("58274878-BB87-406A-9220-904105C9E112"),
TUnitName("Elrevia.Vcl.Design.VCLEditors")
]
public interface ISelectionMessage
{
	/// <summary>
	/// Message is passed by ref, so any change the implementation makes to it is visible to the
	/// caller afterwards.
	/// </summary>
	bool IsSelectionMessage(TControl Sender, ref TMessage Message);
}

[
Guid("3D642F40-D567-11D3-BA96-0080C78ADCDB"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface ISelectionsListener
{
	void SelectionChanged([In] ISelections Selections);
}
}
