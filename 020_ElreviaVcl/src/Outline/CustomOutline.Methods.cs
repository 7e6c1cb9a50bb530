/*
 * Builds, edits and draws a node tree as rows of a one-column grid, keeping gn, gq and he in step.
 * Lookups and row counts start at gn. gq holds the last node reached by index, so IsCurrentItem
 * can skip GetNodeAtIndex. SelectedItem returns he.Index, and he is set back to gn when nothing is
 * chosen. Edits change the tree, then call UpdateRowCount, which resizes the grid from
 * gn.ExpandCount and re-applies the selection, and then Invalidate. Mouse and key handlers let the
 * base grid move Row first and then map it back to a node through gn.GetVisibleNode(Row + 1).
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Outline;

namespace Elrevia.Vcl.Outline
{
	public partial class TCustomOutline : TCustomGrid
	{
		/// <summary>
		/// Looks up a localized message by key in the Consts unit; the error paths below pass its
		/// result to RaiseError or to a node's Error.
		/// </summary>
		private static string ResourceString(string key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), key);
		}

		/// <summary>
		/// Counts by asking gn for its last index instead of keeping a running total, so no edit
		/// has to update a counter.
		/// </summary>
		int GetItemCount()
		{
			return this.gn.GetLastIndex();
		}

		/// <summary>
		/// Creates a node for text and data and hooks it to the node at index: oaAddChild hands it
		/// to that node's AddNode, oaAdd to its parent's AddNode, and oaInsert to the parent's
		/// InsertNode at that node's Index. Any exception inside the try, including one from
		/// RaiseError, disposes the new node and goes to Application.HandleException; if that call
		/// returns, the result is 0.
		/// </summary>
		int AttachNode(int index, string text, object data, TAttachMode attachMode)
		{
			TOutlineNode node, target;
			int result = 0;
			node = new TOutlineNode(this);
			node.Text = text;
			node.Data = data;
			node.FIndex =  - 1;
			try
			{
				// gq is reused when index matches it; otherwise the node is looked up, and a
				// failed lookup's OutlineError becomes an EOutlineError carrying the index-error
				// message.
				target = this.gq;
				if ( ! this.IsCurrentItem(index))
				{
					try
					{
						target = this.gn.GetNodeAtIndex(index);
					}
					catch (OutlineError error)
					{
						Elrevia.Delphi.Units.System.CurrentException = error;
						this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineIndexError"));
						Elrevia.Delphi.Units.System.CurrentException = null;
					}
				}
				// oaAdd is turned into oaAddChild on the target's parent, so one AddNode path
				// serves both modes; a target without a parent raises SOutlineError.
				if (attachMode == TAttachMode.oaAdd)
				{
					target = target.Parent;
					if (target == null)
						this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineError"));
					attachMode = TAttachMode.oaAddChild;
				}
				if (attachMode == TAttachMode.oaAddChild)
				{
					// A target deeper than level 255 gets no children; for example, a target at
					// level 256 reports SOutlineMaxLevels through target.Error.
					if (target.GetLevel() > 255)
						target.Error(ResourceString("Elrevia.Vcl.Consts:SOutlineMaxLevels"));
					result = target.AddNode(node);
				}
				else if (attachMode == TAttachMode.oaInsert)
					result = target.Parent.InsertNode(target.Index, node);
				// The row count is refreshed before repainting, and the grid is invalidated only
				// when UpdateRowCount reports a change.
				if (this.UpdateRowCount())
					this.Invalidate();
			}
			catch (System.Exception exception)
			{
				// Objects thrown that are not Exceptions arrive wrapped in
				// RuntimeWrappedException; the wrapped object is what CurrentException receives,
				// so HandleException sees the object that was raised.
				object exceptObject = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
				Elrevia.Delphi.Units.System.CurrentException = exceptObject;
				// The new node is disposed before the error is reported, whichever step failed.
				node.Dispose();
				Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			return result;
		}

		/// <summary>
		/// Resolves an index to a node for the Items indexer, reusing gq when the index matches it.
		/// An index that resolves to gn itself raises SOutlineError instead of returning it.
		/// </summary>
		internal TOutlineNode GetItemNode(int index)
		{
			TOutlineNode node = gq;
			if ( ! this.IsCurrentItem(index))
			{
				try
				{
					node = this.gn.GetNodeAtIndex(index);
				}
				catch (OutlineError error)
				{
					Elrevia.Delphi.Units.System.CurrentException = error;
					this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineIndexError"));
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
			if (object.Equals(node, this.gn))
				this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineError"));
			return node;
		}

		/// <summary>
		/// Reading the selection can change he. A selected node that is not visible is replaced by
		/// its GetVisibleParent(). When he is gn but the tree has nodes, he is taken from the
		/// grid's current Row. With an empty tree he stays gn and gn.Index is returned.
		/// </summary>
		int GetSelectedItem()
		{
			if ( ! object.Equals(this.he, this.gn))
			{
				if ( ! this.he.IsVisible)
					this.he = this.he.GetVisibleParent();
			}
			else if (this.gn.List.Count > 0)
				this.he = this.gn.GetVisibleNode(this.Row + 1);
			return this.he.Index;
		}

		/// <summary>
		/// Does nothing while updating. Zero is read as index 1 when the tree has nodes; zero on an
		/// empty tree, or a negative value, raises SOutlineSelection. A node that is not visible is
		/// swapped for its GetVisibleParent() before it is stored in he and its grid row is
		/// selected.
		/// </summary>
		void SetSelectedItem(int value)
		{
			if ( ! this.updating)
			{
				if (value == 0 && this.gn.List.Count > 0)
					value = 1;
				if (value > 0)
				{
					TOutlineNode node = this.he;
					// The lookup is skipped when value already names he.
					if (value != this.he.Index)
					{
						try
						{
							node = this.gn.GetNodeAtIndex(value);
						}
						catch (OutlineError error)
						{
							Elrevia.Delphi.Units.System.CurrentException = error;
							this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineIndexError"));
							Elrevia.Delphi.Units.System.CurrentException = null;
						}
					}
					if ( ! node.IsVisible)
						node = node.GetVisibleParent();
					this.he = node;
					this.SelectNodeRow(node);
				}
				else
					this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineSelection"));
			}
		}

		/// <summary>
		/// Orders two nodes by tree position. The deeper node is first lifted to the other's level
		/// with GetAncestor, then both climb together until they share a parent, and their places
		/// in that parent's list decide. If the lifted node turns out to be the other node, the
		/// deeper one counts as greater; a null shared parent gives ocInvalid. Example: a level 3
		/// node against its own level 2 parent lifts to that parent, both list indexes match,
		/// level1 &gt; level2, so the result is ocGreater.
		/// </summary>
		TOutlineNodeCompare CompareNodes(TOutlineNode node1, TOutlineNode node2)
		{
			if (object.Equals(node1, node2))
				return TOutlineNodeCompare.ocSame;
			else
			{
				TOutlineNode ancestor1 = node1;
				TOutlineNode ancestor2 = node2;
				int level1 = (int)node1.GetLevel();
				int level2 = (int)node2.GetLevel();
				if (level1 > level2)
					ancestor1 = GetAncestor(node1, level1 - level2);
				else if (level2 > level1)
					ancestor2 = GetAncestor(node2, level2 - level1);
				// The loop stops at once when the lifted node already equals the other node, since
				// both then have the same parent.
				while ( ! object.Equals(ancestor1.Parent, ancestor2.Parent))
				{
					ancestor1 = ancestor1.Parent;
					ancestor2 = ancestor2.Parent;
				}
				int index1, index2;
				TOutlineNode parent = ancestor1.Parent;
				if (parent != null)
				{
					index1 = parent.List.IndexOf(ancestor1);
					index2 = parent.List.IndexOf(ancestor2);
					if (index1 < index2)
						return TOutlineNodeCompare.ocLess;
					else if (index2 < index1)
						return TOutlineNodeCompare.ocGreater;
					else if (level1 > level2)
						return TOutlineNodeCompare.ocGreater;
					else if (level1 == level2)
						return TOutlineNodeCompare.ocSame;
					else
						return TOutlineNodeCompare.ocLess;
				}
				else
					return TOutlineNodeCompare.ocInvalid;
			}
		}

		/// <summary>
		/// Raises EOutlineError with the given message, which ends the calling method.
		/// </summary>
		internal void RaiseError(string message)
		{
			throw new EOutlineError(message);
		}

		/// <summary>
		/// Resizes the grid to gn.ExpandCount rows and returns whether RowCount changed; during an
		/// update batch it does nothing and returns false. settingRowCount is raised around the
		/// assignment so WMSize, if it runs meanwhile, skips its width work. Afterwards the
		/// selection is written back through SelectedItem, so the grid Row follows he after rows
		/// appear or vanish.
		/// </summary>
		internal bool UpdateRowCount()
		{
			bool changed = false;
			if ( ! this.updating)
			{
				int oldRowCount = this.RowCount;
				this.settingRowCount = true;
				try
				{
					this.RowCount = this.gn.ExpandCount;
				}
				finally
				{
					this.settingRowCount = false;
				}
				changed =  ! (this.RowCount == oldRowCount);
				if ( ! object.Equals(this.he, this.gn))
					this.SelectedItem = this.he.Index;
			}
			return changed;
		}

		/// <summary>
		/// Used by DblClick on the node in he.
		/// </summary>
		void ToggleExpanded(TOutlineNode node)
		{
			node.Expanded =  ! node.Expanded;
		}

		/// <summary>
		/// Sets gn up as expanded and points he, go and gq at it, creating gn when it is null, and
		/// cancels any update batch. updating must be false before UpdateRowCount runs, or that
		/// call would skip resizing the grid.
		/// </summary>
		void InitRootNode()
		{
			if (this.gn == null)
                this.gn = new TOutlineNode(this);
			this.gn.FExpanded = true;
			this.ResetSelectedItem();
			this.go = this.gn;
			this.gq = this.gn;
			this.updating = false;
			this.updateCount = 0;
			this.UpdateRowCount();
		}

		/// <summary>
		/// Moves the node at source next to or under the node at destination, using the same three
		/// modes as AttachNode. Equal indexes leave the tree untouched, and so does a destination
		/// for which HasAsParent(sourceNode) is true. The source is attached at its new place first
		/// and removed from its old parent afterwards.
		/// </summary>
		void MoveNode(int destination, int source, TAttachMode attachMode)
		{
			if (destination != source)
			{
				TOutlineNode sourceNode;
				// Both indexes resolve as in AttachNode: gq is reused on a match, and a failed
				// lookup raises the index error.
				TOutlineNode destinationNode = this.gq;
				if ( ! this.IsCurrentItem(destination))
				{
					try
					{
						destinationNode = this.gn.GetNodeAtIndex(destination);
					}
					catch (OutlineError error)
					{
						Elrevia.Delphi.Units.System.CurrentException = error;
						this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineIndexError"));
						Elrevia.Delphi.Units.System.CurrentException = null;
					}
				}
				sourceNode = this.gq;
				if ( ! this.IsCurrentItem(source))
				{
					try
					{
						sourceNode = this.gn.GetNodeAtIndex(source);
					}
					catch (OutlineError error)
					{
						Elrevia.Delphi.Units.System.CurrentException = error;
						this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineIndexError"));
						Elrevia.Delphi.Units.System.CurrentException = null;
					}
				}
				if ( ! destinationNode.HasAsParent(sourceNode))
				{
					if (destinationNode.GetLevel() > 255)
						this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineMaxLevels"));
					// When go equals gn and gn has children, go is refreshed through gn's first
					// child, both here before the move and again after it.
					if (object.Equals(this.go, this.gn) && this.gn.List.Count != 0)
						this.gn[0].SetGoodIndex();
					int oldIndex;
					TOutlineNode oldParent = sourceNode.Parent;
					oldIndex =  - 1;
					switch (attachMode)
					{
						case TAttachMode.oaAddChild:
							destinationNode.AddNode(sourceNode);
							break;
						case TAttachMode.oaAdd:
							destinationNode.Parent.AddNode(sourceNode);
							break;
						case TAttachMode.oaInsert:
							// Within one parent, the source is still in the list when the insert
							// happens. If the destination sits before it, the insert pushes the
							// old entry one place right, so oldIndex is raised to match and
							// InternalRemove takes it out by position. Example: in [A, B, C],
							// moving C (index 2) before A (index 0) sets oldIndex to 3, and after
							// the insert, [C, A, B, C], the old C is at 3. Otherwise oldIndex
							// stays -1 and Remove looks up the node itself.
							if (object.Equals(destinationNode.Parent, oldParent))
							{
								oldIndex = oldParent.List.IndexOf(sourceNode);
								if (oldParent.List.IndexOf(destinationNode) < oldIndex)
									oldIndex++;
								else
									oldIndex =  - 1;
							}
							destinationNode.Parent.InsertNode(destinationNode.Index, sourceNode);
							break;
					}
					if (oldIndex !=  - 1)
						oldParent.InternalRemove(sourceNode, oldIndex);
					else
						oldParent.Remove(sourceNode);
					// A node moved under a collapsed destination is collapsed as well.
					if ( ! destinationNode.Expanded)
						sourceNode.Expanded = false;
					if (object.Equals(this.go, this.gn) && this.gn.List.Count != 0)
						this.gn[0].SetGoodIndex();
					this.UpdateRowCount();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Frees the bitmap and nulls the caller's variable through ref, so SetBitmap can store the
		/// null back in its slot.
		/// </summary>
		void ClearBitmap(ref TBitmap bitmap, TOutlineBitmap kind)
		{
			if (bitmap != null)
			{
				bitmap.Free();
				bitmap = null;
			}
		}

        /// <summary>
        /// Any assignment, null included, marks kind as user-set in userBitmaps, which
        /// IsPictureStored and IsDataStored read to decide what is streamed; for example, kind 2
        /// sets bit value 4. Only kinds below 8 are marked, since the set is cast through a byte.
        /// Null frees the slot's bitmap; otherwise value is passed to the slot bitmap's Assign, and
        /// an empty slot is given a new bitmap first.
        /// </summary>
        void SetBitmap(TBitmap value, TOutlineBitmap kind)
		{
			TBitmap bitmap = this.pictures[(byte)kind];
			if ((byte)kind < 8)
				this.userBitmaps = (TOutlineBitmaps)((byte)this.userBitmaps | (1 << (byte)kind));
			if (value == null)
			{
				this.ClearBitmap(ref bitmap, kind);
				this.pictures[(byte)kind] = bitmap;
			}
			else
			{
				// A picture cleared before is made again to take the new one.
				if (bitmap == null)
					this.pictures[(byte)kind] = bitmap = new TBitmap();
				bitmap.Assign(value);
			}
			this.Invalidate();
		}

		/// <summary>
		/// Lets the streaming code save a picture only when its bit in userBitmaps is set; for
		/// example, index 3 tests mask 8, and indexes of 8 or more give false.
		/// </summary>
		bool IsPictureStored(int index)
		{
			TOutlineBitmap kind = (TOutlineBitmap)(byte)index;
			return ((byte)kind < 8 ?  (byte)this.userBitmaps & 1 << (byte)kind : 0) != 0;
		}

		/// <summary>
		/// Derives fontHeight from the font size scaled by a screen device value over 72, then sets
		/// the row height to 120 percent of it. For example, size 15 with a device value of 96
		/// gives fontHeight 20 and DefaultRowHeight 24. itemHeight is overwritten with the row
		/// height. Owner-draw outlines keep the heights set through ItemHeight.
		/// </summary>
		void SetHeightFromFont()
		{
			if (this.Style != TOutlineType.otOwnerDraw)
			{
				uint dc = Elrevia.Vcl.Windows.Unit.GetDC(0);
				try
				{
					this.fontHeight = Elrevia.Vcl.Windows.Unit.MulDiv(this.Font.Size, Elrevia.Vcl.Windows.Unit.GetDeviceCaps(dc, 90), 72);
					this.DefaultRowHeight = Elrevia.Vcl.Windows.Unit.MulDiv(this.fontHeight, 120, 100);
					this.itemHeight = this.DefaultRowHeight;
				}
				finally
				{
					// The screen DC is released in finally even if a property setter throws.
					Elrevia.Vcl.Windows.Unit.ReleaseDC(0, dc);
				}
			}
		}

		/// <summary>
		/// Points gq at the node for index, so a later call with the same index can skip the
		/// lookup; negative indexes raise SInvalidCurrentItem.
		/// </summary>
		void SetCurrentItem(int index)
		{
			if (index < 0)
				this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SInvalidCurrentItem"));
			if ( ! this.IsCurrentItem(index))
			{
				try
				{
					this.gq = this.gn.GetNodeAtIndex(index);
				}
				catch (OutlineError error)
				{
					Elrevia.Delphi.Units.System.CurrentException = error;
					this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineIndexError"));
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}

		/// <summary>
		/// Fills all five picture slots from embedded resources named in Unit.BitmapNames.
		/// userBitmaps and storedBitmaps are cleared first, so these defaults count as not user-set
		/// and are not streamed.
		/// </summary>
		void LoadDefaultBitmaps()
		{
			this.userBitmaps = 0;
			this.storedBitmaps = 0;
			int index = 0;
			do
			{
				this.pictures[index] = new TBitmap();
				this.pictures[index].LoadFromResourceName(Unit.BitmapNames[index], "Elrevia.Vcl.Outline", System.Reflection.Assembly.GetExecutingAssembly(), (System.Globalization.CultureInfo)null);
				index++;
			}
			while (index != 5);
		}

		/// <summary>
		/// Assigns the text into lines; at design time gn is then fully expanded, and the column
		/// width is recalculated for the new content.
		/// </summary>
		void SetLines(TStrings value)
		{
			this.lines.Assign(value);
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
				this.gn.FullExpand();
			this.UpdateDisplayWidth();
		}

		TStrings GetLines()
		{
			return this.lines;
		}

		/// <summary>
		/// Compares only against gq's Index; DeleteNode re-resolves gq after a removal.
		/// </summary>
		bool IsCurrentItem(int index)
		{
			return index == this.gq.Index;
		}

		void SetPicture(int index, TBitmap value)
		{
			this.SetBitmap(value, (TOutlineBitmap)(byte)index);
		}

		/// <summary>
		/// Draws the bitmaps left to right, each in a slot DefaultRowHeight wide starting at
		/// rect.Left, inside a fontHeight-square box centred vertically by offset. Example:
		/// DefaultRowHeight 24 and fontHeight 20 give offset 2, so the box runs from rect.Top + 2
		/// to rect.Top + 22 and starts at rect.Left + 1. Null entries leave their slot blank. The
		/// brush takes the control colour for BrushCopy and is restored at the end.
		/// </summary>
		void DrawPictures(TBitmap[] bitmaps, TRect rect)
		{
			TBitmap bitmap;
			ushort offset;
			TRect dest = default;
			int gap;
			int oldTop;
			TColor oldColor = this.Canvas.Brush.Color;
			this.Canvas.Brush.Color = this.Color;
			offset = (ushort)((this.DefaultRowHeight - this.fontHeight) / 2);
			dest.Top = rect.Top + offset;
			dest.Bottom = dest.Top + this.fontHeight;
			int count = bitmaps != null ?  bitmaps.Length : 0;
			for (int index = 0; index < count; index++)
			{
				bitmap = bitmaps[index];
				dest.Left = rect.Left + offset - 1;
				dest.Right = dest.Left + this.fontHeight;
				rect.Left = rect.Left + this.DefaultRowHeight;
				if (bitmap != null)
					if ((this.Options & TOutlineOptions.ooStretchBitmaps) == 0)
					{
						// Without ooStretchBitmaps, the box shrinks to the bitmap's size, and if
						// that leaves it shorter than fontHeight it is re-centred in the whole
						// row. Example: a 10-pixel bitmap with fontHeight 20 gives gap 5, so with
						// DefaultRowHeight 24 the gap becomes 7 and the bitmap spans rect.Top + 7
						// to rect.Top + 17. With ooStretchBitmaps the whole bitmap is drawn into
						// the box instead.
						if (dest.Top + bitmap.Height < dest.Bottom)
							dest.Bottom = dest.Top + bitmap.Height;
						if (dest.Left + bitmap.Width < dest.Right)
							dest.Right = dest.Left + bitmap.Width;
						gap = (this.fontHeight - (dest.Bottom - dest.Top)) / 2;
						if (gap > 0)
						{
							gap = (this.DefaultRowHeight - (dest.Bottom - dest.Top)) / 2;
							oldTop = dest.Top;
							dest.Top = rect.Top + gap;
							dest.Bottom = dest.Bottom - oldTop + dest.Top;
						}
						this.Canvas.BrushCopy(dest, bitmap, Elrevia.Vcl.Types.Unit.Bounds(0, 0, dest.Right - dest.Left, dest.Bottom - dest.Top), bitmap.TransparentColor);
					}
					else
						this.Canvas.BrushCopy(dest, bitmap, Elrevia.Vcl.Types.Unit.Bounds(0, 0, bitmap.Width, bitmap.Height), bitmap.TransparentColor);
			}
			this.Canvas.Brush.Color = oldColor;
		}

		/// <summary>
		/// Draws node.Text clipped to rect on the canvas handle; a null text is passed with length
		/// 0.
		/// </summary>
		void DrawNodeText(TOutlineNode node, TRect rect)
		{
			uint handle = this.Canvas.Handle;
			string text = node.Text;
			Elrevia.Vcl.Windows.Unit.DrawText(handle, text, text != null ?  text.Length : 0, ref rect, 2084);
		}

		/// <summary>
		/// Each style indents text by a different number of columns, so the display width is
		/// recalculated before repainting.
		/// </summary>
		void SetOutlineStyle(TOutlineStyle value)
		{
			if (this.outlineStyle != value)
			{
				this.outlineStyle = value;
				this.UpdateDisplayWidth();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Draws the connector lines for one row. Walking up from the parent, each ancestor that is
		/// not the last child of its own parent gets a full-height vertical line, one column
		/// further left per step; the walk stops below the top level unless ooDrawTreeRoot is set.
		/// The node's own line ends at mid-row when it is the last child, and a stub half of
		/// fontHeight long points right. Example with ooDrawTreeRoot and DefaultRowHeight 24: a
		/// level 3 node has its own line at rect.Left + 60 and its parent's line at rect.Left + 36.
		/// </summary>
		void DrawTree(TRect rect, TOutlineNode node)
		{
			TOutlineNode ancestor;
			TOutlineNode ancestorParent;
			int column;
			ushort halfRow = (ushort)(this.DefaultRowHeight / 2);
			ushort bottom = (ushort)rect.Bottom;
			TPen savedPen;
			int level = (int)node.GetLevel();
			column = level - 3;
			if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
				column++;
			// The canvas pen is copied into savedPen and restored in finally, so switching to a
			// width-1 pen for the lines does not change the pen seen by later drawing.
			savedPen = new TPen();
			try
			{
				savedPen.Assign(this.Canvas.Pen);
				TCanvas canvas = this.Canvas;
				canvas.Pen.Color = (TColor)0;
				canvas.Pen.Width = 1;
				try
				{
					ancestor = node.Parent;
					while (ancestor.Parent != null && ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0 || ancestor.Parent.Parent != null))
					{
						ancestorParent = ancestor.Parent;
						if (ancestorParent.List.IndexOf(ancestor) < ancestorParent.List.Count - 1)
						{
							this.Canvas.MoveTo(rect.Left + this.DefaultRowHeight * column + halfRow, rect.Top);
							this.Canvas.LineTo(rect.Left + this.DefaultRowHeight * column + halfRow, (int)bottom);
						}
						ancestor = ancestor.Parent;
						column--;
					}
					TOutlineNode parent = node.Parent;
					if (parent.List.IndexOf(node) == parent.List.Count - 1)
						bottom = (ushort)(rect.Top + halfRow);
					// Without ooDrawTreeRoot, level 1 nodes get no connector and deeper nodes move
					// one column left.
					if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0 || level > 1)
					{
						if ((this.Options & TOutlineOptions.ooDrawTreeRoot) == 0)
							level--;
						rect.Left = rect.Left + this.DefaultRowHeight * (level - 1);
						canvas.MoveTo(rect.Left + halfRow, rect.Top);
						canvas.LineTo(rect.Left + halfRow, (int)bottom);
						canvas.MoveTo(rect.Left + halfRow, rect.Top + halfRow);
						canvas.LineTo(rect.Left + halfRow + this.fontHeight / 2, rect.Top + halfRow);
					}
				}
				finally
				{
					canvas.Pen.Assign(savedPen);
				}
			}
			finally
			{
				savedPen.Free();
			}
		}

		/// <summary>
		/// For owner-draw outlines, value becomes DefaultRowHeight, and fontHeight is derived by
		/// the inverse of the 120 percent ratio; for example, 24 gives 20. For other styles
		/// SetHeightFromFont runs and replaces the stored value with the font-derived height.
		/// </summary>
		void SetItemHeight(int value)
		{
			this.itemHeight = value;
			if (this.Style != TOutlineType.otOwnerDraw)
				this.SetHeightFromFont();
			else
			{
				this.DefaultRowHeight = this.ItemHeight;
				this.fontHeight = Elrevia.Vcl.Windows.Unit.MulDiv(this.ItemHeight, 100, 120);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Compares against Style, which reads outlineType; switching to the type whose numeric
		/// value is 0 re-derives the heights from the font.
		/// </summary>
		void SetOutlineType(TOutlineType value)
		{
			if (this.Style != value)
			{
				this.outlineType = value;
				if ((byte)value == 0)
					this.SetHeightFromFont();
			}
		}

		void SetOutlineOptions(TOutlineOptions value)
		{
			if (value != this.outlineOptions)
			{
				this.outlineOptions = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Writes the one-byte userBitmaps set as the Data property. ReadBinaryData reads it back
		/// into storedBitmaps, and Loaded compares the two.
		/// </summary>
		void WriteBinaryData(TStream stream)
		{
			byte[] buffer = new byte[1];
			buffer[0] = (byte)this.userBitmaps;
			stream.WriteBuffer(buffer, 1);
		}

		void ReadBinaryData(TStream stream)
		{
			byte[] buffer = new byte[1];
			stream.ReadBuffer(buffer, 1);
			this.storedBitmaps = (TOutlineBitmaps)(byte)Elrevia.Delphi.Units.System.ConvertSet((ulong)buffer[0], 1, 0, 1, 0);
		}

		/// <summary>
		/// Sets the column width to gn.GetMaxDisplayWidth(0) only when a horizontal scroll bar is
		/// possible, no BeginUpdate batch is open and suppressDisplayWidth is false. An owner-draw
		/// outline with an OnDrawItem handler is left alone.
		/// </summary>
		internal void UpdateDisplayWidth()
		{
			TScrollStyle scrollBars = this.ScrollBars;
            if ((scrollBars == TScrollStyle.ssHorizontal || scrollBars == TScrollStyle.ssBoth) && this.updateCount <= 0 && !this.suppressDisplayWidth)
            {
                if (this.Style != TOutlineType.otOwnerDraw || this.onDrawItem == null)
                    this.SetDisplayWidth((int)this.gn.GetMaxDisplayWidth(0));
            }
        }

		/// <summary>
		/// Setting he to gn marks nothing selected; the next SelectedItem read re-derives it from
		/// the grid Row.
		/// </summary>
		internal void ResetSelectedItem()
		{
			this.he = this.gn;
		}

		/// <summary>
		/// The count from GetRowOfNode is reduced by 2 to give the grid row, the same offset
		/// UpdateLastChild uses; for example, a count of 2 selects grid row 0. Nothing happens for
		/// gn.
		/// </summary>
		void SelectNodeRow(TOutlineNode node)
		{
			if ( ! object.Equals(node, this.gn))
			{
				int row = 0;
				this.gn.GetRowOfNode(node, ref row);
				this.Row = row - 2;
			}
		}

		/// <summary>
		/// Draws again the row of a node whose last child changed: its connector, or its plus or
		/// minus picture once it has no children left. Rows of hidden nodes are not drawn.
		/// </summary>
		internal void UpdateLastChild(TOutlineNode node)
		{
			// Only the one cell is invalidated, with the same minus-2 offset as SelectNodeRow.
			int row = 0;
			if ( ! object.Equals(node, this.gn) && this.gn.GetRowOfNode(node, ref row))
				this.InvalidateCell(0, row - 2);
		}

        #region Messages Handler

        /// <summary>
        /// After the base resize, width work is skipped while SetDisplayWidth or UpdateRowCount is
        /// changing the grid, so a size change they cause does not start another width update.
        /// Otherwise the column follows the content width when horizontal scrolling is possible and
        /// drawing is not handed to OnDrawItem; in every other case it fills ClientWidth.
        /// </summary>
        [MessageMethodAttribute(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            if (!this.settingWidth && !this.settingRowCount)
            {
                TScrollStyle scrollBars = this.ScrollBars;
                if ((scrollBars == TScrollStyle.ssHorizontal || scrollBars == TScrollStyle.ssBoth)
                    && (this.Style != TOutlineType.otOwnerDraw || this.onDrawItem == null))
                    this.UpdateDisplayWidth();
                else
                    this.DefaultColWidth = this.ClientWidth;
            }
        }


        /// <summary>
        /// The row height follows the new font first, then the column width is recalculated.
        /// </summary>
        [MessageMethodAttribute(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            this.SetHeightFromFont();
            this.UpdateDisplayWidth();
        }

        #endregion 
        #region Protected

        /// <summary>
        /// Finishes a load whose nodes were linked straight into the lists. gn's FExpandCount is
        /// set to its child count, the grid moves to row 0 with nothing selected, and the rows are
        /// recounted. The first top-level node then gets SetGoodIndex and becomes he. At design
        /// time everything is expanded.
        /// </summary>
        protected override void Loaded()
        {
            base.Loaded();
            TOutlineBitmap bitmap;
            TOutlineNode root;
            root = this.gn;
            root.FExpandCount = root.List.Count;
            this.Row = 0;
            this.ResetSelectedItem();
            if (this.UpdateRowCount())
                this.Invalidate();
            if (root.List.Count > 0)
            {
                (root.List[0] as TOutlineNode).SetGoodIndex();
                this.he = root.List[0] as TOutlineNode;
            }
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
                root.FullExpand();
            // A picture flagged in the streamed Data byte but not assigned during this load is
            // cleared to null. SetBitmap also marks it as user-set, so the empty picture is
            // streamed next time. storedBitmaps is then emptied.
            for (bitmap = TOutlineBitmap.obPlus; bitmap <= TOutlineBitmap.obLeaf; bitmap++)
            {
                if (((byte)this.storedBitmaps & 1 << (byte)bitmap) != 0 && ((byte)this.userBitmaps & 1 << (byte)bitmap) == 0)
                    this.SetBitmap(null, bitmap);
            }
            this.storedBitmaps = 0;
            this.UpdateDisplayWidth();
        }
        
        /// <summary>
        /// The selection moves to the clicked row before the base Click runs, so click handlers
        /// read the new SelectedItem.
        /// </summary>
        public override void Click()
        {
            if (this.gn.List.Count > 0)
                this.SelectedItem = this.gn.GetVisibleNode(this.Row + 1).Index;
            base.Click();
        }

        /// <summary>
        /// The base grid handles the key first, so Row already reflects any move, and node is the
        /// node on that row. Each case matches a raw key code. One selects the first top-level node
        /// and one the deepest visible last node. One toggles node, and one expands everything with
        /// Ctrl. Two step in to the next index or out to the parent, beeping at a dead end. Two
        /// jump to the previous or next sibling with Ctrl. Every other case copies the new Row into
        /// SelectedItem.
        /// </summary>
        protected override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            TOutlineNode node;
            TOutlineNode parent;
            base.KeyDown(ref Key, Shift);
            if (this.gn.List.Count != 0)
            {
                node = this.gn.GetVisibleNode(this.Row + 1);
                switch (Key)
                {
                    case 36:
                        this.SelectedItem = (this.gn.List[0] as TOutlineNode).Index;
                        break;
                    case 35:
                        node = this.gn.List[this.gn.List.Count - 1] as TOutlineNode;
                        // Descends through the last child of each expanded node that has items,
                        // stopping at the first one that is collapsed or has none.
                        for (; node.Expanded && node.HasItems; node = node.List[node.List.Count - 1] as TOutlineNode){}
                        this.SelectedItem = node.Index;
                        break;
                    case 13:
                        node.Expanded = ! node.Expanded;
                        break;
                    case 106:
                        if (((int)Shift & ShiftCtrl) != 0)
                        {
                            this.FullExpand();
                            break;
                        }
                        else
                        {
                            this.SelectedItem = this.gn.GetVisibleNode(this.Row + 1).Index;
                            break;
                        }
                    case 39:
                        if ( ! node.HasItems || ! node.Expanded)
                        {
                            Elrevia.Vcl.Windows.Unit.MessageBeep(0);
                            break;
                        }
                        else
                        {
                            // Moves the selection to the next index after node's.
                            this.SelectedItem += 1;
                            break;
                        }
                    case 37:
                        if (object.Equals(node.Parent, this.gn))
                        {
                            Elrevia.Vcl.Windows.Unit.MessageBeep(0);
                            break;
                        }
                        else
                        {
                            this.SelectedItem = node.Parent.Index;
                            break;
                        }
                    case 38:
                        if (((int)Shift & ShiftCtrl) != 0)
                        {
                            parent = node.Parent;
                            if (object.Equals(parent.List.First(), node))
                            {
                                Elrevia.Vcl.Windows.Unit.MessageBeep(0);
                                break;
                            }
                            else
                            {
                                this.SelectedItem = parent[parent.List.IndexOf(node) - 1].Index;
                                break;
                            }
                        }
                        else
                        {
                            this.SelectedItem = this.gn.GetVisibleNode(this.Row + 1).Index;
                            break;
                        }
                    case 40:
                        if (((int)Shift & ShiftCtrl) != 0)
                        {
                            parent = node.Parent;
                            if (object.Equals(parent.List.Last(), node))
                            {
                                Elrevia.Vcl.Windows.Unit.MessageBeep(0);
                                break;
                            }
                            else
                            {
                                this.SelectedItem = parent[parent.List.IndexOf(node) + 1].Index;
                                break;
                            }
                        }
                        else
                        {
                            this.SelectedItem = this.gn.GetVisibleNode(this.Row + 1).Index;
                            break;
                        }
                    default:
                        this.SelectedItem = this.gn.GetVisibleNode(this.Row + 1).Index;
                        break;
                }
            }
        }

        /// <summary>
        /// '+' and '-' set Expanded on he, and '*' calls its FullExpand; nothing happens while he
        /// is gn.
        /// </summary>
        protected override void KeyPress(ref char Key)
        {
            TOutlineNode node;
            base.KeyPress(ref Key);
            if ( ! object.Equals(this.he, this.gn))
            {
                switch (Key)
                {
                    case '+':
                        this.he.Expanded = true;
                        break;
                    case '-':
                        this.he.Expanded = false;
                        break;
                    case '*':
                        node = this.he;
                        node.FullExpand();
                        break;
                }
            }
        }

        /// <summary>
        /// Moves go according to how it compares with Value. Results numbered below 2 leave go as
        /// it is. ocGreater moves go to Value's previous sibling, or to Value's parent for a first
        /// child. Any other result resets go to gn. The new go is stored and returned.
        /// </summary>
        protected internal TOutlineNode SetGoodIndex(TOutlineNode Value)
        {
            TOutlineNode result;
            TOutlineNodeCompare compare;
            compare = this.CompareNodes(this.go, Value);
            if ((byte)compare < 2)
                result = this.go;
            else if (compare == TOutlineNodeCompare.ocGreater)
            {
                TOutlineNode parent = Value.Parent;
                int index = parent.List.IndexOf(Value);
                if (index != 0)
                    result = parent[index - 1];
                else
                    result = parent;
            }
            else
                result = this.gn;
            this.go = result;
            return result;
        }

        /// <summary>
        /// Paints one row. An empty tree fills the cell with the control colour. With otOwnerDraw
        /// and an OnDrawItem handler, the handler draws: the current row gets the selected and
        /// focused flags when the control has focus and only the selected flag otherwise, and a
        /// focus rectangle follows only with ooDrawFocusRect. Otherwise the row's node is drawn by
        /// the helper for OutlineStyle, with highlight colours on the current row, and a focus
        /// rectangle is put around its text.
        /// </summary>
        protected override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
            w info = default;
            info.ARect = ARect;
            info.ARow = ARow;
            TCanvas canvas;
            if (this.gn.List.Count == 0)
            {
                TCanvas emptyCanvas = this.Canvas;
                emptyCanvas.Brush.Color = this.Color;
                emptyCanvas.FillRect(info.ARect);
            }
            else if (this.Style == TOutlineType.otOwnerDraw && this.onDrawItem != null)
                if (this.Row == info.ARow)
                    if (Elrevia.Vcl.Windows.Unit.GetFocus() == this.Handle)
                    {
                        this.onDrawItem(this, info.ARow, info.ARect, (Elrevia.Vcl.Windows.TOwnerDrawState)(DrawStateSelected | DrawStateFocused));
                        if ((this.Options & TOutlineOptions.ooDrawFocusRect) != 0)
                            Elrevia.Vcl.Windows.Unit.DrawFocusRect(this.Canvas.Handle, ref info.ARect);
                    }
                    else
                        this.onDrawItem(this, info.ARow, info.ARect, (Elrevia.Vcl.Windows.TOwnerDrawState)DrawStateSelected);
                else
                    this.get_OnDrawItem()(this, info.ARow, info.ARect, (Elrevia.Vcl.Windows.TOwnerDrawState)0);
            else
            {
                int left;
                left = info.ARect.Left;
                info.Node = this.GetVisibleNode(info.ARow);
                // Delta centres the fontHeight text box in the cell; for example, a 24-pixel cell
                // with fontHeight 20 gives 2.
                info.Delta = (info.ARect.Bottom - info.ARect.Top - this.fontHeight) / 2;
                canvas = this.Canvas;
                canvas.Font = this.Font;
                canvas.Brush.Color = this.Color;
                canvas.FillRect(info.ARect);
                // The extra pixel widens the highlighted text background one past the text.
                info.TextLength = canvas.TextWidth(info.Node.Text) + 1;
                if (this.Row == info.ARow)
                {
                    canvas.Brush.Color = unchecked((TColor)ColorHighlight);
                    canvas.Font.Color = unchecked((TColor)ColorHighlightText);
                }
                info.Expanded = info.Node.Expanded;
                info.HasChildren = info.Node.HasItems;
                info.IndentLevel = (ushort)info.Node.GetLevel();
                switch (this.OutlineStyle)
                {
                    case TOutlineStyle.osText:
                        DrawTextOnly(this, ref info);
                        break;
                    case TOutlineStyle.osPlusMinusText:
                        DrawPlusMinusText(this, ref info);
                        break;
                    case TOutlineStyle.osPlusMinusPictureText:
                        DrawPlusMinusPictureText(this, ref info);
                        break;
                    case TOutlineStyle.osPictureText:
                        DrawPictureText(this, ref info);
                        break;
                    case TOutlineStyle.osTreeText:
                        DrawTreeText(ref info, this);
                        break;
                    case TOutlineStyle.osTreePictureText:
                        DrawTreePictureText(ref info, this);
                        break;
                }
                // The helpers moved info.ARect, so the text's left edge is rebuilt from left for
                // the focus rectangle. It starts at the indent, moves left by Delta for styles
                // numbered 4 or more, and adds one column with ooDrawTreeRoot. It adds a column
                // for styles other than 0 and osTreeText, and another for osPlusMinusPictureText.
                // Right stays where FillTextBackground put it.
                if (this.Row == info.ARow && !string.IsNullOrEmpty(info.Node.Text))
                {
                    info.ARect.Left = left + this.DefaultRowHeight * (info.IndentLevel - 1);
                    if ((byte)this.OutlineStyle >= 4)
                    {
                        info.ARect.Left = info.ARect.Left - info.Delta;
                        if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
                            info.ARect.Left = info.ARect.Left + this.DefaultRowHeight;
                    }
                    if ((byte)this.OutlineStyle != 0 && this.OutlineStyle != TOutlineStyle.osTreeText)
                        info.ARect.Left = info.ARect.Left + this.DefaultRowHeight;
                    if (this.OutlineStyle == TOutlineStyle.osPlusMinusPictureText)
                        info.ARect.Left = info.ARect.Left + this.DefaultRowHeight;
                    if (Elrevia.Vcl.Windows.Unit.GetFocus() == this.Handle && (this.Options & TOutlineOptions.ooDrawFocusRect) != 0)
                        Elrevia.Vcl.Windows.Unit.DrawFocusRect(this.Canvas.Handle, ref info.ARect);
                }
            }
        }

        /// <summary>
        /// MouseDown has already re-derived he from the clicked row, so the double-clicked node is
        /// the one toggled; gn is left alone.
        /// </summary>
        protected override void DblClick()
        {
            TOutlineNode node;
            base.DblClick();
            node = this.he;
            if ( ! object.Equals(node, this.gn))
                this.ToggleExpanded(node);
        }

        /// <summary>
        /// Moves Node by the difference between its current and wanted level. A positive difference
        /// promotes; otherwise DemoteNode runs with the absolute value, and zero demotes by
        /// nothing. The unsigned subtraction wraps, but casting back to int restores the sign; for
        /// example, CurLevel 2 and NewLevel 4 give -2 and two demotions. NewLevel 0 raises
        /// SOutlineBadLevel.
        /// </summary>
        protected internal void SetLevel(TOutlineNode Node, uint CurLevel, uint NewLevel)
        {
            int difference;
            difference = (int)(CurLevel - NewLevel);
            if (NewLevel > 0)
                if (difference > 0)
                    PromoteNode(Node, (uint)difference);
                else
                    DemoteNode(this, Node, (uint)System.Math.Abs(difference));
            else
                this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineBadLevel"));
        }

        /// <summary>
        /// True when CompareNodes places Value after go.
        /// </summary>
        protected internal bool BadIndex(TOutlineNode Value)
        {
            bool result = this.CompareNodes(Value, this.go) == TOutlineNodeCompare.ocGreater;
            return result;
        }

        /// <summary>
        /// When go equals gn and gn has children, go is refreshed through gn's first child. gq is
        /// re-pointed at the node now at CurIndex, or at gn when that lookup fails. A selection
        /// reset to gn is re-derived from the grid Row, and the row count is updated.
        /// </summary>
        protected internal void DeleteNode(TOutlineNode Node, int CurIndex)
        {
            if (object.Equals(this.go, this.gn) && this.gn.List.Count != 0)
                this.gn[0].SetGoodIndex();
            try
            {
                this.gq = this.gn.GetNodeAtIndex(CurIndex);
            }
            catch (OutlineError error)
            {
                Elrevia.Delphi.Units.System.CurrentException = error;
                this.gq = this.gn;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            if (object.Equals(this.he, this.gn) &&  ! object.Equals(Node, this.gn))
                this.GetSelectedItem();
            if (this.UpdateRowCount())
                this.Invalidate();
        }

        /// <summary>
        /// Fires OnExpand with the index when a handler is assigned; Collapse below does the same
        /// for OnCollapse.
        /// </summary>
        protected internal virtual void Expand(int Index)
        {
            if (this.onExpand != null)
                this.onExpand(this, Index);
        }

        protected internal virtual void Collapse(int Index)
        {
            if (this.onCollapse != null)
                this.onCollapse(this, Index);
        }

        /// <summary>
        /// Adds the one-byte Data property that carries userBitmaps. IsDataStored decides whether
        /// it is written, comparing with the filer's ancestor when there is one.
        /// </summary>
        protected override void DefineProperties(TFiler Filer)
        {
            x filerInfo;
            filerInfo.Filer = Filer;
            base.DefineProperties(filerInfo.Filer);
            filerInfo.Filer.DefineBinaryProperty("Data", new TStreamProc(this.ReadBinaryData), new TStreamProc(this.WriteBinaryData), IsDataStored(this, ref filerInfo));
        }

        protected internal void InvalidateCell(int ACol, int ARow)
        {
            base.InvalidateCell(ACol, ARow);
        }

        /// <summary>
        /// The base grid moves Row to the clicked cell; the selection is then dropped and read
        /// again, so he becomes the node on that row.
        /// </summary>
        protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            this.ResetSelectedItem();
            this.GetSelectedItem();
        }

        /// <summary>
        /// oaAddChild accepts any destination; the other modes need a Destination above 0 and raise
        /// SOutlineError otherwise.
        /// </summary>
        protected internal void Move(int Destination, int Source, TAttachMode AttachMode)
        {
            if (AttachMode == TAttachMode.oaAddChild || Destination > 0)
                this.MoveNode(Destination, Source, AttachMode);
            else
                this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineError"));
        }

        /// <summary>
        /// settingWidth is held during the assignment so WMSize skips its own width update, and the
        /// column width is written only when it differs.
        /// </summary>
        protected internal void SetDisplayWidth(int Value)
        {
            this.settingWidth = true;
            try
            {
                if (this.DefaultColWidth != Value)
                    this.DefaultColWidth = Value;
            }
            finally
            {
                this.settingWidth = false;
            }
        }

        #endregion
        #region Published

        protected internal TStrings Lines
        {
            get
            {
                TStrings result = this.GetLines();
                return result;
            }
            set
            {
                this.SetLines(value);
            }
        }

        protected internal TOutlineStyle OutlineStyle
        {
            get
            {
                TOutlineStyle result = this.outlineStyle;
                return result;
            }
            set
            {
                this.SetOutlineStyle(value);
            }
        }

        /// <summary>
        /// The event holds a single handler: add replaces whatever is stored, and remove clears it
        /// only when the given handler is the stored one. OnCollapse and OnDrawItem follow the same
        /// rule.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        protected internal event EOutlineChange OnExpand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnExpand(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(this.get_OnExpand(), value))
                    this.set_OnExpand(null);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        protected internal event EOutlineChange OnCollapse
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnCollapse(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(this.get_OnCollapse(), value))
                    this.set_OnCollapse(null);
            }
        }

        protected internal TOutlineOptions Options
        {
            get
            {
                TOutlineOptions result = this.outlineOptions;
                return result;
            }
            set
            {
                this.SetOutlineOptions(value);
            }
        }

        protected internal TOutlineType Style
        {
            get
            {
                TOutlineType result = this.outlineType;
                return result;
            }
            set
            {
                this.SetOutlineType(value);
            }
        }

        protected internal int ItemHeight
        {
            get
            {
                int result = this.itemHeight;
                return result;
            }
            set
            {
                this.SetItemHeight(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        protected internal event TDrawItemEvent OnDrawItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDrawItem(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(this.get_OnDrawItem(), value))
                    this.set_OnDrawItem(null);
            }
        }

        protected internal string ItemSeparator
        {
            get
            {
                string result = this.itemSeparator;
                return result;
            }
            set
            {
                this.itemSeparator = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal TBitmap get_PicturePlus()
        {
            TBitmap result = this.pictures[0];
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal void set_PicturePlus(TBitmap Value)
        {
            this.SetPicture(0, Value);
        }

        /// <summary>
        /// The stored_ methods let streaming skip any picture whose userBitmaps bit is clear, that
        /// is, any picture not assigned since LoadDefaultBitmaps.
        /// </summary>
        protected internal bool stored_PicturePlus()
        {
            bool result = this.IsPictureStored(0);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal TBitmap get_PictureMinus()
        {
            TBitmap result = this.pictures[1];
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal void set_PictureMinus(TBitmap Value)
        {
            this.SetPicture(1, Value);
        }

        protected internal bool stored_PictureMinus()
        {
            bool result = this.IsPictureStored(1);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal TBitmap get_PictureOpen()
        {
            TBitmap result = this.pictures[2];
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal void set_PictureOpen(TBitmap Value)
        {
            this.SetPicture(2, Value);
        }

        protected internal bool stored_PictureOpen()
        {
            bool result = this.IsPictureStored(2);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal TBitmap get_PictureClosed()
        {
            TBitmap result = this.pictures[3];
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal void set_PictureClosed(TBitmap Value)
        {
            this.SetPicture(3, Value);
        }

        protected internal bool stored_PictureClosed()
        {
            bool result = this.IsPictureStored(3);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal TBitmap get_PictureLeaf()
        {
            TBitmap result = this.pictures[4];
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected internal void set_PictureLeaf(TBitmap Value)
        {
            this.SetPicture(4, Value);
        }

        protected internal bool stored_PictureLeaf()
        {
            bool result = this.IsPictureStored(4);
            return result;
        }

        protected internal EOutlineChange get_OnExpand()
        {
            EOutlineChange result = this.onExpand;
            return result;
        }

        protected internal void set_OnExpand(EOutlineChange Value)
        {
            this.onExpand = Value;
        }

        protected internal EOutlineChange get_OnCollapse()
        {
            EOutlineChange result = this.onCollapse;
            return result;
        }

        protected internal void set_OnCollapse(EOutlineChange Value)
        {
            this.onCollapse = Value;
        }

        protected internal TDrawItemEvent get_OnDrawItem()
        {
            TDrawItemEvent result = this.onDrawItem;
            return result;
        }

        protected internal void set_OnDrawItem(TDrawItemEvent Value)
        {
            this.onDrawItem = Value;
        }

        #endregion

    }
}
