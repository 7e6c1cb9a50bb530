/*
 * Gives the outline its public operations: adding, inserting, deleting and finding nodes by index,
 * loading and saving the tree as indented text lines, and batching updates, plus the per-style
 * drawing helpers that DrawCell calls. Add, AddChild and Insert reach AttachNode and then
 * SetCurrentItem, so gq follows the index last used. LoadFromStream links nodes straight into the
 * lists and ends with Loaded, which recounts the rows. BeginUpdate and EndUpdate nest through
 * updateCount, and the outermost pair switches SetUpdateState, whose end refreshes the rows, go
 * and the width. Each drawing helper shifts info.ARect across columns one DefaultRowHeight wide,
 * draws the text and then the pictures.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Elrevia.Vcl.Outline
{
    public partial class TCustomOutline : TCustomGrid
	{
        /// <summary>
        /// Named values used below: three cast to TColor, two ComponentState bits, the Ctrl bit of
        /// TShiftState, and two owner-draw state bits combined in DrawCell.
        /// </summary>
        private const int ColorWindow = -16777211;
        private const int ColorHighlight = -16777203;
        private const int ColorHighlightText = -16777202;
        private const int ComponentStateLoading = 1;
        private const int ComponentStateDesigning = 16;
        private const int ShiftCtrl = 4;
        private const int DrawStateSelected = 1;
        private const int DrawStateFocused = 16;

        /// <summary>
        /// One slot per TOutlineBitmap kind, indexed by its numeric value; LoadDefaultBitmaps fills
        /// all five and Dispose frees them.
        /// </summary>
        internal TBitmap[] pictures = new TBitmap[5];

        /// <summary>
        /// updating is true inside a BeginUpdate/EndUpdate batch counted by updateCount;
        /// UpdateRowCount and SetSelectedItem do nothing while it is set.
        /// </summary>
        internal bool updating;
        internal int updateCount;
        internal string itemSeparator;
        /// <summary>
        /// Height of the text and picture box; SetHeightFromFont and SetItemHeight keep
        /// DefaultRowHeight at 120 percent of it.
        /// </summary>
        internal int fontHeight;
        internal TStrings lines;
        /// <summary>
        /// userBitmaps has a bit for each picture assigned through SetBitmap; storedBitmaps holds
        /// the bits read from the Data property until Loaded has used them.
        /// </summary>
        internal TOutlineBitmaps userBitmaps;
        internal TOutlineBitmaps storedBitmaps;
        internal EOutlineChange onExpand;
        internal EOutlineChange onCollapse;
        internal TOutlineStyle outlineStyle;
        internal int itemHeight;
        internal TOutlineType outlineType;
        internal TOutlineOptions outlineOptions;
        /// <summary>
        /// While true, UpdateDisplayWidth leaves the column width as it is.
        /// </summary>
        internal bool suppressDisplayWidth;
        internal TDrawItemEvent onDrawItem;
        /// <summary>
        /// Raised by SetDisplayWidth and UpdateRowCount while they change the grid, so WMSize does
        /// not start a nested width update.
        /// </summary>
        internal bool settingWidth;
        internal bool settingRowCount;

        /// <summary>
        /// Constructor for component
        /// </summary>
        /// <param name="AOwner">The Owner</param>
		public TCustomOutline(Component AOwner) : base(AOwner)
		{
			this.Width = 121;
			this.Height = 97;
			this.Color = unchecked((TColor)ColorWindow);
			this.ParentColor = false;
			// Heights come from the font before any rows exist; InitRootNode then creates gn and
			// sizes the grid to it.
			this.SetHeightFromFont();
			this.RowCount = 0;
			this.ColCount = 1;
			this.FixedCols = 0;
			this.FixedRows = 0;
			this.DefaultDrawing = false;
			this.InitRootNode();
			// lines needs its FOutline link back to this outline.
			this.lines = new TOutlineStrings();
			((TOutlineStrings)this.lines).FOutline = this;
			// The base grid's options are cleared; the outline's own Options then ask for tree
			// root lines and a focus rectangle.
			base.Options = 0;
			this.Options = TOutlineOptions.ooDrawTreeRoot | TOutlineOptions.ooDrawFocusRect;
			this.ItemSeparator = "\\";
			// The style is set through the field, skipping the setter's width update and repaint
			// during construction.
			this.outlineStyle = TOutlineStyle.osTreePictureText;
			// Default pictures come last and leave userBitmaps empty, so none of them is streamed.
			this.LoadDefaultBitmaps();
		}

		/// <summary>
		/// Destructor for component
		/// </summary>
		public override void Dispose()
		{
            // Disposed_ makes a second call do nothing. lines, gn and each picture are freed with
            // FreeAndNil, and the cleared reference is written back before the base grid is
            // disposed.
            if (!Disposed_)
            {
                object strings;
                int index;
                object item;

                strings = this.lines;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref strings);
                this.lines = strings as TStrings;
                item = this.gn;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref item);
                this.gn = item as TOutlineNode;
                index = 0;
                do
                {
                    item = this.pictures[index];
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref item);
                    this.pictures[index] = item as TBitmap;
                    index++;
                }
                while (index != 5);
                base.Dispose();
                this.Disposed_ = true;
            }
		}


        /// <summary>
        /// Add a sibling node
        /// </summary>
        /// <param name="Index">Sibling node</param>
        /// <param name="Text">Text to add</param>
        /// <returns>Index of the newly added node</returns>
		public int Add(int Index, string Text)
		{
			int result = this.AddObject(Index, Text, null);
			return result;
		}

		/// <summary>
		/// Add a child node
		/// </summary>
		/// <param name="Index">Parent node</param>
		/// <param name="Text">Text to add</param>
		/// <returns>Index of the newly added node</returns>
		public int AddChild(int Index, string Text)
		{
			int result = this.AddChildObject(Index, Text, null);
			return result;
		}

		/// <summary>
		/// Add a child node and add an object
		/// </summary>
		/// <param name="Index">Parent node</param>
		/// <param name="Text">Text to add</param>
		/// <param name="Data">Object to add to node</param>
		/// <returns>Index of the newly added node</returns>
		public int AddChildObject(int Index, string Text, object Data)
		{
			int result;

			// result stays -1 unless AttachNode runs; indexes of 0 and above attach under the node
			// at Index.
			result =  - 1;
			if (Index >= 0)
				result = this.AttachNode(Index, Text, Data, TAttachMode.oaAddChild);
			else
				this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineError"));
			// gq is moved to Index afterwards, so a run of calls on the same index reuses it
			// without another lookup.
			this.SetCurrentItem(Index);
			return result;
		}

		/// <summary>
		/// Add a node and add an object
		/// </summary>
		/// <param name="Index">Sibling node</param>
		/// <param name="Text">Text to add</param>
		/// <param name="Data">Object to add to node</param>
		/// <returns>Index of the newly added node</returns>
		public int AddObject(int Index, string Text, object Data)
		{
			int result;

			result =  - 1;
			// Index 0 is sent to AddChildObject rather than down the oaAdd path; negative indexes
			// raise SOutlineError.
			if (Index > 0)
				result = this.AttachNode(Index, Text, Data, TAttachMode.oaAdd);
			else if (Index == 0)
				result = this.AddChildObject(Index, Text, Data);
			else
				this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineError"));
			this.SetCurrentItem(Index);
			return result;
		}

		/// <summary>
		/// Insert a node
		/// </summary>
		/// <param name="Index">Node to insert before</param>
		/// <param name="Text">Text to add</param>
		/// <returns>Index of the newly added node</returns>
		public int Insert(int Index, string Text)
		{
			int result = this.InsertObject(Index, Text, null);
			return result;
		}

		/// <summary>
		/// Insert a node and add an object
		/// </summary>
		/// <param name="Index">Node to insert before</param>
		/// <param name="Text">Text to add</param>
		/// <param name="Data">Object to add to node</param>
		/// <returns>Index of the newly added node</returns>
		public int InsertObject(int Index, string Text, object Data)
		{
			int result;

			result =  - 1;
			// Routed like AddObject, but positive indexes insert before the node at Index.
			if (Index > 0)
				result = this.AttachNode(Index, Text, Data, TAttachMode.oaInsert);
			else if (Index == 0)
				result = this.AddChildObject(Index, Text, Data);
			else
				this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineError"));
			this.SetCurrentItem(Index);
			return result;
		}

		/// <summary>
		/// Delete a node, and all its children
		/// </summary>
		/// <param name="Index">Node to delete</param>
		public void Delete(int Index)
		{
			// Only indexes above 0 are freed; a failed lookup raises the index error, and 0 or
			// below raises SOutlineError.
			if (Index > 0)
			{
				try
				{
					this.gn.GetNodeAtIndex(Index).Free();
				}
				catch (OutlineError error)
				{
					Elrevia.Delphi.Units.System.CurrentException = error;
					this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineIndexError"));
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
			else
				this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineError"));
		}

		/// <summary>
		/// Get index of node that holds this object
		/// </summary>
		/// <param name="Value">Object to find</param>
		/// <returns>Index of node, -1 if not found</returns>
		public int GetDataItem(object Value)
		{
			int result = this.gn.GetDataItem(Value);
			return result;
		}

		/// <summary>
		/// Get node at postion X,Y
		/// </summary>
		/// <param name="X">X position</param>
		/// <param name="Y">Y position</param>
		/// <returns>Node index, -1 if nothing at X,Y</returns>
		public int GetItem(int X, int Y)
		{
			int result =  - 1;
			// MouseCoord turns the point into a grid cell whose row, plus one, is passed to
			// gn.GetVisibleNode as elsewhere.
			TGridCoord coord = this.MouseCoord(X, Y);
			if (coord.Y > 0 || this.gn.List.Count > 0)
				result = this.gn.GetVisibleNode(coord.Y + 1).Index;
			return result;
		}

		/// <summary>
		/// Get node display width
		/// </summary>
		/// <param name="Node">Node to get display width of</param>
		/// <returns>Node display width</returns>
		public int GetNodeDisplayWidth(TOutlineNode Node)
		{
			int result = 0;
			TCanvas canvas;
			int textWidth;
			// The width is the indent plus the text width plus one, clamped at 0. The indent, in
			// DefaultRowHeight columns, matches the drawing helpers: level - 1 for osText, level +
			// 1 for osPlusMinusPictureText, and level for osPlusMinusText and osPictureText. The
			// tree styles subtract delta and add a column with ooDrawTreeRoot. Example:
			// osPlusMinusPictureText at level 2, with DefaultRowHeight 24 and text 50 wide, gives
			// 72 + 51 = 123.
			int delta = (this.DefaultRowHeight - this.fontHeight) / 2;
			canvas = this.Canvas;
			canvas.Font = this.Font;
			textWidth = canvas.TextWidth(Node.Text) + 1;
			switch (this.OutlineStyle)
			{
				case TOutlineStyle.osText:
					result += this.DefaultRowHeight * ((int)Node.Level - 1);
					break;
				case TOutlineStyle.osPlusMinusPictureText:
					result += this.DefaultRowHeight * ((int)Node.Level + 1);
					break;
				case TOutlineStyle.osPlusMinusText:
				case TOutlineStyle.osPictureText:
					result += this.DefaultRowHeight * (int)Node.Level;
					break;
				case TOutlineStyle.osTreeText:
					result += this.DefaultRowHeight * ((int)Node.Level - 1) - delta;
					if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
						result += this.DefaultRowHeight;
					break;
				case TOutlineStyle.osTreePictureText:
					result += this.DefaultRowHeight * (int)Node.Level - delta;
					if ((this.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
						result += this.DefaultRowHeight;
					break;
			}
			result += textWidth;
			if (result < 0)
				result = 0;
			return result;
		}

		/// <summary>
		/// Gets index of item that matches
		/// </summary>
		/// <param name="Value">value to look for</param>
		/// <returns>Index of item found, -1 if not found</returns>
		public int GetTextItem(string Value)
		{
			int result = this.gn.GetTextItem(Value);
			return result;
		}

		/// <summary>
		/// Gets a visible node form its index
		/// </summary>
		/// <param name="Index">Index to get</param>
		/// <returns>Visible node at index position</returns>
		public TOutlineNode GetVisibleNode(int Index)
		{
			// Index counts from 0 like grid rows; 1 is added because gn.GetVisibleNode is given
			// row plus one throughout.
			TOutlineNode result = this.gn.GetVisibleNode(Index + 1);
			return result;
		}

		/// <summary>
		/// Expand all nodes
		/// </summary>
		public void FullExpand()
		{
			this.gn.FullExpand();
		}

		/// <summary>
		/// Collapse all nodes
		/// </summary>
		public void FullCollapse()
		{
			// Only the nodes directly in gn's list have Expanded cleared; deeper nodes keep their
			// own flags.
			int count = this.gn.List.Count;
			for (int index = 0; index < count; index++)
				this.gn[index].Expanded = false;
		}

		/// <summary>
		/// Load the list from a file
		/// </summary>
		/// <param name="FileName"></param>
		public void LoadFromFile(string FileName)
		{
			TStream stream;

			stream = new TFileStream(FileName, 0);
			try
			{
				this.LoadFromStream(stream);
			}
			finally
			{
				stream.Free();
			}
		}

		/// <summary>
		/// Load the list from a stream
		/// </summary>
		/// <param name="Stream">Stream to load from</param>
		public void LoadFromStream(TStream Stream)
		{
			// Rebuilds the tree from text lines read in 4096-byte chunks. Each pass moves the
			// unparsed tail to the front and tops the buffer up from Stream. A short read's end is
			// then marked with byte 26; after a full read the data is cut back to the last
			// complete line with PreviousLineStart. A full buffer with no complete line raises
			// SOutlineLongLine. Lines are parsed up to the marker or the cut, and chunks are read
			// until parsing stops on the marker.
			TOutlineNode parent;
			int position;
			TOutlineNode node;
			int remaining;
			byte[] buffer = new byte[4096];
			int bufferSize;
			int dataEnd;
			string text = null;
			uint level = 0, lastLevel;
			try
			{
				lastLevel = 0;
				// Clear resets gn first, so a load that fails part way keeps the nodes linked so
				// far.
				this.Clear();
				parent = this.gn;
				bufferSize = 4096;
				dataEnd = bufferSize;
				do
				{
					remaining = bufferSize - dataEnd;
					for (int index = 0; index < remaining; index++)
						buffer[index] = buffer[dataEnd + index];
					dataEnd = remaining;
					dataEnd += Stream.Read(ref buffer, dataEnd, bufferSize - dataEnd);
					if (dataEnd < bufferSize)
						buffer[dataEnd] = 26;
					else
					{
						dataEnd = Unit.PreviousLineStart(buffer, dataEnd);
						if (dataEnd == 0)
							this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineLongLine"));
					}
					position = 0;
					while (position < dataEnd && buffer[position] != 26)
					{
						// SkipBlanks reports the line's level through level, and ReadLine reports
						// its text.
						position = Unit.SkipBlanks(buffer, position, ref level);
						position = Unit.ReadLine(buffer, position, ref text);
						node = new TOutlineNode(this);
						try
						{
							node.Text = text;
							// A line may go at most one level deeper than the last one. Otherwise
							// parent climbs lastLevel - level + 1 steps from the last node.
							// Example: after a level 3 line, a level 2 line climbs two steps to
							// the last node's grandparent and becomes its child, beside the last
							// node's parent. Running out of parents raises SOutlineFileLoad.
							if (level > lastLevel || object.Equals(parent, this.gn))
							{
								if (level - lastLevel > 1)
									this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineFileLoad"));
							}
							else
							{
								for (int steps = (int)lastLevel - (int)level + 1; steps > 0; steps--)
								{
									parent = parent.Parent;
									if (parent == null)
										this.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineFileLoad"));
								}
							}
							// Nodes are linked straight into List with FParent set, bypassing
							// AddNode; Loaded, run in finally, then sets the expand count and the
							// rows.
							parent.List.Add(node);
							node.FParent = parent;
							parent = node;
							lastLevel = level;
						}
						catch (System.Exception exception)
						{
							object exceptObject = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
							Elrevia.Delphi.Units.System.CurrentException = exceptObject;
							// The node that was not linked is freed and the exception rethrown.
							node.Free();
							throw;
						}
					}
				}
				while (position >= bufferSize || buffer[position] != 26);
			}
			finally
			{
				// Loaded runs even after a failure, unless ComponentStateLoading is set.
				if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
					this.Loaded();
			}
		}

		/// <summary>
		/// Save the list to a file
		/// </summary>
		/// <param name="FileName"></param>
		public void SaveToFile(string FileName)
		{
			TStream stream;

			stream = new TFileStream(FileName, 65535);
			try
			{
				this.SaveToStream(stream);
			}
			finally
			{
				stream.Free();
			}
		}

		/// <summary>
		/// Save the list to a stream
		/// </summary>
		/// <param name="Stream">Stream to save to</param>
		public void SaveToStream(TStream Stream)
		{
			byte[] buffer = new byte[4096];
			// gn.WriteNode writes the tree through a 4096-byte work buffer.
			this.gn.WriteNode(buffer, Stream);
		}

		/// <summary>
		/// Begin updating the control
		/// </summary>
		public void BeginUpdate()
		{
			// Only the outermost call switches the update state, and nested calls just count;
			// EndUpdate lowers the count and switches the state back when it reaches 0.
			if (this.updateCount == 0)
				this.SetUpdateState(true);
			this.updateCount++;
		}

		/// <summary>
		/// End updating the control
		/// </summary>
		public void EndUpdate()
		{
			this.updateCount--;
			if (this.updateCount == 0)
				this.SetUpdateState(false);
		}

		/// <summary>
		/// Set the control to an update state
		/// </summary>
		/// <param name="Value">Update state</param>
		public void SetUpdateState(bool Value)
		{
			// Leaving the update state catches up on work skipped during it: rows are recounted,
			// go is refreshed from gn's first child or from gn itself, and the column width is
			// recalculated.
			if (this.updating != Value)
			{
				this.updating = Value;
				if ( ! this.updating)
				{
					if (this.UpdateRowCount())
						this.Invalidate();
					if (this.gn.List.Count > 0)
						((TOutlineNode)this.gn.List.First()).SetGoodIndex();
					else
						this.gn.SetGoodIndex();
					this.UpdateDisplayWidth();
				}
			}
		}

		/// <summary>
		/// Clear the list of all items
		/// </summary>
		public void Clear()
		{
			// The nulled reference from FreeAndNil is written back to gn, so InitRootNode builds a
			// fresh node.
			object root = this.gn;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref root);
			this.gn = root as TOutlineNode;
			this.InitRootNode();
		}

		/// <summary>
		/// Returns the number of items in the outline
		/// </summary>
		[BrowsableAttribute(false)]
        public int ItemCount
        {
            get
            {
                int result = this.GetItemCount();
                return result;
            }
        }

	    /// <summary>
		/// Gets an TOutlineNode by its index
		/// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [BrowsableAttribute(false)]
		public TOutlineNode this[int Index]
        {
            get
            {
                TOutlineNode result = this.GetItemNode(Index);
                return result;
            }
        }

		/// <summary>
		/// Returns the index of the current item
		/// </summary>
        [BrowsableAttribute(false)]
		public int SelectedItem
        {
            get
            {
                int result = this.GetSelectedItem();
                return result;
            }
            set
            {
                this.SetSelectedItem(value);
            }
        }

	    /// <summary>
	    /// Inherited
	    /// </summary>
        [BrowsableAttribute(false)]
        public new int Row
        {
            // Passes straight through to the base Row; the new declaration marks it not browsable.
            get
            {
                int result = base.Row;
                return result;
            }
            set
            {
                base.Row = value;
            }
        }

	    /// <summary>
	    /// Inherited
	    /// </summary>
        [BrowsableAttribute(false)]
	    public new TCanvas Canvas
        {
            get
            {
                TCanvas result = base.Canvas;
                return result;
            }
        }

        /// <summary>
        /// With an ancestor, Data is written only when the ancestor has a user-set picture that
        /// this outline lacks; for example, ancestor bits 3 with own bits 1 leave bit 2, so the
        /// property is stored. Without an ancestor, it is written whenever any picture is user-set.
        /// </summary>
        private static bool IsDataStored(TCustomOutline outline, ref x filerInfo)
        {
            TCustomOutline ancestor = filerInfo.Filer.Ancestor as TCustomOutline;
            if (ancestor != null)
            {
                int stored;
                if (ancestor.userBitmaps == 0 || ((byte)ancestor.userBitmaps & ~(byte)outline.userBitmaps) == 0)
                    stored = 0;
                else
                    stored = 1;
                return stored != 0;
            }
            else
                return !(outline.userBitmaps == 0);
        }

        /// <summary>
        /// Climbs the given number of ancestors, then moves node to just after that ancestor among
        /// its siblings. That is an insert before the ancestor's next sibling, or, when
        /// GetNextChild returns -1, an append as the last child of the ancestor's parent. Example:
        /// levels 1 makes node the sibling that follows its old parent.
        /// </summary>
        private static void PromoteNode(TOutlineNode node, uint levels)
        {
            TOutlineNode ancestor = node;
            for (uint count = levels; count > 0; count--)
                ancestor = ancestor.Parent;
            int next = ancestor.Parent.GetNextChild(ancestor.Index);
            if (next ==  - 1)
                node.MoveTo(ancestor.Parent.Index, TAttachMode.oaAddChild);
            else
                node.MoveTo(next, TAttachMode.oaInsert);
        }

        /// <summary>
        /// Each level moves node under its previous sibling as a child, finding node's place by
        /// scanning the parent's list for a matching Index. A first child has no previous sibling
        /// and raises SOutlineBadLevel. Two levels repeat this inside the new parent.
        /// </summary>
        private static void DemoteNode(TCustomOutline outline, TOutlineNode node, uint levels)
        {
            while (levels > 0)
            {
                TOutlineNode parent = node.Parent;
                int position = parent.List.Count - 1;
                while (position >= 0 && parent[position].Index != node.Index)
                    position--;
                if (position > 0)
                {
                    TOutlineNode previous = parent[position - 1];
                    node.MoveTo(previous.Index, TAttachMode.oaAddChild);
                }
                else
                    outline.RaiseError(ResourceString("Elrevia.Vcl.Consts:SOutlineBadLevel"));
                levels--;
            }
        }

        private static TOutlineNode GetAncestor(TOutlineNode node, int levels)
        {
            while (levels > 0)
            {
                node = node.Parent;
                levels--;
            }
            return node;
        }

        private static TBitmap GetBitmap(TCustomOutline outline, TOutlineBitmap kind)
        {
            TBitmap result = outline.pictures[(byte)kind];
            return result;
        }

        /// <summary>
        /// Callers set ARect.Right to the text start, so adding TextLength makes the rect cover the
        /// text. It is filled with the highlight brush only on the current row, and only when the
        /// node has text.
        /// </summary>
        private static void FillTextBackground(TCustomOutline outline, ref w info)
        {
            info.ARect.Right = info.ARect.Right + info.TextLength;
            if (outline.Row == info.ARow && !string.IsNullOrEmpty(info.Node.Text))
                outline.Canvas.FillRect(info.ARect);
        }

        private static void DrawTextOnly(TCustomOutline outline, ref w info)
        {
            // Text is indented level - 1 columns, so a level 1 node starts at the cell's left
            // edge.
            info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight * (info.IndentLevel - 1);
            info.ARect.Right = info.ARect.Left;
            FillTextBackground(outline, ref info);
            outline.DrawNodeText(info.Node, info.ARect);
        }

        private static void DrawPlusMinusPictureText(TCustomOutline outline, ref w info)
        {
            // Uses two picture columns before the text. The first holds plus or minus for nodes
            // with children and nothing for leaves; the second holds an open, closed or leaf
            // picture. The rect is moved two columns right for the text, then moved back so
            // DrawPictures starts at the indent.
            info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight * (info.IndentLevel - 1);
            if (info.HasChildren)
                if (info.Expanded)
                {
                    info.Bitmap1 = GetBitmap(outline, TOutlineBitmap.obMinus);
                    info.Bitmap2 = GetBitmap(outline, TOutlineBitmap.obOpen);
                }
                else
                {
                    info.Bitmap1 = GetBitmap(outline, TOutlineBitmap.obPlus);
                    info.Bitmap2 = GetBitmap(outline, TOutlineBitmap.obClose);
                }
            else
            {
                info.Bitmap1 = null;
                info.Bitmap2 = GetBitmap(outline, TOutlineBitmap.obLeaf);
            }
            info.ARect.Left = info.ARect.Left + (outline.DefaultRowHeight << 1);
            info.ARect.Right = info.ARect.Left;
            FillTextBackground(outline, ref info);
            outline.DrawNodeText(info.Node, info.ARect);
            info.ARect.Left = info.ARect.Left - (outline.DefaultRowHeight << 1);
            TBitmap[] bitmaps = new TBitmap[2];
            bitmaps[0] = info.Bitmap1;
            bitmaps[1] = info.Bitmap2;
            outline.DrawPictures(bitmaps, info.ARect);
        }

        private static void DrawPictureText(TCustomOutline outline, ref w info)
        {
            // Uses one picture column: open or closed according to Expanded for nodes with
            // children, and leaf otherwise; the text starts one column to the right.
            info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight * (info.IndentLevel - 1);
            TOutlineBitmap kind;
            if (info.HasChildren)
                if (info.Expanded)
                    kind = TOutlineBitmap.obOpen;
                else
                    kind = TOutlineBitmap.obClose;
            else
                kind = TOutlineBitmap.obLeaf;
            info.Bitmap1 = GetBitmap(outline, kind);
            info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight;
            info.ARect.Right = info.ARect.Left;
            FillTextBackground(outline, ref info);
            outline.DrawNodeText(info.Node, info.ARect);
            info.ARect.Left = info.ARect.Left - outline.DefaultRowHeight;
            TBitmap[] bitmaps = new TBitmap[1];
            bitmaps[0] = info.Bitmap1;
            outline.DrawPictures(bitmaps, info.ARect);
        }

        private static void DrawPlusMinusText(TCustomOutline outline, ref w info)
        {
            // Text is indented a full level columns, leaving the column before it for the plus or
            // minus picture, which is drawn only for nodes with children.
            info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight * info.IndentLevel;
            info.ARect.Right = info.ARect.Left;
            FillTextBackground(outline, ref info);
            outline.DrawNodeText(info.Node, info.ARect);
            if (info.HasChildren)
            {
                TOutlineBitmap kind;
                if (info.Expanded)
                    kind = TOutlineBitmap.obMinus;
                else
                    kind = TOutlineBitmap.obPlus;
                info.Bitmap1 = GetBitmap(outline, kind);
                info.ARect.Left = info.ARect.Left - outline.DefaultRowHeight;
                TBitmap[] bitmaps = new TBitmap[1];
                bitmaps[0] = info.Bitmap1;
                outline.DrawPictures(bitmaps, info.ARect);
            }
        }

        private static void DrawTreeText(ref w info, TCustomOutline outline)
        {
            // The connectors are drawn first. The text area then starts Delta left of the indent,
            // plus a column with ooDrawTreeRoot. The highlight covers that Delta before the text,
            // which is then shifted right by Delta.
            outline.DrawTree(info.ARect, info.Node);
            info.ARect.Left = info.ARect.Left + (outline.DefaultRowHeight * (info.IndentLevel - 1) - info.Delta);
            if ((outline.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
                info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight;
            info.ARect.Right = info.ARect.Left + info.Delta;
            FillTextBackground(outline, ref info);
            info.ARect.Left = info.ARect.Left + info.Delta;
            outline.DrawNodeText(info.Node, info.ARect);
        }

        private static void DrawTreePictureText(ref w info, TCustomOutline outline)
        {
            // Works like DrawTreeText with one picture column between the connectors and the text.
            // After the text is drawn, ARect.Left moves back by DefaultRowHeight - Delta so
            // DrawPictures starts in that column.
            outline.DrawTree(info.ARect, info.Node);
            info.ARect.Left = info.ARect.Left + (outline.DefaultRowHeight * (info.IndentLevel - 1) - info.Delta);
            if ((outline.Options & TOutlineOptions.ooDrawTreeRoot) != 0)
                info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight;
            info.ARect.Left = info.ARect.Left + outline.DefaultRowHeight;
            info.ARect.Right = info.ARect.Left + info.Delta;
            FillTextBackground(outline, ref info);
            outline.DrawNodeText(info.Node, info.ARect);
            info.ARect.Left = info.ARect.Left - (outline.DefaultRowHeight - info.Delta);
            TOutlineBitmap kind;
            if (info.HasChildren)
                if (info.Expanded)
                    kind = TOutlineBitmap.obOpen;
                else
                    kind = TOutlineBitmap.obClose;
            else
                kind = TOutlineBitmap.obLeaf;
            info.Bitmap1 = GetBitmap(outline, kind);
            TBitmap[] bitmaps = new TBitmap[1];
            bitmaps[0] = info.Bitmap1;
            outline.DrawPictures(bitmaps, info.ARect);
        }
	}
}
