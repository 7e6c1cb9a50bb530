/*
 * Republishes the members that TDrawGrid inherits from TCustomDrawGrid so that designers and
 * property browsers can reach them. Every property, stored_ method, handler accessor and event
 * declared on TDrawGrid forwards to the matching base member and keeps no state of its own.
 * Browsable and DefaultValue attributes are added to many of the properties, and
 * MethodImplOptions.Synchronized locks are added to the handler members. The nested rq class holds
 * one static instance that can build a TDrawGrid for a given owner, and links itself to
 * TCustomDrawGrid.rp.cwh. Static constructors chain, so touching rq runs TDrawGrid's initializer,
 * and that in turn runs Unit's.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Grids
{
    /// <summary>
    /// Declares no fields. Every member hides its base counterpart with new instead of overriding
    /// it, so a caller holding a TCustomDrawGrid reference reaches the base member directly and
    /// skips these attributes and locks. Since each body only forwards, both routes read and write
    /// the same underlying state.
    /// </summary>
    public class TDrawGrid : TCustomDrawGrid
    {
        /// <summary>
        /// Browsable(true) lists the property in property browsers. DefaultValue gives designer
        /// serialization a value to compare against, so a value equal to it need not be written
        /// out. The setter passes the value to base untouched, so any validation or relayout
        /// happens there.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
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
        /// Has no attributes here. Whether it gets persisted is left to stored_Anchors below and to
        /// base.
        /// </summary>
        public new TAnchors Anchors
        {
            get
            {
                return base.Anchors;
            }
            set
            {
                base.Anchors = value;
            }
        }
        
        /// <summary>
        /// Returns exactly what base.stored_Anchors reports. It is declared new, so a call through
        /// a base-typed reference lands on the base method and gets the same answer.
        /// </summary>
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        
        /// <summary>
        /// The type carries its full namespace, so it binds to the TBiDiMode in Elrevia.Vcl.Classes
        /// even if another imported namespace also declares a type of that name.
        /// </summary>
        public new Elrevia.Vcl.Classes.TBiDiMode BiDiMode
        {
            get
            {
                return base.BiDiMode;
            }
            set
            {
                base.BiDiMode = value;
            }
        }
        
        /// <summary>
        /// Only forwards to base, with no lock, as do the other stored_ methods for plain
        /// properties in this class.
        /// </summary>
        public new bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }
        
        /// <summary>
        /// Both reads and writes go straight through, so the border value seen here is always the
        /// one base holds.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public new TBorderStyle BorderStyle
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
        /// Has no DefaultValue. stored_Color below forwards base's own decision instead.
        /// </summary>
        public new TColor Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
            }
        }
        
        public new bool stored_Color()
        {
            return base.stored_Color();
        }
        
        /// <summary>
        /// The setter adds no clamp. A value such as 0 or -1 reaches base.ColCount unchanged, and
        /// base alone decides whether to accept it, adjust it or throw.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(5)]
        public new int ColCount
        {
            get
            {
                return base.ColCount;
            }
            set
            {
                base.ColCount = value;
            }
        }
        
        /// <summary>
        /// Browsable but has no DefaultValue, so a designer gets no default from this attribute to
        /// compare the current constraints against.
        /// </summary>
        [Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            // Applies InAttribute to the setter's implicit value parameter, which marshaling reads
            // as an in-only argument. The body only hands the reference to base.
            [param: In]
            set
            {
                base.Constraints = value;
            }
        }
        
        /// <summary>
        /// A plain forwarding pair. stored_Ctl3D below carries its persistence answer from base.
        /// </summary>
        public new bool Ctl3D
        {
            get
            {
                return base.Ctl3D;
            }
            set
            {
                base.Ctl3D = value;
            }
        }
        
        public new bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }
        
        /// <summary>
        /// 64 is the declared designer default. Changing the width, and any effect on columns
        /// already laid out, is handled entirely by base.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(64)]
        public new int DefaultColWidth
        {
            get
            {
                return base.DefaultColWidth;
            }
            set
            {
                base.DefaultColWidth = value;
            }
        }
        
        /// <summary>
        /// 24 is the declared designer default for row height, and the setter forwards unchanged
        /// like DefaultColWidth above.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(24)]
        public new int DefaultRowHeight
        {
            get
            {
                return base.DefaultRowHeight;
            }
            set
            {
                base.DefaultRowHeight = value;
            }
        }
        
        /// <summary>
        /// What this flag switches in painting is decided by base. This property only passes the
        /// value through.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool DefaultDrawing
        {
            get
            {
                return base.DefaultDrawing;
            }
            set
            {
                base.DefaultDrawing = value;
            }
        }
        
        /// <summary>
        /// Read and written on base, so a change through either reference type is visible through
        /// the other.
        /// </summary>
        [Browsable(true)]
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
        
        [Browsable(true)]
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
        
        [Browsable(true)]
        [DefaultValue((short)0)]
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
        
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }
        
        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        
        /// <summary>
        /// The declared default is passed to DefaultValue as a raw number, and the getter and
        /// setter forward to base unchanged.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(-16777201)]
        public new TColor FixedColor
        {
            get
            {
                return base.FixedColor;
            }
            set
            {
                base.FixedColor = value;
            }
        }
        
        /// <summary>
        /// Nothing here keeps FixedCols below ColCount. For example, setting FixedCols to 3 while
        /// ColCount is 2 passes 3 to base as-is, and base decides the outcome.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        public new int FixedCols
        {
            get
            {
                return base.FixedCols;
            }
            set
            {
                base.FixedCols = value;
            }
        }
        
        /// <summary>
        /// Forwarded like ColCount. No check against FixedRows is made at this level.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(5)]
        public new int RowCount
        {
            get
            {
                return base.RowCount;
            }
            set
            {
                base.RowCount = value;
            }
        }
        
        /// <summary>
        /// As with FixedCols, any relation to RowCount is enforced, if at all, by base.FixedRows.
        /// </summary>
        [DefaultValue(1)]
        [Browsable(true)]
        public new int FixedRows
        {
            get
            {
                return base.FixedRows;
            }
            set
            {
                base.FixedRows = value;
            }
        }
        
        /// <summary>
        /// Assigning forwards the reference to base, and whatever base does with the given font
        /// object is outside this class.
        /// </summary>
        public new TFont Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        
        public new bool stored_Font()
        {
            return base.stored_Font();
        }
        
        /// <summary>
        /// No range check happens here. A width of 0 or a negative width reaches base unchanged.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        public new int GridLineWidth
        {
            get
            {
                return base.GridLineWidth;
            }
            set
            {
                base.GridLineWidth = value;
            }
        }
        
        /// <summary>
        /// An assignment replaces the whole Options value held by base. To change one option, read
        /// the current value, adjust it and assign the result back.
        /// </summary>
        [DefaultValue((short)31)]
        [Browsable(true)]
        public new TGridOptions Options
        {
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
        /// Forwarded. How the parent's setting combines with BiDiMode is handled in base.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentBiDiMode
        {
            get
            {
                return base.ParentBiDiMode;
            }
            set
            {
                base.ParentBiDiMode = value;
            }
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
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
        
        [Browsable(true)]
        [DefaultValue((short)(-1))]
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
        
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set
            {
                base.ParentFont = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue((short)(-1))]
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
        
        /// <summary>
        /// A null assignment is forwarded to base as null. No check is made here.
        /// </summary>
        [Browsable(true)]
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
        /// Forwarded. Any scroll bar recreation that a change causes happens in base.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)3)]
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
        
        public new bool ShowHint
        {
            get
            {
                return base.ShowHint;
            }
            set
            {
                base.ShowHint = value;
            }
        }
        
        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        
        /// <summary>
        /// Forwarded like the other layout properties. Ordering among sibling controls is kept by
        /// base.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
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
        
        /// <summary>
        /// stored_Visible below forwards base's persistence answer for this property.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }
        
        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }
        
        /// <summary>
        /// Read-only at this level because no setter is declared, so assignment through a TDrawGrid
        /// reference does not compile. Each read asks base again, and nothing is cached here.
        /// </summary>
        [Browsable(true)]
        public new int VisibleColCount
        {
            get
            {
                return base.VisibleColCount;
            }
        }
        
        /// <summary>
        /// Like VisibleColCount, Browsable shows it in property browsers even though it cannot be
        /// set through this class.
        /// </summary>
        [Browsable(true)]
        public new int VisibleRowCount
        {
            get
            {
                return base.VisibleRowCount;
            }
        }
        
        /// <summary>
        /// Synchronized makes the call hold a Monitor lock on this grid instance, so concurrent
        /// callers on different threads run the accessor one at a time. Monitor is reentrant, so a
        /// base member that locks the same instance does not deadlock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }
        
        /// <summary>
        /// Goes through base.set_OnClick, a separate path from += on the OnClick event below. How
        /// the two interact is decided by base.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }
        
        /// <summary>
        /// Unlike stored_Anchors and the other stored_ methods for plain properties, this one holds
        /// the instance lock while it asks base.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }
        
        /// <summary>
        /// Subscriptions are forwarded to the base event, so handlers live in base's storage. A
        /// handler added through a TDrawGrid reference can be removed through a TCustomDrawGrid
        /// reference and the reverse. Both accessors run under this instance's lock.
        /// </summary>
        public new event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnClick -= value;
            }
        }
        
        /// <summary>
        /// Same locked forwarding pattern as get_OnClick, for the column-moved handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMovedEvent get_OnColumnMoved()
        {
            return base.get_OnColumnMoved();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnColumnMoved(TMovedEvent Value)
        {
            base.set_OnColumnMoved(Value);
        }
        
        /// <summary>
        /// Adding and removing go to base.OnColumnMoved while holding this instance's lock.
        /// </summary>
        public new event TMovedEvent OnColumnMoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnColumnMoved += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnColumnMoved -= value;
            }
        }
        
        /// <summary>
        /// Returns base's current context-popup handler under the instance lock.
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
        
        /// <summary>
        /// Forwarded subscription. Handlers are stored and invoked by base.
        /// </summary>
        public new event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnContextPopup += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnContextPopup -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }
        
        /// <summary>
        /// Double-click handlers are added and removed on base.OnDblClick under the instance lock.
        /// </summary>
        public new event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDblClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDblClick -= value;
            }
        }
        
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
        
        /// <summary>
        /// Forwards drop-handler subscriptions to base, which decides when they run.
        /// </summary>
        public new event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragDrop += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragDrop -= value;
            }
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
        /// Forwards drag-over subscriptions to base. Any accept result the handlers produce is read
        /// by base, not here.
        /// </summary>
        public new event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragOver += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragOver -= value;
            }
        }
        
        /// <summary>
        /// Returns the cell-painting handler held by base under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDrawCellEvent get_OnDrawCell()
        {
            return base.get_OnDrawCell();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDrawCell(TDrawCellEvent Value)
        {
            base.set_OnDrawCell(Value);
        }
        
        /// <summary>
        /// Cell-drawing handlers end up on base.OnDrawCell. Whether they run alongside default
        /// drawing depends on base and on DefaultDrawing.
        /// </summary>
        public new event TDrawCellEvent OnDrawCell
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDrawCell += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDrawCell -= value;
            }
        }
        
        /// <summary>
        /// Uses TEndDragEvent for the dock-ending handler, the same delegate type as OnEndDrag
        /// below.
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
        
        /// <summary>
        /// Subscriptions go to base.OnEndDock under the instance lock.
        /// </summary>
        public new event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDock -= value;
            }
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
        
        /// <summary>
        /// Forwarded drag-end subscriptions, each one locked on this instance.
        /// </summary>
        public new event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDrag -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }
        
        /// <summary>
        /// Focus-enter handlers are stored on base.OnEnter.
        /// </summary>
        public new event TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEnter += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEnter -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }
        
        /// <summary>
        /// Focus-exit handlers are stored on base.OnExit.
        /// </summary>
        public new event TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnExit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExit -= value;
            }
        }
        
        /// <summary>
        /// Edit-mask and edit-text handlers share the TGetEditEvent delegate type but are forwarded
        /// to separate base members.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TGetEditEvent get_OnGetEditMask()
        {
            return base.get_OnGetEditMask();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetEditMask(TGetEditEvent Value)
        {
            base.set_OnGetEditMask(Value);
        }
        
        public new event TGetEditEvent OnGetEditMask
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetEditMask += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetEditMask -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TGetEditEvent get_OnGetEditText()
        {
            return base.get_OnGetEditText();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetEditText(TGetEditEvent Value)
        {
            base.set_OnGetEditText(Value);
        }
        
        /// <summary>
        /// Subscriptions go to base.OnGetEditText under the instance lock.
        /// </summary>
        public new event TGetEditEvent OnGetEditText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetEditText += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetEditText -= value;
            }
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
        
        /// <summary>
        /// Key-down handlers are forwarded to base, which raises them.
        /// </summary>
        public new event TKeyEvent OnKeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyDown -= value;
            }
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
        
        /// <summary>
        /// TKeyPressEvent differs from the TKeyEvent type used for key-down and key-up, and it is
        /// forwarded the same way.
        /// </summary>
        public new event TKeyPressEvent OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyPress += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyPress -= value;
            }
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
        
        /// <summary>
        /// Key-up subscriptions go to base.OnKeyUp under the instance lock.
        /// </summary>
        public new event TKeyEvent OnKeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyUp -= value;
            }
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
        
        /// <summary>
        /// Mouse-down and mouse-up share TMouseEvent and forward to separate base members.
        /// Mouse-move uses TMouseMoveEvent.
        /// </summary>
        public new event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseDown -= value;
            }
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
        
        public new event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseMove += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseMove -= value;
            }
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
        
        public new event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseUp -= value;
            }
        }
        
        /// <summary>
        /// Reads base.OnMouseWheelDown as a member value rather than through a get_ method as the
        /// other handlers do. The base. prefix is needed because the bare name here resolves to the
        /// event declared just below, which can only appear with += or -=.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            return base.OnMouseWheelDown;
        }
        
        /// <summary>
        /// Plain assignment compiles only if base.OnMouseWheelDown is an assignable member rather
        /// than an event seen from a derived class. So this replaces the whole stored delegate, and
        /// a null Value clears it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelDown = Value;
        }
        
        /// <summary>
        /// On an assignable delegate member, += reads the current value, combines it with value
        /// through Delegate.Combine and writes the result back. -= does the same with
        /// Delegate.Remove. With handlers A and B added, removing A leaves B, and removing a
        /// handler never added leaves the value unchanged. The instance lock keeps each
        /// read-combine-write step from interleaving with another locked member on this grid.
        /// </summary>
        public new event TMouseWheelUpDownEvent OnMouseWheelDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseWheelDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseWheelDown -= value;
            }
        }
        
        /// <summary>
        /// Same direct-member access as get_OnMouseWheelDown, for wheel-up.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            return base.OnMouseWheelUp;
        }
        
        /// <summary>
        /// Replaces base's wheel-up delegate outright, so handlers added earlier with += are
        /// dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelUp = Value;
        }
        
        /// <summary>
        /// As with OnMouseWheelDown, += and -= read, combine or remove, and write back
        /// base.OnMouseWheelUp under the instance lock.
        /// </summary>
        public new event TMouseWheelUpDownEvent OnMouseWheelUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseWheelUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseWheelUp -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMovedEvent get_OnRowMoved()
        {
            return base.get_OnRowMoved();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnRowMoved(TMovedEvent Value)
        {
            base.set_OnRowMoved(Value);
        }
        
        /// <summary>
        /// Row-moved handlers share TMovedEvent with OnColumnMoved but are forwarded to
        /// base.OnRowMoved.
        /// </summary>
        public new event TMovedEvent OnRowMoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnRowMoved += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnRowMoved -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TSelectCellEvent get_OnSelectCell()
        {
            return base.get_OnSelectCell();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnSelectCell(TSelectCellEvent Value)
        {
            base.set_OnSelectCell(Value);
        }
        
        /// <summary>
        /// Cell-selection handlers are forwarded to base. Any veto they signal is read by base.
        /// </summary>
        public new event TSelectCellEvent OnSelectCell
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnSelectCell += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnSelectCell -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TSetEditEvent get_OnSetEditText()
        {
            return base.get_OnSetEditText();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnSetEditText(TSetEditEvent Value)
        {
            base.set_OnSetEditText(Value);
        }
        
        /// <summary>
        /// TSetEditEvent handlers are forwarded to base.OnSetEditText under the instance lock.
        /// </summary>
        public new event TSetEditEvent OnSetEditText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnSetEditText += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnSetEditText -= value;
            }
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
        
        /// <summary>
        /// Dock-start handlers are forwarded to base.OnStartDock.
        /// </summary>
        public new event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDock -= value;
            }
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
        
        /// <summary>
        /// Drag-start handlers are forwarded to base.OnStartDrag.
        /// </summary>
        public new event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDrag -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnTopLeftChanged()
        {
            return base.get_OnTopLeftChanged();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnTopLeftChanged(TNotifyEvent Value)
        {
            base.set_OnTopLeftChanged(Value);
        }
        
        /// <summary>
        /// Top-left-change handlers are forwarded to base, which decides when the visible origin
        /// counts as changed.
        /// </summary>
        public new event TNotifyEvent OnTopLeftChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnTopLeftChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnTopLeftChanged -= value;
            }
        }
        
        /// <summary>
        /// Passes AOwner to the TCustomDrawGrid constructor unchanged, so any handling of a null
        /// owner belongs to base. No extra initialization follows.
        /// </summary>
        public TDrawGrid(Component AOwner) : base(AOwner)
        {
        }
        /// <summary>
        /// Runs once, before the first instance is built or a static member is used, so Unit is
        /// initialized before any TDrawGrid exists.
        /// </summary>
        static TDrawGrid()
        {
            // RunClassConstructor runs Unit's type initializer if it has not run yet. Later calls
            // do nothing, so repeated triggering is harmless.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// ComVisible(false) keeps the class out of COM type exposure, and CLSCompliant(false)
        /// stops CLS-compliance checks from flagging its member names.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class rq : TCustomDrawGrid.rp
        {
            /// <summary>
            /// Holds the one instance that the static constructor creates. The new modifier hides
            /// any same-named static member inherited from TCustomDrawGrid.rp when it is accessed
            /// through rq.
            /// </summary>
            static public new rq cwi;
            
            /// <summary>
            /// Builds and returns a fresh TDrawGrid owned by AOwner on every call. The return type
            /// is object, so callers cast the result to use it as a grid.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TDrawGrid(AOwner);
            }
            /// <summary>
            /// Assigns cwi first and then forces TDrawGrid's type initializer. Any code that
            /// reaches rq therefore also gets Unit initialized through TDrawGrid's own static
            /// constructor.
            /// </summary>
            static rq()
            {
                cwi = new rq();
                RuntimeHelpers.RunClassConstructor(typeof(TDrawGrid).TypeHandle);
            }
            /// <summary>
            /// Records which concrete grid type this object stands for and links it to its parent's
            /// counterpart.
            /// </summary>
            public rq()
            {
                // The stored handle is TDrawGrid's, matching the type that the factory method
                // above creates.
                FInstanceTypeHandle = typeof(TDrawGrid).TypeHandle;
                // Reading TCustomDrawGrid.rp.cwh makes sure that type's static initialization has
                // run no later than this read, so the link is taken after the parent's setup.
                FClassParent = TCustomDrawGrid.rp.cwh;
            }
        }
    }
}
