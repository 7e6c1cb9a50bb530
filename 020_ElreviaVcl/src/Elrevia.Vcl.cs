/*
 * Exposes a tree outline control as a flat, tab-indented list of strings, adds a designer-facing
 * outline control, and adds a page class for a tabbed notebook. DefaultStrings maps zero-based
 * string indexes to the outline's one-based item indexes. It turns leading tabs into nesting
 * depth, and it streams the node tree as a "Nodes" list of lines through a memory stream. TOutline
 * only re-exposes inherited properties, events and stored-checks of TCustomOutline, attaching
 * browsing and default-value attributes. TTabPage registers itself with a parent TTabbedNotebook
 * while its state is being read, and it opts out of storing its size, order, visibility and
 * enabled state.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    /// <summary>
    /// A TStrings view over an outline's nodes, where string index i is outline item i + 1. Each
    /// line is a node's text preceded by one tab per nesting step below the top level.
    /// </summary>
    internal class DefaultStrings : TStrings
    {
        /// <summary>
        /// Every member dereferences this outline, so it must be assigned before any member of the
        /// list is used; an unset field makes every call fail.
        /// </summary>
        internal TCustomOutline Outline;

        /// <summary>
        /// Rebuilds the outline from the streamed "Nodes" list. Every string between the list
        /// markers is collected as one line, the lines are written into a memory stream, and the
        /// outline parses that stream. The nested try/finally blocks free the stream and the string
        /// list even when loading fails.
        /// </summary>
        internal void ReadData(TReader Reader)
        {
            TMemoryStream loc1;
            TStringList loc2;

            Reader.ReadListBegin();
            loc2 = new TStringList();

            try
            {
                while (!Reader.EndOfList())
                    loc2.Add(Reader.ReadString());

                // The collected lines are passed through a stream because the outline loads from a
                // stream, not from a string list.
                loc1 = new TMemoryStream();

                try
                {
                    loc2.SaveToStream(loc1);
                    // SaveToStream leaves the position at the end, so without rewinding the
                    // outline would read nothing.
                    loc1.Position = 0;
                    Outline.LoadFromStream(loc1);
                }
                finally
                {
                    loc1.Free();
                }
            }
            finally
            {
                loc2.Free();
            }

            // The end marker is read only after loading succeeds; an exception skips it and leaves
            // the reader inside the list.
            Reader.ReadListEnd();
        }

        /// <summary>
        /// Writes the mirror image of ReadData: the outline saves itself as text to a memory
        /// stream, which is split back into lines, and each line is written as one string inside
        /// list markers. Whatever indentation SaveToStream writes is kept in the lines, so ReadData
        /// can hand them straight back to LoadFromStream.
        /// </summary>
        internal void WriteData(TWriter Writer)
        {
            TMemoryStream loc1;
            TStringList loc2;
            int loc3, loc4;

            Writer.WriteListBegin();
            loc1 = new TMemoryStream();

            try
            {
                Outline.SaveToStream(loc1);
                // Rewound so that LoadFromStream reads from the start of what the outline just
                // wrote.
                loc1.Position = 0;
                loc2 = new TStringList();

                try
                {
                    loc2.LoadFromStream(loc1);

                    // The upper bound is fixed before the loop, and an empty outline writes an
                    // empty list that still has both markers.
                    for (loc3 = 0, loc4 = loc2.Count - 1; loc3 <= loc4; ++loc3)
                        Writer.WriteString(loc2.get_Strings(loc3));
                }
                finally
                {
                    loc2.Free();
                }
            }
            finally
            {
                loc1.Free();
            }

            Writer.WriteListEnd();
        }

        /// <summary>
        /// Registers the "Nodes" pseudo-property with ReadData as its reader and WriteData as its
        /// writer. NodesDiffer decides whether it is written at all. The record carries the filer
        /// so that NodesDiffer can reach Filer.Ancestor.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer)
        {
            FilerReferenceRecord loc1 = new FilerReferenceRecord();

            loc1.Filer = Filer;
            loc1.Filer.DefineProperty("Nodes", ReadData, WriteData, NodesDiffer(this, ref loc1));
        }

        /// <summary>
        /// Builds the line for zero-based Index from outline item Index + 1: one tab per level
        /// above 1, then the node text.
        /// </summary>
        protected internal override string Get(int Index)
        {
            string loc2;
            int loc3, loc4;
            TOutlineNode loc5;

            loc5 = Outline[Index + 1];
            loc2 = Elrevia.Vcl.Units.SysUtils.EmptyStr;

            // The loop runs Level - 1 times. For example, a level-3 node starts at 1 and counts
            // down through 0, giving two tabs; a level-1 node starts at -1 and adds none.
            for (loc3 = (int)loc5.Level - 2, loc4 = 0; loc3 >= loc4; --loc3)
                loc2 = loc2 + "\t";

            loc2 = loc2 + loc5.Text;

            return loc2;
        }

        /// <summary>
        /// The item count doubles as the string count, so valid string indexes are 0 to ItemCount -
        /// 1.
        /// </summary>
        protected internal override int GetCount()
        {
            return Outline.ItemCount;
        }

        /// <summary>
        /// Appends one line as a new node. It parses the leading tabs into a depth, finds the
        /// parent by walking up from the last node, and returns the new zero-based string index.
        /// </summary>
        public override int Add([In] string S)
        {
            string loc1;
            TOutlineNode loc2;
            uint loc3 = 0, loc4, loc5;

            // Splits S into its text, which is returned, and its tab count, which is written into
            // loc3 through the ref parameter.
            loc1 = Elrevia.Vcl.Units.Outline.GetStrAndLevel(S, ref loc3);

            // The last item is the reference point for nesting. An empty outline starts from the
            // root node instead.
            if (Outline.ItemCount > 0)
                loc2 = Outline[Outline.ItemCount];
            else
                loc2 = Outline.FRootNode;

            loc4 = loc2.Level;

            // This branch covers a line that is deeper than the last node's level value, and any
            // line added to an empty outline. The new node becomes a child of the last node, or of
            // the root. A tab count more than one above that level reports the file-load error
            // through Outline.Error.
            if (loc3 > loc4 || loc2 == Outline.FRootNode)
            {
                if (loc3 - loc4 > 1)
                    Outline.Error(Elrevia.Delphi.Units.System.LoadStr(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOutlineFileLoad"));
            }
            else
            {
                // For the same or a shallower level, climb from the last node up by (last level -
                // new level) parents to reach the new node's parent. The new level counts the
                // line's tabs, one less than its node's level; for example, last at level 3 and a
                // line with one tab climbs two steps to the level-1 node.
                for (loc5 = loc3 + 1; loc5 <= loc4; ++loc5)
                {
                    loc2 = loc2.Parent;

                    if (loc2 == null)
                        Outline.Error(Elrevia.Delphi.Units.System.LoadStr(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOutlineFileLoad"));
                }
            }

            // AddChild takes the parent's index and returns the outline's one-based index of the
            // new item; subtracting one gives the string index, so the first line added to an
            // empty outline returns 0.
            return Outline.AddChild(loc2.Index, loc1) - 1;
        }

        /// <summary>
        /// Clears the outline's nodes directly.
        /// </summary>
        public override void Clear()
        {
            Outline.Clear();
        }

        /// <summary>
        /// Shifts the zero-based string index to the outline's one-based item index, so Delete(0)
        /// removes item 1.
        /// </summary>
        public override void Delete(int Index)
        {
            Outline.Delete(Index + 1);
        }

        /// <summary>
        /// S is passed on unparsed with the shifted index, unlike Add, which splits off the leading
        /// tabs first.
        /// </summary>
        public override void Insert(int Index, [In] string S)
        {
            Outline.Insert(Index + 1, S);
        }

        /// <summary>
        /// The attached object is stored in the node's Data field, so it stays with the node rather
        /// than with a string slot.
        /// </summary>
        public override void PutObject(int Index, object AObject)
        {
            TOutlineNode loc1;

            loc1 = Outline[Index + 1];
            loc1.Data = AObject;
        }

        /// <summary>
        /// Reads back the node's Data field for item Index + 1.
        /// </summary>
        public override object GetObject(int Index)
        {
            object loc2;
            TOutlineNode loc3;

            loc3 = Outline[Index + 1];
            loc2 = loc3.Data;

            return loc2;
        }

        /// <summary>
        /// Decides whether "Nodes" must be streamed. With an ancestor of the same kind holding the
        /// same positive item count, the result is true at the first item whose IsEqual against the
        /// ancestor's item at the same index fails. Otherwise the result is simply whether this
        /// outline has any items. For example, no ancestor and 3 items gives true; an ancestor with
        /// 2 items and 3 here gives true; an ancestor with the same 3 equal items gives false.
        /// </summary>
        private static bool NodesDiffer(DefaultStrings Self, ref FilerReferenceRecord Frame)
        {
            DefaultStrings ancestor = Frame.Filer.Ancestor as DefaultStrings;
            bool loc1;

            // Item-by-item comparison is only possible when both outlines have the same number of
            // items, and at least one.
            if (ancestor != null && ancestor.Outline.ItemCount == Self.Outline.ItemCount && ancestor.Outline.ItemCount > 0)
            {
                loc1 = false;

                // The loop runs from 1 to ItemCount, so every item is compared.
                for (int i = 1; i <= Self.Outline.ItemCount; i++)
                {
                    loc1 = !Self.Outline[i].IsEqual(ancestor.Outline[i]);

                    if (loc1)
                        break;
                }
            }
            else
            {
                // This covers a missing ancestor, an ancestor of another type, differing counts,
                // and two empty outlines. An empty outline returns false here even when the
                // ancestor has items.
                loc1 = Self.Outline.ItemCount > 0;
            }

            return loc1;
        }
    }

    /// <summary>
    /// A component class that adds no behaviour of its own over TCustomOutline. It re-exposes
    /// inherited members, marking properties Browsable with DefaultValue attributes and forwarding
    /// events and stored-checks to the base class.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
    public class TOutline : TCustomOutline
    {
        /// <summary>
        /// Like the other properties here, this one reads and writes base.OutlineStyle unchanged.
        /// The attribute values are whatever the base class treats as defaults, written as plain
        /// integers.
        /// </summary>
        [Browsable(true), DefaultValue(5)]
        public TOutlineStyle OutlineStyle
        {
            get
            {
                TOutlineStyle value = base.OutlineStyle;

                return value;
            }
            set
            {
                base.OutlineStyle = value;
            }
        }

        /// <summary>
        /// Lines returns the base list, which for an outline is typically a DefaultStrings view, so
        /// assigning it rewrites nodes rather than replacing the list object.
        /// </summary>
        [Browsable(true)]
        public TStrings Lines
        {
            get
            {
                TStrings value = base.Lines;

                return value;
            }
            set
            {
                base.Lines = value;
            }
        }

        /// <summary>
        /// Each add and remove is marked Synchronized, so for this instance the runtime serializes
        /// them under a lock on the object before combining or removing the handler on the base
        /// event.
        /// </summary>
        public event EOutlineChange OnExpand
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnExpand += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExpand -= value;
            }
        }

        /// <summary>
        /// The explicit getter and setter replace the whole handler under the same instance lock,
        /// instead of adding to or removing from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public EOutlineChange get_OnExpand()
        {
            return base.get_OnExpand();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExpand(EOutlineChange Value)
        {
            base.set_OnExpand(Value);
        }

        public event EOutlineChange OnCollapse
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnCollapse += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnCollapse -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public EOutlineChange get_OnCollapse()
        {
            return base.get_OnCollapse();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCollapse(EOutlineChange Value)
        {
            base.set_OnCollapse(Value);
        }

        [Browsable(true), DefaultValue(3)]
        public TOutlineOptions Options
        {
            get
            {
                TOutlineOptions value = base.Options;

                return value;
            }
            set
            {
                base.Options = value;
            }
        }

        [Browsable(true), DefaultValue(0)]
        public TOutlineType Style
        {
            get
            {
                TOutlineType value = base.Style;

                return value;
            }
            set
            {
                base.Style = value;
            }
        }

        [Browsable(true)]
        public int ItemHeight
        {
            get
            {
                int value = base.ItemHeight;

                return value;
            }
            set
            {
                base.ItemHeight = value;
            }
        }

        public event TDrawItemEvent OnDrawItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDrawItem += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDrawItem -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDrawItemEvent get_OnDrawItem()
        {
            return base.get_OnDrawItem();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawItem(TDrawItemEvent Value)
        {
            base.set_OnDrawItem(Value);
        }

        [DefaultValue(0), Browsable(true)]
        public TAlign Align
        {
            get
            {
                TAlign value = base.Align;

                return value;
            }
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// Enabled is exposed as get_/set_ methods marked SpecialName, paired with stored_Enabled,
        /// which the streaming system asks whether the value must be written.
        /// </summary>
        [SpecialName]
        public bool get_Enabled()
        {
            bool value;

            value = base.Enabled;

            return value;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        /// <summary>
        /// The decision about whether Enabled is written is left entirely to the base class.
        /// </summary>
        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        /// <summary>
        /// Font, Color, Ctl3D, Visible and ShowHint below follow the same get_/set_/stored_
        /// pattern, each delegating to the base member of the same name.
        /// </summary>
        [SpecialName]
        public TFont get_Font()
        {
            TFont value;

            value = base.Font;

            return value;
        }

        [SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [SpecialName]
        public TColor get_Color()
        {
            TColor value;

            value = base.Color;

            return value;
        }

        [SpecialName]
        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public bool stored_Color()
        {
            return base.stored_Color();
        }

        [DefaultValue(0), Browsable(true)]
        public bool ParentColor
        {
            get
            {
                bool value = base.ParentColor;

                return value;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        [Browsable(true), DefaultValue(-1)]
        public bool ParentCtl3D
        {
            get
            {
                bool value = base.ParentCtl3D;

                return value;
            }
            set
            {
                base.ParentCtl3D = value;
            }
        }

        [SpecialName]
        public bool get_Ctl3D()
        {
            bool value;

            value = base.Ctl3D;

            return value;
        }

        [SpecialName]
        public void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        [DefaultValue(-1), Browsable(true)]
        public TTabOrder TabOrder
        {
            get
            {
                TTabOrder value = base.TabOrder;

                return value;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool TabStop
        {
            get
            {
                bool value = base.TabStop;

                return value;
            }
            set
            {
                base.TabStop = value;
            }
        }

        [SpecialName]
        public bool get_Visible()
        {
            bool value;

            value = base.Visible;

            return value;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Event handlers such as OnClick and the drag, mouse and key events below use a getter and
        /// a setter instead of add/remove, each locked on the instance and assigning the base
        /// handler directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            TNotifyEvent value = base.OnClick;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        /// <summary>
        /// The stored-check for OnClick is also synchronized and defers to the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        [DefaultValue(0), Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
                TDragMode value = base.DragMode;

                return value;
            }
            set
            {
                base.DragMode = value;
            }
        }

        [DefaultValue(0), Browsable(true)]
        public TDragKind DragKind
        {
            get
            {
                TDragKind value = base.DragKind;

                return value;
            }
            set
            {
                base.DragKind = value;
            }
        }

        /// <summary>
        /// The drag cursor is a TCursor value stored on the base control; the attribute records its
        /// default as an integer.
        /// </summary>
        [DefaultValue(-12), Browsable(true)]
        public TCursor DragCursor
        {
            get
            {
                TCursor value = base.DragCursor;

                return value;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent value = base.OnDragDrop;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent value = base.OnDragOver;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent value = base.OnEndDock;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.OnEndDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent value = base.OnEndDrag;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent value = base.OnStartDock;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.OnStartDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent value = base.OnStartDrag;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            TNotifyEvent value = base.OnEnter;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.OnEnter = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            TNotifyEvent value = base.OnExit;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.OnExit = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent value = base.OnMouseActivate;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.OnMouseActivate = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            TMouseEvent value = base.OnMouseDown;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseEnter()
        {
            TNotifyEvent value = base.OnMouseEnter;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.OnMouseEnter = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseLeave()
        {
            TNotifyEvent value = base.OnMouseLeave;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.OnMouseLeave = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent value = base.OnMouseMove;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.OnMouseMove = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            TMouseEvent value = base.OnMouseUp;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick()
        {
            TNotifyEvent value = base.OnDblClick;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown()
        {
            TKeyEvent value = base.OnKeyDown;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent value = base.OnKeyPress;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyUp()
        {
            TKeyEvent value = base.OnKeyUp;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }

        [DefaultValue(1), Browsable(true)]
        public TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle value = base.BorderStyle;

                return value;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// ItemSeparator is forwarded as is; any joining or splitting of item paths with it happens
        /// in the base class.
        /// </summary>
        [Browsable(true)]
        public string ItemSeparator
        {
            get
            {
                string value = base.ItemSeparator;

                return value;
            }
            set
            {
                base.ItemSeparator = value;
            }
        }

        /// <summary>
        /// The five picture bitmaps (plus, minus, open, closed, leaf) each follow the
        /// get_/set_/stored_ pattern over the matching base property.
        /// </summary>
        [SpecialName]
        public TBitmap get_PicturePlus()
        {
            TBitmap value;

            value = base.PicturePlus;

            return value;
        }

        [SpecialName]
        public void set_PicturePlus(TBitmap Value)
        {
            base.PicturePlus = Value;
        }

        public bool stored_PicturePlus()
        {
            return base.stored_PicturePlus();
        }

        [SpecialName]
        public TBitmap get_PictureMinus()
        {
            TBitmap value;

            value = base.PictureMinus;

            return value;
        }

        [SpecialName]
        public void set_PictureMinus(TBitmap Value)
        {
            base.PictureMinus = Value;
        }

        public bool stored_PictureMinus()
        {
            return base.stored_PictureMinus();
        }

        [SpecialName]
        public TBitmap get_PictureOpen()
        {
            TBitmap value;

            value = base.PictureOpen;

            return value;
        }

        [SpecialName]
        public void set_PictureOpen(TBitmap Value)
        {
            base.PictureOpen = Value;
        }

        public bool stored_PictureOpen()
        {
            return base.stored_PictureOpen();
        }

        [SpecialName]
        public TBitmap get_PictureClosed()
        {
            TBitmap value;

            value = base.PictureClosed;

            return value;
        }

        [SpecialName]
        public void set_PictureClosed(TBitmap Value)
        {
            base.PictureClosed = Value;
        }

        public bool stored_PictureClosed()
        {
            return base.stored_PictureClosed();
        }

        [SpecialName]
        public TBitmap get_PictureLeaf()
        {
            TBitmap value;

            value = base.PictureLeaf;

            return value;
        }

        [SpecialName]
        public void set_PictureLeaf(TBitmap Value)
        {
            base.PictureLeaf = Value;
        }

        public bool stored_PictureLeaf()
        {
            return base.stored_PictureLeaf();
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ParentFont
        {
            get
            {
                bool value = base.ParentFont;

                return value;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ParentShowHint
        {
            get
            {
                bool value = base.ParentShowHint;

                return value;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [SpecialName]
        public bool get_ShowHint()
        {
            bool value;

            value = base.ShowHint;

            return value;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu value = base.PopupMenu;

                return value;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        [DefaultValue(3), Browsable(true)]
        public TScrollStyle ScrollBars
        {
            get
            {
                TScrollStyle value = base.ScrollBars;

                return value;
            }
            set
            {
                base.ScrollBars = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent value = base.OnContextPopup;

            return value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }

        /// <summary>
        /// Construction is left entirely to TCustomOutline; this class adds no fields.
        /// </summary>
        public TOutline(Component AOwner)
            : base(AOwner)
        {
        }

    }

    /// <summary>
    /// A windowed control used as one page of a TTabbedNotebook. It is created hidden, disabled,
    /// client-aligned and out of the tab order, and it keeps its size, order, visibility and
    /// enabled state out of the stream.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.TabNotBk")]
    public class TTabPage : TWinControl
    {
        /// <summary>
        /// When a page is loaded under a TTabbedNotebook, it adds itself to that notebook's page
        /// list before reading its own properties. It then forces TabStop off again, whatever was
        /// read.
        /// </summary>
        protected internal override void ReadState(TReader Reader)
        {
            // Only a TTabbedNotebook parent is handled; a page read under any other parent is not
            // added to any page list.
            if (Reader.Parent is TTabbedNotebook)
                (Reader.Parent as TTabbedNotebook).FPageList.Add(this);

            base.ReadState(Reader);
            // This runs after base.ReadState, so a streamed TabStop value is always overridden.
            base.TabStop = false;
        }

        /// <summary>
        /// Each new page starts aligned to fill its client area, is not a tab stop, and is disabled
        /// and hidden. Other code must enable and show it before it can be used.
        /// </summary>
        public TTabPage(Component AOwner)
            : base(AOwner)
        {
            // The extra ControlStyle flags are combined with the existing ones by bitwise OR, so
            // the styles already set by the base constructor are kept.
            base.ControlStyle = (TControlStyle)((int)base.ControlStyle | 0x40001);
            base.Align = TAlign.alClient;
            base.TabStop = false;
            Enabled = false;
            Visible = false;
        }

        /// <summary>
        /// The caption is the only exposed property whose stored-check defers to the base class;
        /// the others below report false.
        /// </summary>
        [SpecialName]
        [return: TCaption]
        public string get_Caption()
        {
            string value;

            value = base.Caption;

            return value;
        }

        [SpecialName]
        public void set_Caption([In, TCaption] string Value)
        {
            base.Caption = Value;
        }

        /// <summary>
        /// Unlike the other stored-checks in this class, this one lets the base class decide, so a
        /// changed caption is written to the stream.
        /// </summary>
        public bool stored_Caption()
        {
            return base.stored_Caption();
        }

        [SpecialName]
        public int get_Height()
        {
            int value;

            value = base.Height;

            return value;
        }

        [SpecialName]
        public void set_Height(int Value)
        {
            base.Height = Value;
        }

        /// <summary>
        /// Always false, so the height is never written to the stream and a loaded page keeps the
        /// size given to it by alignment.
        /// </summary>
        public bool stored_Height()
        {
            bool value;

            value = false;

            return value;
        }

        [SpecialName]
        public TTabOrder get_TabOrder()
        {
            TTabOrder value;

            value = base.TabOrder;

            return value;
        }

        [SpecialName]
        public void set_TabOrder(TTabOrder Value)
        {
            base.TabOrder = Value;
        }

        /// <summary>
        /// Always false, so the tab order is never written to the stream and the saved data does
        /// not fix the order of pages.
        /// </summary>
        public bool stored_TabOrder()
        {
            bool value;

            value = false;

            return value;
        }

        [SpecialName]
        public bool get_Visible()
        {
            bool value;

            value = base.Visible;

            return value;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        /// <summary>
        /// Always false, so Visible is not streamed and a loaded page keeps the hidden state set by
        /// the constructor.
        /// </summary>
        public bool stored_Visible()
        {
            bool value;

            value = false;

            return value;
        }

        [SpecialName]
        public int get_Width()
        {
            int value;

            value = base.Width;

            return value;
        }

        [SpecialName]
        public void set_Width(int Value)
        {
            base.Width = Value;
        }

        /// <summary>
        /// Always false, so the width is not streamed either, matching the height.
        /// </summary>
        public bool stored_Width()
        {
            bool value;

            value = false;

            return value;
        }

        [SpecialName]
        public bool get_Enabled()
        {
            bool value;

            value = base.Enabled;

            return value;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        /// <summary>
        /// Always false, so a loaded page keeps the disabled state set by the constructor.
        /// </summary>
        public bool stored_Enabled()
        {
            bool value;

            value = false;

            return value;
        }

    }

}
