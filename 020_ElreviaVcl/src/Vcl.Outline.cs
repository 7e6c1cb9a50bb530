/*
 * Implements an outline control on top of a one-column grid: a tree of TOutlineNode items rooted
 * at FRootNode is shown one visible node per grid row, with grid row r mapped to
 * FRootNode.GetVisibleNode(r + 1). Edits (add, insert, move, delete, load) find their target node
 * by item index, keep the last target in FCurItem, and end with ResizeGrid, which sets RowCount
 * from the root's expanded count and reapplies the selection. DrawCell paints a row by filling an
 * OutlineRowRecord and passing it to one of six static draw routines chosen by OutlineStyle; each
 * routine shifts the record's rectangle for indentation, glyphs and tree lines before drawing
 * text. BeginUpdate and EndUpdate hold back grid resizing and width recalculation until the
 * outermost EndUpdate. A byte mask records which of the five glyphs the user replaced; it is
 * streamed as a binary "Data" property and reconciled in Loaded.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Outline")]
    public partial class TCustomOutline : TCustomGrid
    {
        /// <summary>
        /// Five glyph slots indexed by TOutlineBitmap. CreateGlyph fills them from resources,
        /// ChangeBitmap can empty a slot to null, and Destroy frees every slot.
        /// </summary>
        internal TBitmap[] FPictures = new TBitmap[5];
        /// <summary>
        /// Set while an update block is open (SetUpdateState). ResizeGrid and SetSelectedItem do
        /// nothing while it is true.
        /// </summary>
        internal bool FBlockInsert;
        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate. SetHorzScrollBar recalculates the width only
        /// when this is zero or less.
        /// </summary>
        internal int UpdateCount;
        internal string FSeparator;
        /// <summary>
        /// Pixel size of text and glyph slots. Layout code centres it in a row with
        /// (DefaultRowHeight - FFontSize) / 2.
        /// </summary>
        internal int FFontSize;
        internal TStrings FStrings;
        /// <summary>
        /// Byte mask with bit (1 &lt;&lt; kind) set for each glyph kind replaced through
        /// ChangeBitmap. It decides which picture properties and whether the "Data" byte are
        /// stored.
        /// </summary>
        internal TOutlineBitmaps FUserBitmaps;
        /// <summary>
        /// Mask read from the streamed "Data" property by ReadBinaryData. Loaded compares it with
        /// FUserBitmaps and then zeroes it.
        /// </summary>
        internal TOutlineBitmaps FOldBitmaps;
        internal EOutlineChange FOnExpand;
        internal EOutlineChange FOnCollapse;
        internal TOutlineStyle FOutlineStyle;
        internal int FItemHeight;
        internal TOutlineType FStyle;
        internal TOutlineOptions FOptions;
        /// <summary>
        /// While true, SetHorzScrollBar leaves the column width alone.
        /// </summary>
        internal bool FIgnoreScrollResize;
        internal TDrawItemEvent FOnDrawItem;
        /// <summary>
        /// Raised while the control itself changes DefaultColWidth (SetDisplayWidth) or RowCount
        /// (ResizeGrid), so that WMSize skips its own width adjustment meanwhile.
        /// </summary>
        internal bool FSettingWidth;
        internal bool FSettingHeight;

        /// <summary>
        /// Keeps the single column in step with the client area after a resize. With no horizontal
        /// scroll bar, or in owner-draw mode with a handler, the column is exactly the client
        /// width. Otherwise the width comes from the widest node through SetHorzScrollBar.
        /// </summary>
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            // Skipped while SetDisplayWidth or ResizeGrid are changing the grid themselves.
            if (!(this.FSettingWidth || this.FSettingHeight))
            {
                switch (base.ScrollBars)
                {
                    case TScrollStyle.ssNone:
                    case TScrollStyle.ssVertical:
                        base.DefaultColWidth = base.ClientWidth;
                        break;

                    default:
                        if (this.Style == TOutlineType.otOwnerDraw && this.FOnDrawItem != null)
                        {
                            base.DefaultColWidth = base.ClientWidth;
                        }
                        else
                        {
                            this.SetHorzScrollBar();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Loads the five default glyphs from this assembly's resources, named by Outline.Images in
        /// slot order. Both bitmap masks are cleared, so a new control treats every glyph as a
        /// default and stores none of them. The constructor calls this last.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(SecurityAction.Assert, UnmanagedCode=true)]
        internal void CreateGlyph()
        {
            this.FUserBitmaps = 0;
            this.FOldBitmaps = 0;
            int num = 0;
            do
            {
                this.FPictures[num] = new TBitmap();
                this.FPictures[num].LoadFromResourceName(Elrevia.Vcl.Units.Outline.Images[num], "Elrevia.Vcl.Outline", Assembly.GetExecutingAssembly(), null);
                num++;
            }
            while (num != 5);
        }

        /// <summary>
        /// Flips the node's Expanded flag. DblClick applies it to the selected item.
        /// </summary>
        internal void DoExpand(TOutlineNode Node)
        {
            Node.Expanded = !Node.Expanded;
        }

        /// <summary>
        /// Draws a row's glyphs left to right, one per DefaultRowHeight-wide slot starting at
        /// ARect.Left. A null entry leaves its slot blank but still advances to the next slot. Each
        /// glyph goes into an FFontSize square centred vertically in the row. It is painted with
        /// BrushCopy, using the bitmap's TransparentColor and a brush set to the control Color.
        /// </summary>
        internal void DrawPictures(TBitmap[] BitMaps, TRect ARect)
        {
            TBitmap colorToSave;
            int length;
            int num5;
            if (BitMaps != null)
            {
                BitMaps = (TBitmap[]) BitMaps.Clone();
            }
            // The caller may already have a highlight brush set for the text. It is saved here and
            // restored at the end, so only the glyphs use the plain background colour.
            TColor color = this.Canvas.Brush.Color;
            this.Canvas.Brush.Color = base.Color;
            TRect rect = new TRect();
            // Example: row height 14 and FFontSize 12 give num3 = 1, so the slot spans Top + 1 to
            // Top + 13.
            int num3 = (this.DefaultRowHeight - this.FFontSize) / 2;
            rect.Top = ARect.Top + num3;
            rect.Bottom = rect.Top + this.FFontSize;
            int index = 0;
            // length is the last array index. It is -1 for a null or empty array, which skips the
            // loop.
            length = ((BitMaps != null) ? BitMaps.Length : 0) - 1;
            num5 = index;
            if (length >= num5)
            {
                length++;
                do
                {
                    colorToSave = BitMaps[num5];
                    // Slot n starts num3 - 1 pixels into the n-th column, because ARect.Left moves
                    // one row height per entry.
                    rect.Left = (ARect.Left + num3) - 1;
                    rect.Right = rect.Left + this.FFontSize;
                    ARect.Left += this.DefaultRowHeight;
                    if (colorToSave != null)
                    {
                        // Without stretching, the destination shrinks to the bitmap when the
                        // bitmap is smaller than the slot. The source rectangle then matches the
                        // destination, so nothing is scaled.
                        if ((this.Options & TOutlineOptions.ooStretchBitmaps) == 0)
                        {
                            int num2;
                            if ((rect.Top + colorToSave.Height) < rect.Bottom)
                            {
                                rect.Bottom = rect.Top + colorToSave.Height;
                            }
                            if ((rect.Left + colorToSave.Width) < rect.Right)
                            {
                                rect.Right = rect.Left + colorToSave.Width;
                            }
                            // Example: a 9x9 glyph with FFontSize 12 gives num = (12 - 9) / 2 = 1
                            // > 0, so it is recentred on the whole 14-pixel row. The offset is (14
                            // - 9) / 2 = 2, giving Top = ARect.Top + 2 and Bottom = Top + 9.
                            int num = (this.FFontSize - (rect.Bottom - rect.Top)) / 2;
                            if (num > 0)
                            {
                                num = (this.DefaultRowHeight - (rect.Bottom - rect.Top)) / 2;
                                num2 = rect.Top;
                                rect.Top = ARect.Top + num;
                                rect.Bottom = (rect.Bottom - num2) + rect.Top;
                            }
                            this.Canvas.BrushCopy(rect, colorToSave, Types.Bounds(0, 0, rect.Right - rect.Left, rect.Bottom - rect.Top), colorToSave.TransparentColor);
                        }
                        else
                        {
                            // Stretch mode maps the whole bitmap onto the slot square whatever its
                            // size.
                            this.Canvas.BrushCopy(rect, colorToSave, Types.Bounds(0, 0, colorToSave.Width, colorToSave.Height), colorToSave.TransparentColor);
                        }
                    }
                    num5++;
                }
                while (num5 != length);
            }
            this.Canvas.Brush.Color = color;
        }

        /// <summary>
        /// Sends Node.Text to the Win32 DrawText call with Rect and fixed format flags. A null Text
        /// is passed with length 0.
        /// </summary>
        internal void DrawText(TOutlineNode Node, TRect Rect)
        {
            IntPtr dC = this.Canvas.Handle;
            string lpString = Node.Text;
            string str2 = Node.Text;
            Windows.DrawText(dC, lpString, (str2 != null) ? str2.Length : 0, ref Rect, 0x824);
        }

        /// <summary>
        /// Draws the connector lines for one tree-style row with a one-pixel black pen. Lines sit
        /// at the midpoint (num2) of DefaultRowHeight-wide columns. Each ancestor that still has
        /// later siblings gets a full-height vertical line in its column. The node itself gets a
        /// vertical line plus a horizontal stub of FFontSize / 2 toward its text. The canvas pen is
        /// copied into assignPen first and restored in the inner finally block.
        /// </summary>
        internal void DrawTree(TRect ARect, TOutlineNode Node)
        {
            TOutlineNode parent;
            TOutlineNode node1;
            int num = (int) Node.GetLevel();
            int num2 = this.DefaultRowHeight / 2;
            int num5 = ARect.Bottom;
            // num6 is the column of the nearest ancestor line: level - 3, or level - 2 when the
            // root option adds a column. Example: with ooDrawTreeRoot, a level 3 node starts at
            // column 1.
            int num6 = num - 3;
            if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
            {
                num6++;
            }
            TPen assignPen = new TPen();
            try
            {
                assignPen.Assign(this.Canvas.Pen);
                TCanvas canvas1 = this.Canvas;
                canvas1.Pen.Color = TColor.clBlack;
                canvas1.Pen.Width = 1;
                try
                {
                    parent = Node.Parent;
                    // Walks up the ancestors. Without ooDrawTreeRoot, the walk stops before a
                    // top-level ancestor, because no root column is drawn.
                    while ((parent.Parent != null) && (((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0) || (parent.Parent.Parent != null)))
                    {
                        node1 = parent.Parent;
                        // Only an ancestor with siblings after it continues downward, so its line
                        // spans the whole row.
                        if (node1.List.IndexOf(parent) < (node1.List.Count - 1))
                        {
                            this.Canvas.MoveTo((ARect.Left + (this.DefaultRowHeight * num6)) + num2, ARect.Top);
                            this.Canvas.LineTo((ARect.Left + (this.DefaultRowHeight * num6)) + num2, num5);
                        }
                        parent = parent.Parent;
                        num6--;
                    }
                    TOutlineNode node = Node.Parent;
                    // For the last child, the vertical line stops at mid-row and forms an L shape
                    // instead of a T.
                    if (node.List.IndexOf(Node) == (node.List.Count - 1))
                    {
                        num5 = ARect.Top + num2;
                    }
                    // Without ooDrawTreeRoot, level 1 items draw no connector, and deeper nodes
                    // draw theirs one column further left.
                    if (((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0) || (num > 1))
                    {
                        if ((this.Options & TOutlineOptions.ooDrawTreeRoot) == 0)
                        {
                            num--;
                        }
                        // Example: ooDrawTreeRoot on, level 2, row height 14. Left advances 14,
                        // the vertical line runs at Left + 7, and the stub runs from Left + 7 to
                        // Left + 7 + FFontSize / 2.
                        ARect.Left += this.DefaultRowHeight * (num - 1);
                        canvas1.MoveTo(ARect.Left + num2, ARect.Top);
                        canvas1.LineTo(ARect.Left + num2, num5);
                        canvas1.MoveTo(ARect.Left + num2, ARect.Top + num2);
                        canvas1.LineTo(ARect.Left + num2 + (this.FFontSize / 2), ARect.Top + num2);
                    }
                }
                finally
                {
                    canvas1.Pen.Assign(assignPen);
                }
            }
            finally
            {
                assignPen.Free();
            }
        }

        /// <summary>
        /// The item count is whatever the root's GetLastIndex reports.
        /// </summary>
        internal int GetItemCount()
        {
            return this.FRootNode.GetLastIndex();
        }

        /// <summary>
        /// Resolves the selection lazily and stores the result back into FSelectedItem. When the
        /// selection is the root placeholder and the tree has items, the node shown at the current
        /// grid row is taken. When the selected node is hidden in a collapsed branch, its nearest
        /// visible parent is used.
        /// </summary>
        internal int GetSelectedItem()
        {
            if (!object.Equals(this.FSelectedItem, this.FRootNode))
            {
                if (!this.FSelectedItem.IsVisible)
                {
                    this.FSelectedItem = this.FSelectedItem.GetVisibleParent();
                }
            }
            else if (this.FRootNode.List.Count > 0)
            {
                this.FSelectedItem = this.FRootNode.GetVisibleNode(this.Row + 1);
            }
            return this.FSelectedItem.Index;
        }

        internal TStrings GetStrings()
        {
            return this.FStrings;
        }

        /// <summary>
        /// FCurItem caches the node used by the last add, insert or lookup, so repeated calls with
        /// the same index skip a tree search.
        /// </summary>
        internal bool IsCurItem(int Value)
        {
            return Value == this.FCurItem.Index;
        }

        /// <summary>
        /// Returns the node for an item index. A failed GetNodeAtIndex lookup becomes an
        /// EOutlineError with the index message, and a result equal to the root is refused.
        /// </summary>
        internal TOutlineNode Get(int Index)
        {
            TOutlineNode fCurItem = this.FCurItem;
            if (!this.IsCurItem(Index))
            {
                try
                {
                    fCurItem = this.FRootNode.GetNodeAtIndex(Index);
                }
                catch (OutlineError)
                {
                    this.Error(Consts.SOutlineIndexError);
                }
            }
            if (object.Equals(fCurItem, this.FRootNode))
            {
                this.Error(Consts.SOutlineError);
            }
            return fCurItem;
        }

        /// <summary>
        /// Creates a node holding Str and Ptr and links it relative to the node at Index, returning
        /// what AddNode or InsertNode reports. Any exception, including those from Error inside, is
        /// caught here. The new node is disposed, Application.HandleException is called, and 0 is
        /// returned instead of the exception propagating.
        /// </summary>
        internal int AttachNode(int Index, string Str, object Ptr, TAttachMode AttachMode)
        {
            int num = 0;
            TOutlineNode obj2 = new TOutlineNode(this);
            obj2.Text = Str;
            obj2.Data = Ptr;
            obj2.FIndex = -1;
            try
            {
                TOutlineNode fCurItem = this.FCurItem;
                if (!this.IsCurItem(Index))
                {
                    try
                    {
                        fCurItem = this.FRootNode.GetNodeAtIndex(Index);
                    }
                    catch (OutlineError)
                    {
                        this.Error(Consts.SOutlineIndexError);
                    }
                }
                // oaAdd becomes "add as a child of the target's parent", making the new node a
                // sibling of the target. A target without a parent is refused.
                if (AttachMode == TAttachMode.oaAdd)
                {
                    fCurItem = fCurItem.Parent;
                    if (fCurItem == null)
                    {
                        this.Error(Consts.SOutlineError);
                    }
                    AttachMode = TAttachMode.oaAddChild;
                }
                switch (AttachMode)
                {
                    case TAttachMode.oaInsert:
                        // The new node goes into the target's parent, at the position given by the
                        // target's own Index.
                        num = fCurItem.Parent.InsertNode(fCurItem.Index, obj2);
                        break;

                    case TAttachMode.oaAddChild:
                        // Nesting below level 255 is refused before the child is added.
                        if (fCurItem.GetLevel() > 0xff)
                        {
                            fCurItem.Error(Consts.SOutlineMaxLevels);
                        }
                        num = fCurItem.AddNode(obj2);
                        break;
                }
                // A repaint is only needed when the row count changed.
                if (this.ResizeGrid())
                {
                    base.Invalidate();
                }
            }
            catch (Exception)
            {
                obj2.Dispose();
                Forms.Application.HandleException(this);
            }
            return num;
        }

        /// <summary>
        /// Hit-tests client coordinates. MouseCoord gives the grid cell, and its row maps to a
        /// visible node through the +1 offset. The result is -1 when the row is 0 or less and the
        /// tree is empty.
        /// </summary>
        public int GetItem(int X, int Y)
        {
            int num = -1;
            TGridCoord coord = base.MouseCoord(X, Y);
            if ((coord.Y > 0) || (this.FRootNode.List.Count > 0))
            {
                num = this.FRootNode.GetVisibleNode(coord.Y + 1).Index;
            }
            return num;
        }

        public int GetDataItem(object Value)
        {
            return this.FRootNode.GetDataItem(Value);
        }

        public int GetTextItem(string Value)
        {
            return this.FRootNode.GetTextItem(Value);
        }

        /// <summary>
        /// Returns the pixel width a node needs: text width plus 1, plus the indentation its
        /// OutlineStyle puts before the text, mirroring the Draw*Item offsets. Example: row height
        /// 14, FFontSize 12 (num3 = 1), osTreePictureText, level 2 with ooDrawTreeRoot gives 14 * 2
        /// - 1 + 14 = 41 plus the text width. A negative total is clamped to 0.
        /// </summary>
        public int GetNodeDisplayWidth(TOutlineNode Node)
        {
            int num2 = 0;
            int num3 = (this.DefaultRowHeight - this.FFontSize) / 2;
            TCanvas canvas = this.Canvas;
            // The font is assigned first so that TextWidth measures with the control's font.
            canvas.Font = base.Font;
            int num = canvas.TextWidth(Node.Text) + 1;
            switch (this.OutlineStyle)
            {
                case TOutlineStyle.osText:
                    num2 += this.DefaultRowHeight * (((int) Node.Level) - 1);
                    break;

                case TOutlineStyle.osPlusMinusText:
                case TOutlineStyle.osPictureText:
                    num2 += this.DefaultRowHeight * ((int) Node.Level);
                    break;

                case TOutlineStyle.osPlusMinusPictureText:
                    num2 += this.DefaultRowHeight * (((int) Node.Level) + 1);
                    break;

                case TOutlineStyle.osTreeText:
                    num2 += (this.DefaultRowHeight * (((int) Node.Level) - 1)) - num3;
                    if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
                    {
                        num2 += this.DefaultRowHeight;
                    }
                    break;

                case TOutlineStyle.osTreePictureText:
                    num2 += (this.DefaultRowHeight * ((int) Node.Level)) - num3;
                    if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
                    {
                        num2 += this.DefaultRowHeight;
                    }
                    break;
            }
            num2 = num2 + num;
            if (num2 < 0)
            {
                num2 = 0;
            }
            return num2;
        }

        /// <summary>
        /// Selects item Value and moves the grid row to it; this is ignored inside an update block.
        /// Index 0 means the first item when the tree has any. A zero on an empty tree, or any
        /// negative value, raises the selection error. A node inside a collapsed branch is replaced
        /// by its nearest visible parent before the row is set.
        /// </summary>
        internal void SetSelectedItem(int Value)
        {
            if (!this.FBlockInsert)
            {
                if ((Value == 0) && (this.FRootNode.List.Count > 0))
                {
                    Value = 1;
                }
                if (Value > 0)
                {
                    TOutlineNode node = this.FSelectedItem;
                    if (Value != this.FSelectedItem.Index)
                    {
                        try
                        {
                            node = this.FRootNode.GetNodeAtIndex(Value);
                        }
                        catch (OutlineError)
                        {
                            this.Error(Consts.SOutlineIndexError);
                        }
                    }
                    if (!node.IsVisible)
                    {
                        node = node.GetVisibleParent();
                    }
                    this.FSelectedItem = node;
                    this.SetRowFromNode(node);
                }
                else
                {
                    this.Error(Consts.SOutlineSelection);
                }
            }
        }

        /// <summary>
        /// Caches the node for Value in FCurItem. Negative values raise an error, and an unknown
        /// index raises the index error. The add and insert methods call this after attaching.
        /// </summary>
        internal void SetCurItem(int Value)
        {
            if (Value < 0)
            {
                this.Error(Consts.SInvalidCurrentItem);
            }
            if (!this.IsCurItem(Value))
            {
                try
                {
                    this.FCurItem = this.FRootNode.GetNodeAtIndex(Value);
                }
                catch (OutlineError)
                {
                    this.Error(Consts.SOutlineIndexError);
                }
            }
        }

        /// <summary>
        /// Orders two nodes in tree order. The deeper node is first lifted to the other's level.
        /// Both then climb until they share a parent, and their positions in that parent's List
        /// decide the order. If the lift lands on the other node itself, the deeper node counts as
        /// greater, so a descendant sorts after its ancestor. Example: with children A1, A2 of A, a
        /// child of A2 lifts to A2 and is ocGreater than A1.
        /// </summary>
        internal TOutlineNodeCompare CompareNodes(TOutlineNode Value1, TOutlineNode Value2)
        {
            TOutlineNodeCompare ocInvalid;
            if (object.Equals(Value1, Value2))
            {
                return TOutlineNodeCompare.ocSame;
            }
            TOutlineNode node2 = Value1;
            TOutlineNode node3 = Value2;
            int num5 = (int) Value1.GetLevel();
            int num = (int) Value2.GetLevel();
            if (num5 > num)
            {
                node2 = GetAncestor(Value1, num5 - num);
            }
            else if (num > num5)
            {
                node3 = GetAncestor(Value2, num - num5);
            }
            // Both sides are at the same level here, so they reach a common parent after the same
            // number of steps.
            while (!object.Equals(node2.Parent, node3.Parent))
            {
                node2 = node2.Parent;
                node3 = node3.Parent;
            }
            TOutlineNode parent = node2.Parent;
            // Reached only when both climbed to parentless nodes, such as two separate roots.
            if (parent == null)
            {
                return TOutlineNodeCompare.ocInvalid;
            }
            int num2 = parent.List.IndexOf(node2);
            int num3 = parent.List.IndexOf(node3);
            if (num2 < num3)
            {
                return TOutlineNodeCompare.ocLess;
            }
            if (num3 < num2)
            {
                return TOutlineNodeCompare.ocGreater;
            }
            if (num5 > num)
            {
                ocInvalid = TOutlineNodeCompare.ocGreater;
            }
            else if (num5 == num)
            {
                ocInvalid = TOutlineNodeCompare.ocSame;
            }
            else
            {
                ocInvalid = TOutlineNodeCompare.ocLess;
            }
            return ocInvalid;
        }

        /// <summary>
        /// Every validation failure in this class goes through here as an EOutlineError with the
        /// given message.
        /// </summary>
        internal void Error(string ErrorString)
        {
            throw new EOutlineError(ErrorString);
        }

        /// <summary>
        /// Row height is recomputed before the display width, because the width offsets use
        /// DefaultRowHeight.
        /// </summary>
        [MessageMethod(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            this.SetRowHeight();
            this.SetHorzScrollBar();
        }

        /// <summary>
        /// Sets RowCount to the root's ExpandCount and returns whether it changed, so callers
        /// invalidate only then. FSettingHeight is raised around the assignment so WMSize skips the
        /// column adjustment meanwhile. The selection is then reassigned, so the grid row follows
        /// the selected node after rows are added or removed. Inside an update block it does
        /// nothing and returns false.
        /// </summary>
        internal bool ResizeGrid()
        {
            bool flag = false;
            if (!this.FBlockInsert)
            {
                int rowCount = base.RowCount;
                this.FSettingHeight = true;
                try
                {
                    base.RowCount = this.FRootNode.ExpandCount;
                }
                finally
                {
                    this.FSettingHeight = false;
                }
                flag = base.RowCount != rowCount;
                if (!object.Equals(this.FSelectedItem, this.FRootNode))
                {
                    this.SelectedItem = this.FSelectedItem.Index;
                }
            }
            return flag;
        }

        /// <summary>
        /// Puts the control into the empty state. The root is created only if missing. Selection,
        /// good node and cached item all point at the root, update blocking is cleared, and the
        /// grid is resized. Clear nulls FRootNode before calling this, so that case always gets a
        /// fresh root.
        /// </summary>
        internal void Init()
        {
            if (this.FRootNode == null)
            {
                this.FRootNode = new TOutlineNode(this);
            }
            this.FRootNode.FState = true;
            this.ResetSelectedItem();
            this.FGoodNode = this.FRootNode;
            this.FCurItem = this.FRootNode;
            this.FBlockInsert = false;
            this.UpdateCount = 0;
            this.ResizeGrid();
        }

        /// <summary>
        /// Frees the bitmap and nulls the caller's variable, so ChangeBitmap can write null back
        /// into the slot.
        /// </summary>
        internal void ClearBitmap(ref TBitmap Bitmap, TOutlineBitmap Kind)
        {
            if (Bitmap != null)
            {
                Bitmap.Free();
                Bitmap = null;
            }
        }

        /// <summary>
        /// Replaces one of the five pictures, indexed by TOutlineBitmap. The kind is recorded as
        /// user-set so that it is stored with the form. A null value frees the slot's bitmap and
        /// empties the slot.
        /// </summary>
        internal void ChangeBitmap(TBitmap Value, TOutlineBitmap Kind)
        {
            // pictures refers to the field array itself, so writing through it replaces the slot.
            TBitmap[] pictures = this.FPictures;
            int index = (int) Kind;
            TBitmap dest = pictures[index];
            // The mask is one byte, so only kinds 0 to 7 can be recorded. The five glyph kinds
            // fit.
            if (((byte) Kind) < 8)
            {
                this.FUserBitmaps = (TOutlineBitmaps) (((byte) this.FUserBitmaps) | (1 << ((byte) Kind)));
            }
            if (Value == null)
            {
                this.ClearBitmap(ref dest, Kind);
                pictures[index] = dest;
            }
            else
            {
                // An empty slot gets a new bitmap so that Assign has a target. The slot keeps its
                // own object and never holds Value itself.
                if (dest == null)
                    pictures[index] = dest = new TBitmap();
                dest.Assign(Value);
            }
            base.Invalidate();
        }

        internal void SetPicture(int Index, TBitmap Value)
        {
            this.ChangeBitmap(Value, (TOutlineBitmap) Index);
        }

        /// <summary>
        /// Moves a node to level NewLevel. The uint difference is read as an int. Example: CurLevel
        /// 3 and NewLevel 1 give 2, so the node is promoted twice. CurLevel 1 and NewLevel 3 wrap
        /// to -2, which is demoted twice. Equal levels demote zero times and change nothing. Level
        /// 0 is refused.
        /// </summary>
        internal void SetLevel(TOutlineNode Node, uint CurLevel, uint NewLevel)
        {
            int num = (int) (CurLevel - NewLevel);
            if (NewLevel > 0)
            {
                if (num > 0)
                {
                    PromoteNode(Node, (uint) num);
                }
                else
                {
                    DemoteNode(this, Node, (uint) Math.Abs(num));
                }
            }
            else
            {
                this.Error(Consts.SOutlineBadLevel);
            }
        }

        /// <summary>
        /// True when Value lies after FGoodNode in tree order.
        /// </summary>
        internal bool BadIndex(TOutlineNode Value)
        {
            return this.CompareNodes(Value, this.FGoodNode) == TOutlineNodeCompare.ocGreater;
        }

        /// <summary>
        /// Derives FFontSize from the font's Size and a device capability of the screen DC, then
        /// makes the row height 120% of it. Example: Size 9 and a reading of 96 give MulDiv(9, 96,
        /// 72) = 12, then MulDiv(12, 120, 100) = 14 after MulDiv's rounding. Owner-draw mode keeps
        /// the height set through ItemHeight.
        /// </summary>
        internal void SetRowHeight()
        {
            if (this.Style != TOutlineType.otOwnerDraw)
            {
                // The screen DC is released in the finally block even if a call in between throws.
                IntPtr dC = Windows.GetDC(IntPtr.Zero);
                try
                {
                    int deviceCaps = Windows.GetDeviceCaps(dC, 0x5a);
                    this.FFontSize = Windows.MulDiv(base.Font.Size, deviceCaps, 0x48);
                    base.DefaultRowHeight = Windows.MulDiv(this.FFontSize, 120, 100);
                    this.FItemHeight = base.DefaultRowHeight;
                }
                finally
                {
                    Windows.ReleaseDC(IntPtr.Zero, dC);
                }
            }
        }

        /// <summary>
        /// Copies Value into FStrings, the DefaultStrings bound to this outline. When
        /// ComponentState has bit 0x10 set, the whole tree is expanded through
        /// FRootNode.FullExpand. The display width is recomputed afterwards.
        /// </summary>
        internal void SetStrings(TStrings Value)
        {
            this.FStrings.Assign(Value);
            if ((((int) TComponentHelper.get_ComponentState(this)) & 0x10) != 0)
            {
                this.FRootNode.FullExpand();
            }
            this.SetHorzScrollBar();
        }

        internal void SetOutlineStyle(TOutlineStyle Value)
        {
            if (this.FOutlineStyle != Value)
            {
                this.FOutlineStyle = Value;
                this.SetHorzScrollBar();
                base.Invalidate();
            }
        }

        /// <summary>
        /// In standard mode Value is only stored, and the height still comes from the font. In
        /// owner-draw mode Value becomes the row height, and FFontSize is set to 100/120 of it, the
        /// inverse of SetRowHeight. Example: ItemHeight 24 gives FFontSize 20.
        /// </summary>
        internal void SetItemHeight(int Value)
        {
            this.FItemHeight = Value;
            if (this.Style != TOutlineType.otOwnerDraw)
            {
                this.SetRowHeight();
            }
            else
            {
                base.DefaultRowHeight = this.ItemHeight;
                this.FFontSize = Windows.MulDiv(this.ItemHeight, 100, 120);
                base.Invalidate();
            }
        }

        /// <summary>
        /// Only a switch to otStandard recomputes the row height from the font. A switch to
        /// owner-draw keeps the current height until ItemHeight is set.
        /// </summary>
        internal void SetStyle(TOutlineType Value)
        {
            if (this.Style != Value)
            {
                this.FStyle = Value;
                if (Value == TOutlineType.otStandard)
                {
                    this.SetRowHeight();
                }
            }
        }

        internal void SetOutlineOptions(TOutlineOptions Value)
        {
            if (Value != this.FOptions)
            {
                this.FOptions = Value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// A picture is stored only when its kind bit is set in FUserBitmaps, so default glyphs are
        /// not written.
        /// </summary>
        internal bool StoreBitmap(int Index)
        {
            TOutlineBitmap kind = (TOutlineBitmap) Index;
            return (((byte) kind) < 8) && ((((byte) this.FUserBitmaps) & (1 << ((byte) kind))) != 0);
        }

        /// <summary>
        /// The width is assigned with FSettingWidth raised, so WMSize does not reset it to the
        /// client width.
        /// </summary>
        protected internal void SetDisplayWidth(int Value)
        {
            this.FSettingWidth = true;
            try
            {
                if (base.DefaultColWidth != Value)
                {
                    base.DefaultColWidth = Value;
                }
            }
            finally
            {
                this.FSettingWidth = false;
            }
        }

        /// <summary>
        /// Sets the column width to the widest node's display width. This happens only when a
        /// horizontal scroll bar is enabled, no update block is open, FIgnoreScrollResize is false,
        /// and the owner-draw handler is not painting the rows.
        /// </summary>
        internal void SetHorzScrollBar()
        {
            TScrollStyle scrollBars = base.ScrollBars;
            if ((scrollBars == TScrollStyle.ssHorizontal) || (scrollBars == TScrollStyle.ssBoth))
            {
                if ((this.UpdateCount <= 0) && !this.FIgnoreScrollResize)
                {
                    if ((this.Style != TOutlineType.otOwnerDraw) || (this.FOnDrawItem == null))
                    {
                        this.SetDisplayWidth((int) this.FRootNode.GetMaxDisplayWidth(0));
                    }
                }
            }
        }

        /// <summary>
        /// The root serves as "no selection yet"; GetSelectedItem later resolves it from the grid
        /// row.
        /// </summary>
        internal void ResetSelectedItem()
        {
            this.FSelectedItem = this.FRootNode;
        }

        /// <summary>
        /// GetRowOfNode counts up to Node, and that count less 2 becomes the grid row. The root has
        /// no row and is skipped.
        /// </summary>
        internal void SetRowFromNode(TOutlineNode Node)
        {
            if (!object.Equals(Node, this.FRootNode))
            {
                int row = 0;
                this.FRootNode.GetRowOfNode(Node, ref row);
                this.Row = row - 2;
            }
        }

        /// <summary>
        /// Runs after streaming and after LoadFromStream. Top-level nodes count as shown rows, and
        /// the grid is resized. The first item becomes the good node and the selection, and the
        /// tree may be fully expanded. Glyphs are then reconciled with the streamed mask, and the
        /// width is recalculated.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            TOutlineNode root = this.FRootNode;
            // Children of the root are always shown, so the root's expanded count starts at its
            // child count.
            root.FExpandCount = root.List.Count;
            this.Row = 0;
            this.ResetSelectedItem();
            if (this.ResizeGrid())
            {
                base.Invalidate();
            }
            if (root.List.Count > 0)
            {
                (root.List.First() as TOutlineNode).SetGoodIndex();
                this.FSelectedItem = root.List.First() as TOutlineNode;
            }
            if ((((int) TComponentHelper.get_ComponentState(this)) & 0x10) != 0)
            {
                root.FullExpand();
            }
            // A kind marked in the streamed mask but not set by the user on this instance is
            // cleared to null. ChangeBitmap also sets that kind's bit in FUserBitmaps, so the
            // empty slot counts as user-set from then on.
            TOutlineBitmap index = TOutlineBitmap.obPlus;
            do
            {
                if ((((byte) this.FOldBitmaps) & (1 << ((byte) index))) != 0)
                {
                    if ((((byte) this.FUserBitmaps) & (1 << ((byte) index))) == 0)
                    {
                        this.ChangeBitmap(null, index);
                    }
                }
                index++;
            }
            while (index <= TOutlineBitmap.obLeaf);
            // The streamed mask is needed only for this reconciliation.
            this.FOldBitmaps = 0;
            this.SetHorzScrollBar();
        }

        /// <summary>
        /// The base grid has already moved Row to the clicked row, so the selection is taken from
        /// that row before Click handlers run.
        /// </summary>
        protected internal override void Click()
        {
            if (this.FRootNode.List.Count > 0)
            {
                this.SelectedItem = this.FRootNode.GetVisibleNode(this.Row + 1).Index;
            }
            base.Click();
        }

        /// <summary>
        /// Runs after the base grid has updated Row. Each handled code selects the first top-level
        /// item, selects the last visible item, toggles the current node, or fully expands the
        /// tree. Others select the next index under an expanded node, or the parent. With bit 4 of
        /// Shift set, two codes select the previous or next sibling. A step with nowhere to go
        /// beeps. Keys that do not return resynchronise SelectedItem with the new grid row.
        /// </summary>
        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            base.KeyDown(ref Key, Shift);
            if (this.FRootNode.List.Count != 0)
            {
                TOutlineNode node3;
                TOutlineNode visibleNode = this.FRootNode.GetVisibleNode(this.Row + 1);
                switch (Key)
                {
                    case 0x24:
                        this.SelectedItem = (this.FRootNode.List.First() as TOutlineNode).Index;
                        return;

                    case 0x23:
                        node3 = this.FRootNode.List.Last() as TOutlineNode;
                        // Descends through last children while they are expanded, ending at the
                        // lowest visible row of the tree.
                        while (node3.Expanded && node3.HasItems)
                        {
                            node3 = node3.List.Last() as TOutlineNode;
                        }
                        this.SelectedItem = node3.Index;
                        return;

                    case 13:
                        visibleNode.Expanded = !visibleNode.Expanded;
                        return;

                    case 0x6a:
                        if ((((int) Shift) & 4) != 0)
                        {
                            this.FullExpand();
                            return;
                        }
                        break;

                    case 0x27:
                        if (visibleNode.HasItems && visibleNode.Expanded)
                        {
                            // Selects the index one above the current one only when the current
                            // node is expanded and has children.
                            this.SelectedItem += 1;
                        }
                        else
                        {
                            Windows.MessageBeep(0);
                        }
                        return;

                    case 0x25:
                        // A top-level node's parent is the root, which cannot be selected, so it
                        // beeps.
                        if (!object.Equals(visibleNode.Parent, this.FRootNode))
                        {
                            this.SelectedItem = visibleNode.Parent.Index;
                        }
                        else
                        {
                            Windows.MessageBeep(0);
                        }
                        return;

                    case 0x26:
                        if ((((int) Shift) & 4) != 0)
                        {
                            node3 = visibleNode.Parent;
                            // The first sibling has no previous sibling, so it beeps.
                            if (!object.Equals(node3.List.First(), visibleNode))
                            {
                                this.SelectedItem = node3[node3.List.IndexOf(visibleNode) - 1].Index;
                            }
                            else
                            {
                                Windows.MessageBeep(0);
                            }
                            return;
                        }
                        break;

                    case 40:
                        if ((((int) Shift) & 4) != 0)
                        {
                            TOutlineNode node4 = visibleNode.Parent;
                            // The last sibling has no next sibling, so it beeps.
                            if (!object.Equals(node4.List.Last(), visibleNode))
                            {
                                this.SelectedItem = node4[node4.List.IndexOf(visibleNode) + 1].Index;
                            }
                            else
                            {
                                Windows.MessageBeep(0);
                            }
                            return;
                        }
                        break;
                }
                // Keys not handled above, including the base grid's own row moves, leave the
                // selection matching the current row.
                this.SelectedItem = this.FRootNode.GetVisibleNode(this.Row + 1).Index;
            }
        }

        /// <summary>
        /// Characters act on the selected node: '*' expands its whole subtree, '+' expands it, and
        /// '-' collapses it. Nothing happens while the selection is the root placeholder.
        /// </summary>
        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (!object.Equals(this.FSelectedItem, this.FRootNode))
            {
                switch (Key)
                {
                    case '*':
                        this.FSelectedItem.FullExpand();
                        break;

                    case '+':
                        this.FSelectedItem.Expanded = true;
                        break;

                    case '-':
                        this.FSelectedItem.Expanded = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the FGoodNode boundary so that it does not lie after Value. A boundary after Value
        /// becomes Value's previous sibling, or Value's parent when Value is the first child. A
        /// boundary at or before Value is kept, and an invalid comparison resets it to the root.
        /// Returns the new boundary.
        /// </summary>
        protected internal TOutlineNode SetGoodIndex(TOutlineNode Value)
        {
            TOutlineNode fGoodNode;
            switch (this.CompareNodes(this.FGoodNode, Value))
            {
                case TOutlineNodeCompare.ocLess:
                case TOutlineNodeCompare.ocSame:
                    fGoodNode = this.FGoodNode;
                    break;

                case TOutlineNodeCompare.ocGreater:
                {
                    TOutlineNode node2 = Value.Parent;
                    int index = node2.List.IndexOf(Value);
                    if (index != 0)
                    {
                        fGoodNode = node2[index - 1];
                    }
                    else
                    {
                        fGoodNode = node2;
                    }
                    break;
                }
                default:
                    fGoodNode = this.FRootNode;
                    break;
            }
            this.FGoodNode = fGoodNode;
            return fGoodNode;
        }

        /// <summary>
        /// Paints one grid row. An empty tree just fills the background. Owner-draw mode with a
        /// handler delegates to OnDrawItem, passing a state value that differs for the focused
        /// current row, the unfocused current row and other rows. Otherwise the row's node is drawn
        /// by the routine for OutlineStyle.
        /// </summary>
        protected internal override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
            // OutlineRowRecord carries the rectangle, node and layout values into the static draw
            // routines, which change it by reference.
            OutlineRowRecord _q = new OutlineRowRecord();
            _q.ARect = ARect;
            _q.ARow = ARow;
            if (this.FRootNode.List.Count == 0)
            {
                TCanvas canvas = this.Canvas;
                canvas.Brush.Color = base.Color;
                canvas.FillRect(_q.ARect);
            }
            else if ((this.Style == TOutlineType.otOwnerDraw) && (this.FOnDrawItem != null))
            {
                if (this.Row == _q.ARow)
                {
                    if (Windows.GetFocus() == base.Handle)
                    {
                        this.FOnDrawItem.Invoke(this, _q.ARow, _q.ARect, (TOwnerDrawState) 0x11);
                        if ((this.Options & TOutlineOptions.ooDrawFocusRect) != 0)
                        {
                            Windows.DrawFocusRect(this.Canvas.Handle, ref _q.ARect);
                        }
                    }
                    else
                    {
                        this.FOnDrawItem.Invoke(this, _q.ARow, _q.ARect, (TOwnerDrawState) 1);
                    }
                }
                else
                {
                    this.get_OnDrawItem().Invoke(this, _q.ARow, _q.ARect, (TOwnerDrawState) 0);
                }
            }
            else
            {
                // Saved because the draw routines move ARect.Left; the focus rectangle is rebuilt
                // from this original edge.
                int left = _q.ARect.Left;
                _q.Node = this.GetVisibleNode(_q.ARow);
                // Delta is the vertical margin that centres FFontSize in the row. The tree styles
                // also use it as a horizontal gap before the text.
                _q.Delta = ((_q.ARect.Bottom - _q.ARect.Top) - this.FFontSize) / 2;
                TCanvas canvas2 = this.Canvas;
                canvas2.Font = base.Font;
                canvas2.Brush.Color = base.Color;
                canvas2.FillRect(_q.ARect);
                _q.TextLength = canvas2.TextWidth(_q.Node.Text) + 1;
                // The highlight colours are set after the background fill, so only the text span
                // filled by FillTextBackground shows them.
                if (this.Row == _q.ARow)
                {
                    canvas2.Brush.Color = TColor.clHighlight;
                    canvas2.Font.Color = TColor.clHighlightText;
                }
                _q.Expanded = _q.Node.Expanded;
                _q.HasChildren = _q.Node.HasItems;
                _q.IndentLevel = (ushort) _q.Node.GetLevel();
                switch (this.OutlineStyle)
                {
                    case TOutlineStyle.osText:
                        DrawTextItem(this, ref _q);
                        break;

                    case TOutlineStyle.osPlusMinusText:
                        DrawPlusMinusItem(this, ref _q);
                        break;

                    case TOutlineStyle.osPlusMinusPictureText:
                        DrawPlusMinusPictureItem(this, ref _q);
                        break;

                    case TOutlineStyle.osPictureText:
                        DrawPictureTextItem(this, ref _q);
                        break;

                    case TOutlineStyle.osTreeText:
                        DrawTreeTextItem(ref _q, this);
                        break;

                    case TOutlineStyle.osTreePictureText:
                        DrawTreePictureItem(ref _q, this);
                        break;
                }
                // The focus rectangle repeats the text's left edge for the current style. Its
                // right edge is the one FillTextBackground left in ARect. Example:
                // osPlusMinusPictureText at level 2 with row height 14 gives left + 14 + 14 + 14 =
                // left + 42.
                if ((this.Row == _q.ARow) && !string.IsNullOrEmpty(_q.Node.Text))
                {
                    _q.ARect.Left = left + (this.DefaultRowHeight * (_q.IndentLevel - 1));
                    if ((this.OutlineStyle == TOutlineStyle.osTreeText) || (this.OutlineStyle == TOutlineStyle.osTreePictureText))
                    {
                        _q.ARect.Left -= _q.Delta;
                        if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
                        {
                            _q.ARect.Left += this.DefaultRowHeight;
                        }
                    }
                    if ((this.OutlineStyle != TOutlineStyle.osText) && (this.OutlineStyle != TOutlineStyle.osTreeText))
                    {
                        _q.ARect.Left += this.DefaultRowHeight;
                    }
                    if (this.OutlineStyle == TOutlineStyle.osPlusMinusPictureText)
                    {
                        _q.ARect.Left += this.DefaultRowHeight;
                    }
                    if ((Windows.GetFocus() == base.Handle) && ((this.Options & TOutlineOptions.ooDrawFocusRect) != 0))
                    {
                        Windows.DrawFocusRect(this.Canvas.Handle, ref _q.ARect);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the selected node; the root placeholder is ignored.
        /// </summary>
        protected internal override void DblClick()
        {
            base.DblClick();
            TOutlineNode fSelectedItem = this.FSelectedItem;
            if (!object.Equals(fSelectedItem, this.FRootNode))
            {
                this.DoExpand(fSelectedItem);
            }
        }

        /// <summary>
        /// The base handler has moved Row, so the selection is reset and then resolved from the new
        /// row.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            this.ResetSelectedItem();
            this.GetSelectedItem();
        }

        /// <summary>
        /// Repairs cached references around removing Node. If the good-node boundary sat at the
        /// root, it moves to the first item. FCurItem is looked up again at CurIndex, falling back
        /// to the root when that index no longer exists. A root selection is resolved, and the grid
        /// is resized.
        /// </summary>
        protected internal void DeleteNode(TOutlineNode Node, int CurIndex)
        {
            if (object.Equals(this.FGoodNode, this.FRootNode) && (this.FRootNode.List.Count != 0))
            {
                this.FRootNode[0].SetGoodIndex();
            }
            try
            {
                this.FCurItem = this.FRootNode.GetNodeAtIndex(CurIndex);
            }
            catch (OutlineError)
            {
                this.FCurItem = this.FRootNode;
            }
            if (object.Equals(this.FSelectedItem, this.FRootNode) && !object.Equals(Node, this.FRootNode))
            {
                this.GetSelectedItem();
            }
            if (this.ResizeGrid())
            {
                base.Invalidate();
            }
        }

        /// <summary>
        /// Destination 0 is accepted only with oaAddChild; the other modes need a positive index.
        /// </summary>
        protected internal void Move(int Destination, int Source, TAttachMode AttachMode)
        {
            if ((AttachMode == TAttachMode.oaAddChild) || (Destination > 0))
            {
                this.MoveNode(Destination, Source, AttachMode);
            }
            else
            {
                this.Error(Consts.SOutlineError);
            }
        }

        /// <summary>
        /// Moves the node at Source relative to the node at Destination. Nothing happens when the
        /// indices are equal or when the destination's HasAsParent reports the source. The source
        /// is linked at its new place first and then removed from its old parent, node4. The
        /// good-node boundary is refreshed before and after, and the grid is resized.
        /// </summary>
        internal void MoveNode(int Destination, int Source, TAttachMode AttachMode)
        {
            if (Destination != Source)
            {
                TOutlineNode node3;
                TOutlineNode fCurItem = this.FCurItem;
                if (!this.IsCurItem(Destination))
                {
                    try
                    {
                        fCurItem = this.FRootNode.GetNodeAtIndex(Destination);
                    }
                    catch (OutlineError)
                    {
                        this.Error(Consts.SOutlineIndexError);
                    }
                }
                // The source lookup also starts from the cache, so a Source equal to FCurItem's
                // index needs no search.
                node3 = this.FCurItem;
                if (!this.IsCurItem(Source))
                {
                    try
                    {
                        node3 = this.FRootNode.GetNodeAtIndex(Source);
                    }
                    catch (OutlineError)
                    {
                        this.Error(Consts.SOutlineIndexError);
                    }
                }
                if (!fCurItem.HasAsParent(node3))
                {
                    if (fCurItem.GetLevel() > 0xff)
                    {
                        this.Error(Consts.SOutlineMaxLevels);
                    }
                    if (object.Equals(this.FGoodNode, this.FRootNode) && (this.FRootNode.List.Count != 0))
                    {
                        this.FRootNode[0].SetGoodIndex();
                    }
                    TOutlineNode node4 = node3.Parent;
                    int index = -1;
                    switch (AttachMode)
                    {
                        case TAttachMode.oaInsert:
                            // When both share a parent and the destination comes first, inserting
                            // pushes the source's old slot up by one, and the removal uses that
                            // adjusted position through InternalRemove. Example: siblings [D, S]
                            // at 0 and 1 give index 2 after S is inserted before D. In every other
                            // case index stays -1 and removal goes through Remove.
                            if (object.Equals(fCurItem.Parent, node4))
                            {
                                index = node4.List.IndexOf(node3);
                                if (node4.List.IndexOf(fCurItem) < index)
                                {
                                    index++;
                                }
                                else
                                {
                                    index = -1;
                                }
                            }
                            fCurItem.Parent.InsertNode(fCurItem.Index, node3);
                            break;

                        case TAttachMode.oaAdd:
                            fCurItem.Parent.AddNode(node3);
                            break;

                        case TAttachMode.oaAddChild:
                            fCurItem.AddNode(node3);
                            break;
                    }
                    if (index != -1)
                    {
                        node4.InternalRemove(node3, index);
                    }
                    else
                    {
                        node4.Remove(node3);
                    }
                    // A node moved under a collapsed destination is collapsed too.
                    if (!fCurItem.Expanded)
                    {
                        node3.Expanded = false;
                    }
                    if (object.Equals(this.FGoodNode, this.FRootNode) && (this.FRootNode.List.Count != 0))
                    {
                        this.FRootNode[0].SetGoodIndex();
                    }
                    this.ResizeGrid();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Raises OnExpand with the item index when a handler is set; Collapse does the same with
        /// OnCollapse.
        /// </summary>
        protected internal virtual void Expand(int Index)
        {
            EOutlineChange onExpand = this.FOnExpand;
            if (onExpand != null)
            {
                onExpand(this, Index);
            }
        }

        protected internal virtual void Collapse(int Index)
        {
            EOutlineChange onCollapse = this.FOnCollapse;
            if (onCollapse != null)
            {
                onCollapse(this, Index);
            }
        }

        /// <summary>
        /// Registers the one-byte "Data" binary property that carries FUserBitmaps.
        /// ShouldStoreBinaryData decides whether it is written.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer)
        {
            FilerHandleRecord _s = new FilerHandleRecord();
            _s.Filer = Filer;
            base.DefineProperties(_s.Filer);
            _s.Filer.DefineBinaryProperty("Data", new TStreamProc(this.ReadBinaryData), new TStreamProc(this.WriteBinaryData), ShouldStoreBinaryData(this, ref _s));
        }

        protected internal void InvalidateCell(int ACol, int ARow)
        {
            base.InvalidateCell(ACol, ARow);
        }

        /// <summary>
        /// Each picture property maps to one FPictures slot by fixed index. The setter goes through
        /// ChangeBitmap, so it also marks that kind as user-set.
        /// </summary>
        protected internal TBitmap PicturePlus
        {
            get
            {
                return this.GetPicture(0);
            }
            set
            {
                this.SetPicture(0, value);
            }
        }

        /// <summary>
        /// Each stored_ method reports through StoreBitmap whether its picture is written.
        /// </summary>
        protected internal bool stored_PicturePlus()
        {
            return this.StoreBitmap(0);
        }

        protected internal TBitmap PictureMinus
        {
            get
            {
                return this.GetPicture(1);
            }
            set
            {
                this.SetPicture(1, value);
            }
        }

        protected internal bool stored_PictureMinus()
        {
            return this.StoreBitmap(1);
        }

        protected internal TBitmap PictureOpen
        {
            get
            {
                return this.GetPicture(2);
            }
            set
            {
                this.SetPicture(2, value);
            }
        }

        protected internal bool stored_PictureOpen()
        {
            return this.StoreBitmap(2);
        }

        protected internal TBitmap PictureClosed
        {
            get
            {
                return this.GetPicture(3);
            }
            set
            {
                this.SetPicture(3, value);
            }
        }

        protected internal bool stored_PictureClosed()
        {
            return this.StoreBitmap(3);
        }

        protected internal TBitmap PictureLeaf
        {
            get
            {
                return this.GetPicture(4);
            }
            set
            {
                this.SetPicture(4, value);
            }
        }

        protected internal bool stored_PictureLeaf()
        {
            return this.StoreBitmap(4);
        }

        /// <summary>
        /// Reads the single mask byte into FOldBitmaps; Loaded applies it later.
        /// </summary>
        internal void ReadBinaryData(TStream Stream)
        {
            byte[] Buffer = new byte[1];
            Stream.ReadBuffer(Buffer, 1);
            this.FOldBitmaps = (TOutlineBitmaps) Buffer[0];
        }

        /// <summary>
        /// Writes FUserBitmaps as one byte, the counterpart of ReadBinaryData.
        /// </summary>
        internal void WriteBinaryData(TStream Stream)
        {
            byte[] Buffer = new byte[1];
            Buffer[0] = (byte) this.FUserBitmaps;
            Stream.WriteBuffer(Buffer, 1);
        }

        /// <summary>
        /// Builds a one-column grid with no fixed rows or columns, then sets up the empty tree
        /// through Init. FStrings is created after Init and bound back to this outline. The
        /// defaults are tree-with-pictures style, the tree-root and focus-rectangle options, "\\"
        /// as the separator, and the resource glyphs.
        /// </summary>
        public TCustomOutline(Component AOwner) : base(AOwner)
        {
            base.Width = 0x79;
            base.Height = 0x61;
            base.Color = TColor.clWindow;
            base.ParentColor = false;
            this.SetRowHeight();
            base.RowCount = 0;
            base.ColCount = 1;
            base.FixedCols = 0;
            base.FixedRows = 0;
            // With default drawing off, DrawCell does all of the painting.
            base.DefaultDrawing = false;
            this.Init();
            this.FStrings = new DefaultStrings();
            (this.FStrings as DefaultStrings).Outline = this;
            base.Options = 0;
            this.Options = TOutlineOptions.ooDrawTreeRoot | TOutlineOptions.ooDrawFocusRect;
            this.ItemSeparator = "\\";
            this.FOutlineStyle = TOutlineStyle.osTreePictureText;
            this.CreateGlyph();
        }

        /// <summary>
        /// Frees the strings, the tree and the five glyph slots; Disposed_ makes a second call do
        /// nothing.
        /// </summary>
        public override void Destroy()
        {
            if (!base.Disposed_)
            {
                this.FStrings.Free();
                this.FRootNode.Free();
                int num = 0;
                do
                {
                    this.FPictures[num].Free();
                    num++;
                }
                while (num != 5);
                base.Destroy();
                base.Disposed_ = true;
            }
        }

        public int Add(int Index, string Text)
        {
            return this.AddObject(Index, Text, null);
        }

        public int AddChild(int Index, string Text)
        {
            return this.AddChildObject(Index, Text, null);
        }

        /// <summary>
        /// Adds Text as a child of item Index. Any non-negative index is passed on, and a negative
        /// one raises. The target is then cached through SetCurItem, so consecutive adds under the
        /// same parent reuse it.
        /// </summary>
        public int AddChildObject(int Index, string Text, object Data)
        {
            int attachNode = -1;
            if (Index >= 0)
            {
                attachNode = this.AttachNode(Index, Text, Data, TAttachMode.oaAddChild);
            }
            else
            {
                this.Error(Consts.SOutlineError);
            }
            this.SetCurItem(Index);
            return attachNode;
        }

        /// <summary>
        /// A positive index adds a sibling of that item under the same parent. Index 0 is handed to
        /// AddChildObject, and negatives raise.
        /// </summary>
        public int AddObject(int Index, string Text, object Data)
        {
            int attachNode = -1;
            if (Index > 0)
            {
                attachNode = this.AttachNode(Index, Text, Data, TAttachMode.oaAdd);
            }
            else if (Index == 0)
            {
                attachNode = this.AddChildObject(Index, Text, Data);
            }
            else
            {
                this.Error(Consts.SOutlineError);
            }
            this.SetCurItem(Index);
            return attachNode;
        }

        public int Insert(int Index, string Text)
        {
            return this.InsertObject(Index, Text, null);
        }

        /// <summary>
        /// A positive index inserts before that item in its parent. Index 0 is handed to
        /// AddChildObject as in AddObject, and negatives raise.
        /// </summary>
        public int InsertObject(int Index, string Text, object Data)
        {
            int attachNode = -1;
            if (Index > 0)
            {
                attachNode = this.AttachNode(Index, Text, Data, TAttachMode.oaInsert);
            }
            else if (Index == 0)
            {
                attachNode = this.AddChildObject(Index, Text, Data);
            }
            else
            {
                this.Error(Consts.SOutlineError);
            }
            this.SetCurItem(Index);
            return attachNode;
        }

        /// <summary>
        /// Deletes item Index by freeing its node. Zero or negative indices are refused, and an
        /// unknown index raises the index error.
        /// </summary>
        public void Delete(int Index)
        {
            if (Index > 0)
            {
                try
                {
                    this.FRootNode.GetNodeAtIndex(Index).Free();
                }
                catch (OutlineError)
                {
                    this.Error(Consts.SOutlineIndexError);
                }
            }
            else
            {
                this.Error(Consts.SOutlineError);
            }
        }

        /// <summary>
        /// The stream is freed in the finally block even if loading fails.
        /// </summary>
        public void LoadFromFile(string FileName)
        {
            TStream obj2 = new TFileStream(FileName, 0);
            try
            {
                this.LoadFromStream(obj2);
            }
            finally
            {
                obj2.Free();
            }
        }

        /// <summary>
        /// Rebuilds the tree from text read through a 4096-byte buffer. An incomplete last line is
        /// carried to the front on the next pass. A short read marks the end of data with a 0x1a
        /// byte after the last byte read. Each line yields a level and text through GetBufStart and
        /// GetString, and its node is attached by comparing that level with the previous one.
        /// Loaded runs at the end, even after an error, unless ComponentState has bit 1 set.
        /// </summary>
        public void LoadFromStream(TStream Stream)
        {
            byte[] buffer = new byte[0x1000];
            uint level = 0;
            string text = null;
            try
            {
                int rest;
                int index;
                TOutlineNode node3;
                uint prevLevel = 0;
                this.Clear();
                TOutlineNode fRootNode = this.FRootNode;
                int num = 0x1000;
                int num7 = num;
                do
                {
                    // rest is the number of bytes after the last complete line. On the first pass
                    // num7 equals the buffer size, so rest is 0.
                    rest = num - num7;
                    if (rest != 0)
                    {
                        for (int i = 0; i < rest; i++)
                        {
                            buffer[i] = buffer[num7 + i];
                        }
                    }
                    num7 = rest;
                    // The read fills only the space after the carried bytes.
                    num7 += Stream.Read(ref buffer, num7, num - num7);
                    if (num7 < num)
                    {
                        buffer[num7] = 0x1a;
                    }
                    else
                    {
                        // A full buffer is cut at the start of its last line, so only complete
                        // lines are parsed. A result of 0 means one line fills the whole buffer,
                        // which raises the long-line error.
                        num7 = Elrevia.Vcl.Units.Outline.LineStart(buffer, num7);
                        if (num7 == 0)
                        {
                            this.Error(Consts.SOutlineLongLine);
                        }
                    }
                    index = 0;
                    while ((index < num7) && (buffer[index] != 0x1a))
                    {
                        index = Elrevia.Vcl.Units.Outline.GetBufStart(buffer, index, ref level);
                        index = Elrevia.Vcl.Units.Outline.GetString(buffer, index, ref text);
                        node3 = new TOutlineNode(this);
                        try
                        {
                            node3.Text = text;
                            // Going deeper, or starting from the root, may add only one level.
                            // Example: prevLevel 1 followed by level 3 raises the file-load error.
                            if ((level > prevLevel) || object.Equals(fRootNode, this.FRootNode))
                            {
                                if ((level - prevLevel) > 1)
                                {
                                    this.Error(Consts.SOutlineFileLoad);
                                }
                            }
                            else
                            {
                                // Otherwise the loop climbs prevLevel - level + 1 parents to reach
                                // the new node's parent. Example: after a level 3 line, another
                                // level 3 line climbs once to become a sibling, and a level 1 line
                                // climbs three times.
                                for (int i = (int) level; i <= (int) prevLevel; i++)
                                {
                                    fRootNode = fRootNode.Parent;
                                    if (fRootNode == null)
                                    {
                                        this.Error(Consts.SOutlineFileLoad);
                                    }
                                }
                            }
                            // The node is linked straight into the parent's List with FParent set,
                            // and becomes the current node for the next line.
                            fRootNode.List.Add(node3);
                            node3.FParent = fRootNode;
                            fRootNode = node3;
                            prevLevel = level;
                        }
                        catch
                        {
                            // A node that could not be linked is freed before the exception
                            // continues.
                            node3.Free();
                            throw;
                        }
                    }
                }
                while ((index >= num) || (buffer[index] != 0x1a));
            }
            finally
            {
                if ((((int) TComponentHelper.get_ComponentState(this)) & 1) == 0)
                {
                    this.Loaded();
                }
            }
        }

        /// <summary>
        /// The stream is freed in the finally block even if writing fails.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            TStream obj2 = new TFileStream(FileName, 0xFFFF);
            try
            {
                this.SaveToStream(obj2);
            }
            finally
            {
                obj2.Free();
            }
        }

        /// <summary>
        /// WriteNode receives a 4096-byte scratch buffer and writes the tree starting from the
        /// root.
        /// </summary>
        public void SaveToStream(TStream Stream)
        {
            byte[] Str = new byte[0x1000];
            this.FRootNode.WriteNode(Str, Stream);
        }

        /// <summary>
        /// Maps a zero-based visible row to its node with the same +1 offset used for grid rows.
        /// </summary>
        public TOutlineNode GetVisibleNode(int Index)
        {
            return this.FRootNode.GetVisibleNode(Index + 1);
        }

        public void FullExpand()
        {
            this.FRootNode.FullExpand();
        }

        /// <summary>
        /// Sets Expanded to false on each top-level item in order.
        /// </summary>
        public void FullCollapse()
        {
            int num2 = 0;
            int count = this.FRootNode.List.Count;
            int index = num2;
            if (index <= (count - 1))
            {
                do
                {
                    this.FRootNode[index].Expanded = false;
                    index++;
                }
                while (index != count);
            }
        }

        /// <summary>
        /// Update blocks nest: only the outermost BeginUpdate blocks, and only its matching
        /// EndUpdate unblocks. Extra EndUpdate calls drive the count below zero without unblocking.
        /// </summary>
        public void BeginUpdate()
        {
            if (this.UpdateCount == 0)
            {
                this.SetUpdateState(true);
            }
            this.UpdateCount++;
        }

        public void EndUpdate()
        {
            this.UpdateCount--;
            if (this.UpdateCount == 0)
            {
                this.SetUpdateState(false);
            }
        }

        /// <summary>
        /// Unblocking catches up on work skipped while blocked. The grid is resized, the good-node
        /// boundary is reset to the first item (or to the root when empty), and the width is
        /// recomputed.
        /// </summary>
        public void SetUpdateState(bool Value)
        {
            if (this.FBlockInsert != Value)
            {
                this.FBlockInsert = Value;
                if (!this.FBlockInsert)
                {
                    if (this.ResizeGrid())
                    {
                        base.Invalidate();
                    }
                    if (this.FRootNode.List.Count > 0)
                    {
                        (this.FRootNode.List.First() as TOutlineNode).SetGoodIndex();
                    }
                    else
                    {
                        this.FRootNode.SetGoodIndex();
                    }
                    this.SetHorzScrollBar();
                }
            }
        }

        /// <summary>
        /// Frees the whole tree and starts again with a new root through Init.
        /// </summary>
        public void Clear()
        {
            object root = this.FRootNode;
            SysUtils.FreeAndNil(ref root);
            this.FRootNode = root as TOutlineNode;
            this.Init();
        }

        [Browsable(false)]
        public int ItemCount
        {
            get
            {
                return this.GetItemCount();
            }
        }

        /// <summary>
        /// Items are looked up through Get, so an unknown index or the root raises EOutlineError.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TOutlineNode this[int Index]
        {
            get
            {
                return this.Get(Index);
            }
        }

        [Browsable(false)]
        public int SelectedItem
        {
            get
            {
                return this.GetSelectedItem();
            }
            set
            {
                this.SetSelectedItem(value);
            }
        }

        /// <summary>
        /// Re-exposes the base grid row, which the selection code maps to nodes.
        /// </summary>
        [Browsable(false)]
        public int Row
        {
            get
            {
                return base.Row;
            }
            set
            {
                base.Row = value;
            }
        }

        [Browsable(false)]
        public TCanvas Canvas
        {
            get
            {
                return base.Canvas;
            }
        }

        protected internal TStrings Lines
        {
            get
            {
                return this.GetStrings();
            }
            set
            {
                this.SetStrings(value);
            }
        }

        protected internal TOutlineStyle OutlineStyle
        {
            get
            {
                return this.FOutlineStyle;
            }
            set
            {
                this.SetOutlineStyle(value);
            }
        }

        [Browsable(false)]
        protected internal event EOutlineChange OnExpand
        {
            // The event accessors keep a single handler: add replaces whatever was set, and remove
            // clears it whichever delegate is passed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnExpand(value);
            }
            remove
            {
                this.set_OnExpand(null);
            }
        }

        [Browsable(false)]
        protected internal event EOutlineChange OnCollapse
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnCollapse(value);
            }
            remove
            {
                this.set_OnCollapse(null);
            }
        }

        protected internal TOutlineOptions Options
        {
            get
            {
                return this.FOptions;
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
                return this.FStyle;
            }
            set
            {
                this.SetStyle(value);
            }
        }

        protected internal int ItemHeight
        {
            get
            {
                return this.FItemHeight;
            }
            set
            {
                this.SetItemHeight(value);
            }
        }

        [Browsable(false)]
        protected internal event TDrawItemEvent OnDrawItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDrawItem(value);
            }
            remove
            {
                this.set_OnDrawItem(null);
            }
        }

        protected internal string ItemSeparator
        {
            get
            {
                return this.FSeparator;
            }
            set
            {
                this.FSeparator = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal EOutlineChange get_OnExpand()
        {
            return this.FOnExpand;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnExpand(EOutlineChange Value)
        {
            this.FOnExpand = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal EOutlineChange get_OnCollapse()
        {
            return this.FOnCollapse;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnCollapse(EOutlineChange Value)
        {
            this.FOnCollapse = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TDrawItemEvent get_OnDrawItem()
        {
            return this.FOnDrawItem;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnDrawItem(TDrawItemEvent Value)
        {
            this.FOnDrawItem = Value;
        }

        /// <summary>
        /// Decides whether the "Data" byte is written. With an ancestor, it is written when the
        /// ancestor has user-set kinds that this instance lacks. Example: ancestor 0b00101 against
        /// self 0b00001 leaves 0b00100, so it is stored. Without an ancestor, it is written when
        /// any kind is user-set.
        /// </summary>
        private static bool ShouldStoreBinaryData(TCustomOutline Self, ref FilerHandleRecord b)
        {
            TCustomOutline ancestor = b.Filer.Ancestor as TCustomOutline;
            if (ancestor != null)
            {
                return (ancestor.FUserBitmaps != 0) && ((((byte) ancestor.FUserBitmaps) & ~((byte) Self.FUserBitmaps)) != 0);
            }
            return Self.FUserBitmaps != 0;
        }

        /// <summary>
        /// Climbs NumLevels parents to node2, then places Node right after node2 among node2's
        /// siblings. When GetNextChild reports -1, Node instead becomes a child of node2's parent.
        /// Example: promoting a level 3 node by 1 puts it directly after its former parent at level
        /// 2.
        /// </summary>
        private static void PromoteNode(TOutlineNode Node, uint NumLevels)
        {
            TOutlineNode node2 = Node;
            uint num = NumLevels;
            while (num >= 1)
            {
                node2 = node2.Parent;
                num--;
            }
            int nextChild = node2.Parent.GetNextChild(node2.Index);
            if (nextChild == -1)
            {
                Node.MoveTo(node2.Parent.Index, TAttachMode.oaAddChild);
            }
            else
            {
                Node.MoveTo(nextChild, TAttachMode.oaInsert);
            }
        }

        /// <summary>
        /// Each round finds Node among its parent's children by matching Index, scanning from the
        /// end, and moves it under its previous sibling. A first child has no previous sibling and
        /// raises the bad-level error.
        /// </summary>
        private static void DemoteNode(TCustomOutline Self, TOutlineNode Node, uint NumLevels)
        {
            while (NumLevels > 0)
            {
                TOutlineNode node = Node.Parent;
                int index = node.List.Count - 1;
                while (index >= 0)
                {
                    if (node[index].Index == Node.Index)
                    {
                        break;
                    }
                    index--;
                }
                if (index > 0)
                {
                    node = node[index - 1];
                    Node.MoveTo(node.Index, TAttachMode.oaAddChild);
                }
                else
                {
                    Self.Error(Consts.SOutlineBadLevel);
                }
                NumLevels--;
            }
        }

        /// <summary>
        /// Climbs Level parents; a Level of 0 or less returns Value unchanged.
        /// </summary>
        private static TOutlineNode GetAncestor(TOutlineNode Value, int Level)
        {
            while (Level > 0)
            {
                Value = Value.Parent;
                Level--;
            }
            return Value;
        }

        private static TBitmap PictureOf(TCustomOutline Self, TOutlineBitmap Value)
        {
            return Self.FPictures[(int) Value];
        }

        /// <summary>
        /// Extends ARect.Right by the text width. The span is filled only for the current row with
        /// non-empty text, where the brush is the highlight colour.
        /// </summary>
        private static void FillTextBackground(TCustomOutline Self, ref OutlineRowRecord b)
        {
            b.ARect.Right += b.TextLength;
            if ((Self.Row == b.ARow) && !string.IsNullOrEmpty(b.Node.Text))
            {
                Self.Canvas.FillRect(b.ARect);
            }
        }

        /// <summary>
        /// Indents one row height per level below 1. Right is set equal to Left so the filled span
        /// is exactly the text width.
        /// </summary>
        private static void DrawTextItem(TCustomOutline Self, ref OutlineRowRecord b)
        {
            b.ARect.Left += Self.DefaultRowHeight * (b.IndentLevel - 1);
            b.ARect.Right = b.ARect.Left;
            FillTextBackground(Self, ref b);
            Self.DrawText(b.Node, b.ARect);
        }

        /// <summary>
        /// Two glyph columns come before the text: plus/minus then open/closed, or blank then leaf
        /// for a childless node. The text is drawn first, then Left steps back two columns for
        /// DrawPictures.
        /// </summary>
        private static void DrawPlusMinusPictureItem(TCustomOutline Self, ref OutlineRowRecord b)
        {
            b.ARect.Left += Self.DefaultRowHeight * (b.IndentLevel - 1);
            if (b.HasChildren)
            {
                if (b.Expanded)
                {
                    b.Bitmap1 = PictureOf(Self, TOutlineBitmap.obMinus);
                    b.Bitmap2 = PictureOf(Self, TOutlineBitmap.obOpen);
                }
                else
                {
                    b.Bitmap1 = PictureOf(Self, TOutlineBitmap.obPlus);
                    b.Bitmap2 = PictureOf(Self, TOutlineBitmap.obClose);
                }
            }
            else
            {
                b.Bitmap1 = null;
                b.Bitmap2 = PictureOf(Self, TOutlineBitmap.obLeaf);
            }
            b.ARect.Left += 2 * Self.DefaultRowHeight;
            b.ARect.Right = b.ARect.Left;
            FillTextBackground(Self, ref b);
            Self.DrawText(b.Node, b.ARect);
            b.ARect.Left -= 2 * Self.DefaultRowHeight;
            Self.DrawPictures(new TBitmap[] { b.Bitmap1, b.Bitmap2 }, b.ARect);
        }

        /// <summary>
        /// One glyph column comes before the text: open or closed for nodes with children, leaf
        /// otherwise.
        /// </summary>
        private static void DrawPictureTextItem(TCustomOutline Self, ref OutlineRowRecord b)
        {
            b.ARect.Left += Self.DefaultRowHeight * (b.IndentLevel - 1);
            TOutlineBitmap kind;
            if (b.HasChildren)
            {
                kind = b.Expanded ? TOutlineBitmap.obOpen : TOutlineBitmap.obClose;
            }
            else
            {
                kind = TOutlineBitmap.obLeaf;
            }
            b.Bitmap1 = PictureOf(Self, kind);
            b.ARect.Left += Self.DefaultRowHeight;
            b.ARect.Right = b.ARect.Left;
            FillTextBackground(Self, ref b);
            Self.DrawText(b.Node, b.ARect);
            b.ARect.Left -= Self.DefaultRowHeight;
            Self.DrawPictures(new TBitmap[] { b.Bitmap1 }, b.ARect);
        }

        /// <summary>
        /// Text starts one column further right than in osText. The plus or minus glyph goes in the
        /// column just before it, and only for nodes with children.
        /// </summary>
        private static void DrawPlusMinusItem(TCustomOutline Self, ref OutlineRowRecord b)
        {
            b.ARect.Left += Self.DefaultRowHeight * b.IndentLevel;
            b.ARect.Right = b.ARect.Left;
            FillTextBackground(Self, ref b);
            Self.DrawText(b.Node, b.ARect);
            if (b.HasChildren)
            {
                TOutlineBitmap kind = b.Expanded ? TOutlineBitmap.obMinus : TOutlineBitmap.obPlus;
                b.Bitmap1 = PictureOf(Self, kind);
                b.ARect.Left -= Self.DefaultRowHeight;
                Self.DrawPictures(new TBitmap[] { b.Bitmap1 }, b.ARect);
            }
        }

        /// <summary>
        /// Tree lines are drawn first from the unshifted rectangle. The filled span starts Delta
        /// before the text, so the highlight covers that gap too. Left then moves by Delta so the
        /// text starts after the gap.
        /// </summary>
        private static void DrawTreeTextItem(ref OutlineRowRecord b, TCustomOutline Self)
        {
            Self.DrawTree(b.ARect, b.Node);
            b.ARect.Left += (Self.DefaultRowHeight * (b.IndentLevel - 1)) - b.Delta;
            if ((Self.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
            {
                b.ARect.Left += Self.DefaultRowHeight;
            }
            b.ARect.Right = b.ARect.Left + b.Delta;
            FillTextBackground(Self, ref b);
            b.ARect.Left += b.Delta;
            Self.DrawText(b.Node, b.ARect);
        }

        /// <summary>
        /// Works like DrawTreeTextItem with a glyph column between the lines and the text. After
        /// the text, Left moves back by DefaultRowHeight - Delta into the glyph column.
        /// </summary>
        private static void DrawTreePictureItem(ref OutlineRowRecord b, TCustomOutline Self)
        {
            Self.DrawTree(b.ARect, b.Node);
            b.ARect.Left += (Self.DefaultRowHeight * (b.IndentLevel - 1)) - b.Delta;
            if ((Self.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
            {
                b.ARect.Left += Self.DefaultRowHeight;
            }
            b.ARect.Left += Self.DefaultRowHeight;
            b.ARect.Right = b.ARect.Left + b.Delta;
            FillTextBackground(Self, ref b);
            Self.DrawText(b.Node, b.ARect);
            b.ARect.Left -= Self.DefaultRowHeight - b.Delta;
            TOutlineBitmap kind;
            if (b.HasChildren)
            {
                kind = b.Expanded ? TOutlineBitmap.obOpen : TOutlineBitmap.obClose;
            }
            else
            {
                kind = TOutlineBitmap.obLeaf;
            }
            b.Bitmap1 = PictureOf(Self, kind);
            Self.DrawPictures(new TBitmap[] { b.Bitmap1 }, b.ARect);
        }
    }
}
