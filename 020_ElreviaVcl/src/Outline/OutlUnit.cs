/*
 * Exposes an outline control's items as a flat, zero-based string list, and republishes the
 * outline's members on a published control class. TOutlineStrings maps each list index i to
 * outline item i + 1. It renders an item as one tab per level below the top followed by its text,
 * and turns an added line into a child by comparing its indentation with the last item. It also
 * streams the items as a "Nodes" list of strings: writing saves the outline to a memory stream and
 * splits it into lines, and reading joins the lines back into a stream for the outline to load.
 * TOutline adds no logic of its own; each member forwards to the inherited one, adding designer
 * attributes or synchronized accessors.
 */
#pragma warning disable 109
namespace Elrevia.Vcl.Outline
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;

    /// <summary>
    /// This unit implents the visual Outliner component and item list used by
    /// the component.
    /// </summary>
    internal class TOutlineStrings : Elrevia.Vcl.Classes.TStrings
    {
        /// <summary>
        /// Decides whether the Nodes property is written. When the filer has an ancestor of this
        /// type with the same nonzero item count, nodes are written only if some item differs from
        /// the ancestor's item at the same position. Otherwise they are written whenever the
        /// outline has any item. Two empty outlines fall to the else branch and give false, so an
        /// empty list is never written.
        /// </summary>
        private static bool ShouldWriteNodes(TOutlineStrings strings, Elrevia.Vcl.Classes.TFiler filer)
        {
            // An absent ancestor, or one of another type, gives null here and leaves only the
            // item-count test in the else branch.
            TOutlineStrings ancestor = filer.Ancestor as TOutlineStrings;
            bool result;
            {
                if (ancestor != null && (ancestor.FOutline.ItemCount == strings.FOutline.ItemCount && ancestor.FOutline.ItemCount > 0))
                {
                    result = false;
                    // Outline items are numbered from 1, so the loop runs from 1 to ItemCount. It
                    // stops at the first item whose IsEqual test fails, leaving result true; if
                    // every pair matches, result ends false and nothing is written.
                    for (int index = 1; index <= strings.FOutline.ItemCount; index++)
                    {
                        result = !strings.FOutline[index].IsEqual(ancestor.FOutline[index]);
                        if (result)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    result = strings.FOutline.ItemCount > 0;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Rebuilds the outline from the Nodes list. Every string up to the list end is gathered
        /// into a string list, which is saved into a memory stream so the outline can parse it with
        /// its own LoadFromStream. ReadListEnd comes last, after EndOfList has reported that every
        /// item was consumed.
        /// </summary>
        internal void ReadNodes(Elrevia.Vcl.Classes.TReader reader)
        {
            reader.ReadListBegin();
            Elrevia.Vcl.Classes.TStringList lines = new Elrevia.Vcl.Classes.TStringList();
            try
            {
                while (!reader.EndOfList())
                    lines.Add(reader.ReadString());
                Elrevia.Vcl.Classes.TMemoryStream stream = new Elrevia.Vcl.Classes.TMemoryStream();
                try
                {
                    lines.SaveToStream(stream);
                    // Saving leaves the stream positioned at its end; rewinding to 0 lets
                    // LoadFromStream read the text that was just written instead of finding
                    // nothing.
                    stream.Position = 0;
                    this.FOutline.LoadFromStream(stream);
                }
                finally
                {
                    // Both temporaries are released in finally blocks, so an error raised while
                    // the outline loads does not leave the stream or the string list allocated.
                    stream.Free();
                }
            }
            finally
            {
                lines.Free();
            }
            reader.ReadListEnd();
        }
        
        /// <summary>
        /// Mirror of ReadNodes: the outline saves itself to a memory stream, the stream is reread
        /// as lines, and each line is written as one string between the list markers. ReadNodes can
        /// therefore rebuild the same text by joining those strings again.
        /// </summary>
        internal void WriteNodes(Elrevia.Vcl.Classes.TWriter writer)
        {
            writer.WriteListBegin();
            Elrevia.Vcl.Classes.TStringList lines;
            Elrevia.Vcl.Classes.TMemoryStream stream = new Elrevia.Vcl.Classes.TMemoryStream();
            try
            {
                this.FOutline.SaveToStream(stream);
                // Rewinds after SaveToStream so that LoadFromStream on the string list starts at
                // the first byte of the saved outline.
                stream.Position = 0;
                lines = new Elrevia.Vcl.Classes.TStringList();
                try
                {
                    lines.LoadFromStream(stream);
                    for (int index = 0; index <= lines.Count - 1; index++)
                    {
                        writer.WriteString(lines.get_Strings(index));
                    }
                }
                finally
                {
                    lines.Free();
                }
            }
            finally
            {
                stream.Free();
            }
            writer.WriteListEnd();
        }
        /// <summary>
        /// The outline whose items this list presents. Every member dereferences it, and the
        /// parameterless constructor leaves it unset, so it must be assigned before the list is
        /// used.
        /// </summary>
        internal TCustomOutline FOutline;
        
        #region Constructors

        public TOutlineStrings()
        {
        }

		/// <summary>
		/// Forces the type initializer of Unit to run before this class is first used, so Unit's
		/// static state is ready for members such as Add, which call Unit.StripLeadingBlanks.
		/// </summary>
		static TOutlineStrings()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        #endregion

        /// <summary>
        /// Permits derived classes to define additional properties that are
        /// saved to or loaded from the DFM file.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
        {
            // Registers Nodes with the filer, passing ReadNodes and WriteNodes as the handlers.
            // The result of ShouldWriteNodes, computed against this same filer, is the flag that
            // says whether there is data worth writing.
            Filer.DefineProperty("Nodes", new Elrevia.Vcl.Classes.TReaderProc(this.ReadNodes), new Elrevia.Vcl.Classes.TWriterProc(this.WriteNodes), TOutlineStrings.ShouldWriteNodes(this, Filer));
        }
        
        /// <summary>Returns the string stored at a specified position</summary>
        public override string Get(int Index)
        {
            // List indexes start at 0 and outline items at 1, hence Index + 1. The same shift
            // appears in every member here that takes an index, so list index 0 is always outline
            // item 1.
            TOutlineNode node = this.FOutline[Index + 1];
            ushort level = (ushort)node.Level;
            string result = Elrevia.Vcl.Units.SysUtils.EmptyStr;
            // Adds Level - 1 tabs. A level-1 item gets none and a level-3 item gets two, so an
            // item with text Beta at level 3 comes back as two tabs followed by Beta.
            for (int i = 1; i < level; i++)
            {
                result += "\t";
            }
            result += node.Text;
            return result;
        }
        
        /// <summary>
        /// Count is the outline's item count, so list indexes 0 to Count - 1 cover outline items 1
        /// to ItemCount.
        /// </summary>
        public override int Count { get { return GetCount(); } }

        protected internal int GetCount()
        {
            return this.FOutline.ItemCount;
        }
        
        /// <summary>Adds a string to a list</summary>
        public override int Add([System.Runtime.InteropServices.In]string S)
        {
            // Turns one indented line into an outline item. StripLeadingBlanks returns the text
            // and sets newLevel from the indentation. The last item, or gn when the outline is
            // empty, is the starting point for finding the parent.
            TOutlineNode node;
            uint nodeLevel, newLevel = default;
            string text = Unit.StripLeadingBlanks(S, ref newLevel);
            int itemCount = this.FOutline.ItemCount;
            if (itemCount > 0)
            {
                node = this.FOutline[this.FOutline.ItemCount];
            }
            else
            {
                // With no items, gn is the starting node, and the test below sends it straight to
                // the level check instead of the climbing loop.
                node = this.FOutline.gn;
            }
            nodeLevel = node.Level;
            // A deeper line becomes a child of the last item, but only one level deeper is
            // allowed. With the last item at level 1, a newLevel of 3 gives a difference of 2, and
            // RaiseError is called with the SOutlineFileLoad resource string.
            if (newLevel > nodeLevel || object.Equals(node, this.FOutline.gn))
            {
                if (newLevel - nodeLevel > 1)
                {
                    this.FOutline.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOutlineFileLoad"));
                }
            }
            else
            {
                // For the same or a shallower level, the loop climbs one parent per level. A
                // line's level counts its tabs, one less than its node's level (a top-level node
                // is level 1 and has none), so from a level-3 node a line with one tab climbs
                // twice, to the level-1 node, and becomes its child at level 2.
                for (uint level = nodeLevel; level > newLevel; level--)
                {
                    node = node.Parent;
                    // Climbing past the top gives a null parent, which is reported with the same
                    // resource string as a skipped level.
                    if (node == null)
                    {
                        this.FOutline.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOutlineFileLoad"));
                    }
                }
            }
            // AddChild receives the chosen parent's Index. Subtracting 1 from its result converts
            // it back to the zero-based numbering of this list, matching the Index + 1 shift used
            // elsewhere.
            return (this.FOutline.AddChild(node.Index, text) - 1);
        }
        
        /// <summary>Removes all strings from a list</summary>
        public override void Clear()
        {
            // Clearing the list clears the outline itself; no copy of the strings is kept here.
            this.FOutline.Clear();
        }
        
        /// <summary>Removes a string from a list</summary>
        public override void Delete(int Index)
        {
            // Removes outline item Index + 1, so list index 0 deletes the first item.
            this.FOutline.Delete((Index + 1));
        }
        
        /// <summary>Inserts a string into a list</summary>
        public override void Insert(int Index, [System.Runtime.InteropServices.In]string S)
        {
            // S is passed to the outline's Insert unchanged, at item Index + 1; it does not go
            // through the indentation parsing that Add applies.
            this.FOutline.Insert((Index + 1), S);
        }
        
        /// <summary>Stores an object with a string</summary>
        public override void PutObject(int Index, object AObject)
        {
            // The object is kept in the node's Data, which GetObject reads back for the same
            // index.
            TOutlineNode node = this.FOutline[Index + 1];
            node.Data = AObject;
        }
        
        /// <summary>Returns the object associated with a string</summary>
        public override object GetObject(int Index)
        {
            return this.FOutline[Index + 1].Data;
        }
    }
    
    /// <summary>
    /// This unit implents the visual Outliner component and item list used by
    /// the component.
    /// </summary>
    public partial class TOutline : TCustomOutline
    {
        /// <summary>
        /// A list of stings stored in the outline. Use Lines to access the
        /// nodes in the outline.
        /// </summary>
        [BrowsableAttribute(true)]
        public new Elrevia.Vcl.Classes.TStrings Lines
        {
            // Forwards to the inherited Lines, republished here with BrowsableAttribute(true) so
            // that property browsers list it. Reading and assigning both go to the base class,
            // which holds the actual list.
            get
            {
                return base.Lines;
            }
            
            set
            {
                base.Lines = value;
            }
        }
        
        /// <summary>
        /// Determines how much of the outline structure is indicated to the
        /// user.
        /// </summary>
        [DefaultValue((short)5)]
        [BrowsableAttribute(true)]
        public new TOutlineStyle OutlineStyle
        {
            // Like the other properties here, OutlineStyle only forwards to the base class. Its
            // DefaultValue attribute marks which value property browsers treat as the default.
            get
            {
                return base.OutlineStyle;
            }
            
            set
            {
                base.OutlineStyle = value;
            }
        }

        /// <summary>
        /// MethodImplOptions.Synchronized makes each such accessor hold the instance's lock while
        /// it runs. These get_ and set_ methods therefore serialize with one another and with the
        /// synchronized event add and remove accessors on the same object.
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

        /// <summary>
        /// Adding or removing a handler goes through the base event, so a handler added through
        /// this event can be removed through the base class's event and the other way round.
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

        /// <summary>
        /// Same forwarding as OnExpand, for collapse notifications, with both accessors
        /// synchronized on the instance.
        /// </summary>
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
        
        /// <summary>
        /// Determines the operational bevaior of the outline, such as how
        /// items are dragged and what events are generated.
        /// </summary>
        [DefaultValue((short)3)]
        [BrowsableAttribute(true)]
        public new TOutlineOptions Options
        {
            // Forwards to the inherited Options with no checks of its own, so the base setter is
            // the only place a value can be rejected or adjusted.
            get
            {
                return base.Options;
            }
            
            set
            {
                base.Options = value;
            }
        }
        
        /// <summary>
        /// Indicates whether items in the outline are created view a call to
        /// OnDrawItem, whether each item has a line drawn connecting its
        /// children, and whether the outline is created with a check box or as
        /// a tree view.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValue((short)0)]
        public new TOutlineType Style
        {
            // Style is stored by the base class; switching it here changes the base value
            // directly.
            get
            {
                return base.Style;
            }
            
            set
            {
                base.Style = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public new int ItemHeight
        {
            get
            {
                return base.ItemHeight;
            }
            
            set
            {
                base.ItemHeight = value;
            }
        }
        
        /// <summary>
        /// Occurs when an item is drawn by the outliner if otOwnerDrawVariable
        /// or otOwnerDrawFixed is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDrawItemEvent get_OnDrawItem()
        {
            return base.get_OnDrawItem();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDrawItem(TDrawItemEvent Value)
        {
            base.set_OnDrawItem(Value);
        }

        /// <summary>
        /// Declared new over the base OnDrawItem, yet subscribing here still adds the handler to
        /// the base event, so both views see the same handlers.
        /// </summary>
        public new event TDrawItemEvent OnDrawItem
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

        [DefaultValue((short)0)]
        [BrowsableAttribute(true)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }
            
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// The get_, set_ and stored_ methods for Enabled, Font, Color, Ctl3D, Visible and ShowHint
        /// forward one to one. Each stored_ method returns the base class's answer unchanged.
        /// </summary>
        [SpecialName]
        public new bool get_Enabled()
        {
            return base.Enabled;
        }

        [SpecialName]
        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        /// <summary>
        /// Returns the inherited stored_Enabled result without alteration, so any rule about
        /// whether Enabled is stored lives in the base.
        /// </summary>
        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        [SpecialName]
        public new TFont get_Font()
        {
            return base.Font;
        }

        [SpecialName]
        public new void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public new bool stored_Font()
        {
            return base.stored_Font();
        }

        [SpecialName]
        public new TColor get_Color()
        {
            return base.Color;
        }

        [SpecialName]
        public new void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public new bool stored_Color()
        {
            return base.stored_Color();
        }

        [DefaultValue((short)0)]
        [BrowsableAttribute(true)]
        public new bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            
            set
            {
                base.ParentColor = value;
            }
        }
        
        /// <summary>
        /// Determines whether the parent's Ctl3D property alters the
        /// appearance of this control. For a component that is not inside a
        /// component, the default value is True.
        /// </summary>
        [DefaultValue((short)(-1))]
        [BrowsableAttribute(true)]
        public new bool ParentCtl3D
        {
            get
            {
                return base.ParentCtl3D;
            }
            
            set
            {
                base.ParentCtl3D = value;
            }
        }

        [SpecialName]
        public new bool get_Ctl3D()
        {
            return base.Ctl3D;
        }

        [SpecialName]
        public new void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public new bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }
        
        [DefaultValue((short)(-1))]
        [BrowsableAttribute(true)]
        public new TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }
            
            set
            {
                base.TabOrder = value;
            }
        }
        
        [DefaultValue((short)(-1))]
        [BrowsableAttribute(true)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            
            set
            {
                base.TabStop = value;
            }
        }

        [SpecialName]
        public new bool get_Visible()
        {
            return base.Visible;
        }

        [SpecialName]
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Unlike the other property triples, the OnClick accessors are synchronized,
        /// stored_OnClick included.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }
        
        [DefaultValue((short)0)]
        [BrowsableAttribute(true)]
        public new TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            
            set
            {
                base.DragMode = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValue((short)0)]
        public new TDragKind DragKind
        {
            get
            {
                return base.DragKind;
            }
            
            set
            {
                base.DragKind = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValue((short)(-12))]
        public new TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }
            
            set
            {
                base.DragCursor = value;
            }
        }

        /// <summary>
        /// The drag, dock, focus, mouse and key handlers that follow are exposed as synchronized
        /// get_ and set_ pairs that call the matching base methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        /// <summary>
        /// OnEndDock uses TEndDragEvent, the same handler type as OnEndDrag.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown()
        {
            return base.get_OnKeyDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyPressEvent get_OnKeyPress()
        {
            return base.get_OnKeyPress();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyUp()
        {
            return base.get_OnKeyUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }
        
        /// <summary>Creates a C++ style border around a control</summary>
        [DefaultValue((short)1)]
        [BrowsableAttribute(true)]
        public new Elrevia.Vcl.Forms.TBorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            
            set
            {
                base.BorderStyle = value;
            }
        }
        
        /// <summary>
        /// Contains the character to be used to separate items in the outline.
        /// </summary>
        [BrowsableAttribute(true)]
        public new string ItemSeparator
        {
            // Forwards the separator string to the base class; unlike most properties here, it
            // carries no DefaultValue attribute.
            get
            {
                return base.ItemSeparator;
            }
            
            set
            {
                base.ItemSeparator = value;
            }
        }

        /// <summary>
        /// Bitmap accessors call the base get_ and set_ methods rather than base properties, and
        /// pass the bitmap object through as given.
        /// </summary>
        [SpecialName]
        public new TBitmap get_PicturePlus()
        {
            return base.get_PicturePlus();
        }

        [SpecialName]
        public new void set_PicturePlus(TBitmap Value)
        {
            base.set_PicturePlus(Value);
        }

        /// <summary>
        /// As with the other stored_ methods, the base class's result is returned unchanged.
        /// </summary>
        public new bool stored_PicturePlus()
        {
            return base.stored_PicturePlus();
        }

        [SpecialName]
        public new TBitmap get_PictureMinus()
        {
            return base.get_PictureMinus();
        }

        [SpecialName]
        public new void set_PictureMinus(TBitmap Value)
        {
            base.set_PictureMinus(Value);
        }

        public new bool stored_PictureMinus()
        {
            return base.stored_PictureMinus();
        }

        [SpecialName]
        public new TBitmap get_PictureOpen()
        {
            return base.get_PictureOpen();
        }

        [SpecialName]
        public new void set_PictureOpen(TBitmap Value)
        {
            base.set_PictureOpen(Value);
        }

        public new bool stored_PictureOpen()
        {
            return base.stored_PictureOpen();
        }

        [SpecialName]
        public new TBitmap get_PictureClosed()
        {
            return base.get_PictureClosed();
        }

        [SpecialName]
        public new void set_PictureClosed(TBitmap Value)
        {
            base.set_PictureClosed(Value);
        }

        public new bool stored_PictureClosed()
        {
            return base.stored_PictureClosed();
        }

        [SpecialName]
        public new TBitmap get_PictureLeaf()
        {
            return base.get_PictureLeaf();
        }

        [SpecialName]
        public new void set_PictureLeaf(TBitmap Value)
        {
            base.set_PictureLeaf(Value);
        }

        public new bool stored_PictureLeaf()
        {
            return base.stored_PictureLeaf();
        }
        
        /// <summary>
        /// Allows the component to ignore limitations imposed by properties in
        /// its parent container by using its own settings.
        /// </summary>
        [DefaultValue((short)(-1))]
        [BrowsableAttribute(true)]
        public new bool ParentFont
        {
            // ParentFont forwards to the base property, like Font, which is exposed through its
            // own get_, set_ and stored_ methods.
            get
            {
                return base.ParentFont;
            }
            
            set
            {
                base.ParentFont = value;
            }
        }
        
        /// <summary>
        /// Determines whether the parent's ShowHint property alters the value
        /// of this component's ShowHint. For a component that is not inside a
        /// container, the default value is True.
        /// </summary>
        [DefaultValue((short)(-1))]
        [BrowsableAttribute(true)]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            
            set
            {
                base.ParentShowHint = value;
            }
        }

        [SpecialName]
        public new bool get_ShowHint()
        {
            return base.ShowHint;
        }

        [SpecialName]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        
        /// <summary>
        /// PopupMenu has no DefaultValue attribute; reading and assigning both go to the base
        /// property.
        /// </summary>
        [BrowsableAttribute(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            
            set
            {
                base.PopupMenu = value;
            }
        }
        
        /// <summary>
        /// ScrollBars forwards to the inherited property; its DefaultValue attribute is given as a
        /// short, like the others in this class.
        /// </summary>
        [DefaultValue((short)3)]
        [BrowsableAttribute(true)]
        public new TScrollStyle ScrollBars
        {
            get
            {
                return base.ScrollBars;
            }
            
            set
            {
                base.ScrollBars = value;
            }
        }

        /// <summary>
        /// The context-popup handler is exposed like the mouse and key handlers, as a synchronized
        /// get_ and set_ pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        
        #region Constructors

        /// <summary>
        /// Passes the owner to the inherited constructor. The body adds nothing, so the control's
        /// initial state comes entirely from the base constructor.
        /// </summary>
        public TOutline(Component AOwner) : 
                base(AOwner)
        {
        }

		/// <summary>
		/// As in TOutlineStrings, makes sure Unit's type initializer has run before TOutline is
		/// first used.
		/// </summary>
		static TOutline()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        #endregion
    }
}
