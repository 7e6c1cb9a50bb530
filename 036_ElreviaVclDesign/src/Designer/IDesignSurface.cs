/*
 * A contract for the design surface, which holds a tree of IItem objects under Root. Items can be
 * created, destroyed, walked forward or back, and hit-tested at a point. Points convert between
 * designer and global coordinates. BeginDragging returns an IDragBoxes for drag rectangles, and
 * IDesignSurfaceListener objects are added and removed for input.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.Designer
{
	public interface IDesignSurface
	{
		void AddListener([In] IDesignSurfaceListener Listener);
		IDragBoxes BeginDragging([In] IItem Parent);
		void Close();
		IItem CreateItem([In] IItem Parent, [In] TRect Rect);
		TPoint CursorPosition();
		void DeleteSelection();
		TPoint DesignerToGlobal([In] TPoint Point);
		void DestroyItem([In] IItem Item);
		/// <summary>
		/// GoForward chooses the direction of the search from Item.
		/// </summary>
		IItem FindNextItem([In] IItem Item, bool GoForward);
		void Focus();
		[Browsable(false)]
		IGrabHandles GrabHandles { get; }
		/// <summary>
		/// This indexer pairs with ItemsCount, and IndexerName gives it the metadata name Items.
		/// </summary>
		[IndexerName("Items")]	// Mark as indexed property
		[Browsable(false)]
		IItem this[int Index] { get; }

		[Browsable(false)]
		int ItemsCount { get; }

		TPoint GetOffset();

		[Browsable(false)]
		IItem Root { get; }

		TPoint GlobalToDesigner([In] TPoint Point);

		bool GridSnapDisabled();

		IItem ItemAt([In] int X, [In] int Y);

		void RemoveListener([In] IDesignSurfaceListener Listener);

		void UpdateSelection();
		void ValidateModification();

		void Modified();
	}

}
