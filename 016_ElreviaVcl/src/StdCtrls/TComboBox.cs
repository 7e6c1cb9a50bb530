/*
 * Presents TCustomComboBox as TComboBox by re-declaring inherited properties, accessor methods,
 * stored_ checks and events with `new`. Each of these forwards straight to the matching base
 * member, so this type adds design-time attributes such as Browsable(true) and DefaultValue but no
 * behaviour of its own. The nested pj type describes the class: its static constructor builds one
 * pj, stores it in cud and then forces TComboBox's static constructor, which in turn forces
 * Unit's. That pj records TComboBox's type handle and the value TCustomComboBox.lr.cqo, and its
 * override creates new TComboBox instances for a given owner. The event accessors and the
 * get_/set_ pairs for events hold the lock on the instance while they forward.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using System.Drawing;
namespace Elrevia.Vcl.StdCtrls
{
	/// <summary>
/// type TComboBox
/// </summary>
	public partial class TComboBox : TCustomComboBox
	{
	    /// <summary>
	    /// Sets up no fields of its own; its only job is to force Unit's type initialization before
	    /// TComboBox is used.
	    /// </summary>
	    static TComboBox()
	    {

	#region Implementation section
		// RunClassConstructor runs Unit's static constructor at most once per application domain,
		// so Unit's static state is ready before the first TComboBox instance or static member is
		// used; if it already ran, this call does nothing.
		RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	#endregion
	    }

	    /// <summary>
	    /// public constructor
	    /// </summary>
	    public TComboBox(Component AOwner) : base(AOwner)
	    {
	    }

	    [CLSCompliant(false)]
	    [ComVisible(false)]
	    public partial class pj : TCustomComboBox.lr
	    {
	        /// <summary>
	        /// Fills in the descriptor fields; the static constructor below creates the instance
	        /// that is kept in cud.
	        /// </summary>
	        public pj()
	        {
	            // The handle is TComboBox's, not pj's, so the descriptor identifies the control
	            // class it creates rather than itself.
	            FInstanceTypeHandle = typeof(TComboBox).TypeHandle;
	            // FClassParent receives whatever TCustomComboBox.lr.cqo holds at the moment this
	            // instance is built; the code here reads it once and does not read it again later.
	            FClassParent = TCustomComboBox.lr.cqo;
	        }

	        /// <summary>
	        /// Order matters: cud is assigned before TComboBox's static constructor is forced, so
	        /// if that chain (TComboBox, then Unit) has not run yet, it runs with cud already set.
	        /// </summary>
	        static pj()
	        {
	            // Creating the instance runs the constructor above first, so the type handle and
	            // FClassParent are already filled in when cud receives it.
	            cud = new TComboBox.pj();
	            // Forces TComboBox's static constructor and, through it, Unit's; if both already
	            // ran, this is a no-op.
	            RuntimeHelpers.RunClassConstructor(typeof(TComboBox).TypeHandle);
	        }

	        
	        /// <summary>
	        /// creates a TComboBox owned by AOwner
	        /// </summary>
	        public override object __n44d8890f883820620ec58307(Component AOwner)
	        {
	            // Each call returns a new control, and AOwner is handed unchanged to the TComboBox
	            // constructor, which passes it on to TCustomComboBox. Because this member
	            // overrides the lr one, a caller that invokes it through a TCustomComboBox.lr
	            // reference pointing at this pj gets a TComboBox.
	            return new TComboBox(AOwner);
	        }
	    }

	    #region Published properties
	    /// <summary>
	    /// Every published property below follows one pattern: a `new` member hides the inherited
	    /// one, and its getter and setter call base directly. Hiding is not overriding, so code
	    /// holding a TCustomComboBox reference reaches the base member and skips these wrappers.
	    /// Because the wrappers only forward, the value is the same either way; only the attributes
	    /// seen by tools differ. DefaultValue stores a short here, such as -1 or 0, even on bool
	    /// properties; this code never reads it.
	    /// </summary>
	    [DefaultValueAttribute((short)-1)]
	    [Browsable(true)]
	    public new bool AutoComplete
	    {
	        get => base.AutoComplete;
	        set => base.AutoComplete = value;
	    }

	    /// <summary>
	    /// The base delay is unsigned, while this property exposes it as int, so every read and
	    /// write goes through a cast.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValueAttribute(500)]
	    public new int AutoCompleteDelay
	    {
	        get => (int)base.AutoCompleteDelay;
	        // In C#'s default unchecked context, setting -1 stores 4294967295 in the base. If the
	        // base keeps that value as given, the getter's (int) cast turns it back into -1.
	        // Values from 0 to int.MaxValue, such as the default 500, pass through unchanged.
	        set => base.AutoCompleteDelay = (uint)value;
	    }

	    [DefaultValueAttribute((short)0)]
	    [Browsable(true)]
	    public new bool AutoDropDown
	    {
	        get => base.AutoDropDown;
	        set => base.AutoDropDown = value;
	    }

	    [DefaultValueAttribute((short)0)]
	    [Browsable(true)]
	    public new bool AutoCloseUp
	    {
	        get => base.AutoCloseUp;
	        set => base.AutoCloseUp = value;
	    }

	    [Browsable(true)]
	    [DefaultValueAttribute((short)15)]
	    public new TBevelEdges BevelEdges
	    {
	        get => base.BevelEdges;
	        // The In attribute only adds marshaling metadata to the value parameter; for this
	        // direct managed call to the base setter it changes nothing.
	        [param: In]
	        set => base.BevelEdges = value;
	    }

	    [Browsable(true)]
	    [DefaultValueAttribute((short)2)]
	    public new TBevelCut BevelInner
	    {
	        get => base.BevelInner;
	        [param: In]
	        set => base.BevelInner = value;
	    }

	    [Browsable(true)]
	    [DefaultValueAttribute((short)0)]
	    public new TBevelKind BevelKind
	    {
	        get => base.BevelKind;
	        [param: In]
	        set => base.BevelKind = value;
	    }

	    [Browsable(true)]
	    [DefaultValueAttribute((short)1)]
	    public new TBevelCut BevelOuter
	    {
	        get => base.BevelOuter;
	        [param: In]
	        set => base.BevelOuter = value;
	    }

	    [DefaultValueAttribute((short)0)]
	    [Browsable(true)]
	    public new TComboBoxStyle Style
	    {
	        get => base.Style;
	        set => base.Style = value;
	    }

	    [DefaultValueAttribute((short)3)]
	    [Browsable(true)]
	    public new TImeMode ImeMode
	    {
	        get => base.ImeMode;
	        set => base.ImeMode = value;
	    }

	    /// <summary>
	    /// TImeName is placed on the property, on the getter's return value and on the setter's
	    /// parameter, so a tool reading any of the three sees the same marker. The string itself
	    /// passes to and from base unchanged, null included.
	    /// </summary>
	    [TImeName]
	    [Browsable(true)]
	    public new string ImeName
	    {
	        [return: TImeName]
	        get => base.ImeName;
	        [param: TImeName]
	        set => base.ImeName = value;
	    }

	    /// <summary>
	    /// Of the published properties, only ItemHeight, ImeName, PopupMenu, Text, Constraints and
	    /// Items carry no DefaultValue, so tools get no default from this class for them.
	    /// </summary>
	    [Browsable(true)]
	    public new int ItemHeight
	    {
	        get => base.ItemHeight;
	        set => base.ItemHeight = value;
	    }

	    /// <summary>
	    /// No range check happens here: -1, the recorded default, or an index past the item count
	    /// is passed straight to base.ItemIndex, and the base decides how to handle it.
	    /// </summary>
	    [Browsable(true), DefaultValueAttribute(-1)]
	    public new int ItemIndex
	    {
	        get => base.ItemIndex;
	        [param: In]
	        set => base.ItemIndex = value;
	    }

	    /// <summary>
	    /// The default of 0 is metadata only; no bound check happens here, so a negative length
	    /// reaches base.MaxLength as given.
	    /// </summary>
	    [DefaultValueAttribute(0)]
	    [Browsable(true)]
	    public new int MaxLength
	    {
	        get => base.MaxLength;
	        set => base.MaxLength = value;
	    }

	    [Browsable(true), DefaultValueAttribute((short)-1)]
	    public new bool ParentBiDiMode
	    {
	        get => base.ParentBiDiMode;
	        set => base.ParentBiDiMode = value;
	    }

	    [Browsable(true), DefaultValueAttribute((short)0)]
	    public new bool ParentColor
	    {
	        get => base.ParentColor;
	        set => base.ParentColor = value;
	    }

	    [Browsable(true), DefaultValueAttribute((short)-1)]
	    public new bool ParentCtl3D
	    {
	        get => base.ParentCtl3D;
	        set => base.ParentCtl3D = value;
	    }

	    [Browsable(true), DefaultValueAttribute((short)-1)]
	    public new bool ParentFont
	    {
	        get => base.ParentFont;
	        set => base.ParentFont = value;
	    }

	    [DefaultValueAttribute((short)-1)]
	    [Browsable(true)]
	    public new bool ParentShowHint
	    {
	        get => base.ParentShowHint;
	        set => base.ParentShowHint = value;
	    }

	    [Browsable(true)]
	    public new TPopupMenu PopupMenu
	    {
	        get => base.PopupMenu;
	        set => base.PopupMenu = value;
	    }

	    [Browsable(true), DefaultValueAttribute((short)0)]
	    public new bool Sorted
	    {
	        get => base.Sorted;
	        set => base.Sorted = value;
	    }

	    [DefaultValueAttribute((short)-1)]
	    [Browsable(true)]
	    public new TTabOrder TabOrder
	    {
	        get => base.TabOrder;
	        set => base.TabOrder = value;
	    }

	    [Browsable(true), DefaultValueAttribute((short)-1)]
	    public new bool TabStop
	    {
	        get => base.TabStop;
	        set => base.TabStop = value;
	    }

	    /// <summary>
	    /// TCaption marks the property, the getter's return value and the setter's parameter.
	    /// Assignments go straight to base.Text, so any reaction to new text happens in base code,
	    /// not here.
	    /// </summary>
	    [Browsable(true)]
	    [TCaption]
	    public new string Text
	    {
	        [return: TCaption]
	        get => base.Text;
	        [param: TCaption, In]
	        set => base.Text = value;
	    }


	    [DefaultValueAttribute((short)-12)]
	    [Browsable(true)]
	    public new TCursor DragCursor
	    {
	        get => base.DragCursor;
	        set => base.DragCursor = value;
	    }

	    [Browsable(true), DefaultValueAttribute((short)0)]
	    public new TDragKind DragKind
	    {
	        get => base.DragKind;
	        set => base.DragKind = value;
	    }

	    [Browsable(true)]
	    [DefaultValueAttribute((short)0)]
	    public new TDragMode DragMode
	    {
	        get => base.DragMode;
	        set => base.DragMode = value;
	    }

	    /// <summary>
	    /// The value, including zero or a negative count, reaches base.DropDownCount without any
	    /// check here; the 8 is tool metadata.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValueAttribute(8)]
	    public new int DropDownCount
	    {
	        get => base.DropDownCount;
	        [param: In]
	        set => base.DropDownCount = value;
	    }


	    #endregion
	    #region Accessor methods, further properties and events

	    #region Property Anchors
	    /// <summary>
	    /// From here on, several inherited properties are exposed as plain get_/set_ methods
	    /// instead of C# properties. Callers use the method form, e.g. set_Anchors(v), and each
	    /// method reads or writes the base property directly.
	    /// </summary>
	    [SpecialName]
	    public new TAnchors get_Anchors() { return base.Anchors; }

	    [SpecialName]
	    public new void set_Anchors(TAnchors Value) { base.Anchors = Value; }

	    #endregion

	    #region Method stored_Anchors
	    /// <summary>
	    /// Returns the base result unchanged. Every stored_ method in this class forwards the same
	    /// way, so whether a value counts as stored is decided wholly by TCustomComboBox.
	    /// </summary>
	    public new bool stored_Anchors()
	    {
	        return base.stored_Anchors();
	    }

	    #endregion

	    #region Property BiDiMode
	    [SpecialName]
	    public new Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() { return base.BiDiMode; }

	    [SpecialName]
	    public new void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) { base.BiDiMode = Value; }

	    #endregion

	    #region Method stored_BiDiMode
	    public new bool stored_BiDiMode()
	    {
	        return base.stored_BiDiMode();
	    }

	    #endregion

	    #region Property CharCase
	    /// <summary>
	    /// Unlike its neighbours in this region, CharCase is a real C# property, as is Constraints
	    /// below, so it is set by assignment rather than through a set_ call.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValueAttribute((short)0)]
	    public new TEditCharCase CharCase
	    {
	        get => base.CharCase;
	        set => base.CharCase = value;
	    }

	    #endregion

	    #region Property Color
	    /// <summary>
	    /// get_Color and set_Color read and write base.Color with no conversion; a TColor value set
	    /// here is exactly what the base receives.
	    /// </summary>
	    [SpecialName]
	    public new TColor get_Color() { return base.Color; }

	    [SpecialName]
	    public new void set_Color(TColor Value) { base.Color = Value; }

	    #endregion

	    #region Method stored_Color
	    public new bool stored_Color()
	    {
	        return base.stored_Color();
	    }

	    #endregion

	    #region Property Constraints
	    [Browsable(true)]
	    public new TSizeConstraints Constraints
	    {
	        get => base.Constraints;
	        [param: In]
	        set => base.Constraints = value;
	    }

	    #endregion

	    #region Property Ctl3D
	    [SpecialName]
	    public new bool get_Ctl3D() { return base.Ctl3D; }

	    [SpecialName]
	    public new void set_Ctl3D(bool Value) { base.Ctl3D = Value; }

	    #endregion

	    #region Method stored_Ctl3D
	    public new bool stored_Ctl3D()
	    {
	        return base.stored_Ctl3D();
	    }

	    #endregion

	    #region Property Enabled
	    [SpecialName]
	    public new bool get_Enabled() { return base.Enabled; }

	    [SpecialName]
	    public new void set_Enabled(bool Value) { base.Enabled = Value; }

	    #endregion

	    #region Method stored_Enabled
	    public new bool stored_Enabled()
	    {
	        return base.stored_Enabled();
	    }

	    #endregion

	    #region Property Font
	    [SpecialName]
	    public new TFont get_Font() { return base.Font; }

	    [SpecialName]
	    public new void set_Font(TFont Value) { base.Font = Value; }

	    #endregion

	    #region Method stored_Font
	    public new bool stored_Font()
	    {
	        return base.stored_Font();
	    }

	    #endregion

	    #region Property ShowHint
	    [SpecialName]
	    public new bool get_ShowHint() { return base.ShowHint; }

	    [SpecialName]
	    public new void set_ShowHint(bool Value) { base.ShowHint = Value; }

	    #endregion

	    #region Method stored_ShowHint
	    public new bool stored_ShowHint()
	    {
	        return base.stored_ShowHint();
	    }

	    #endregion

	    #region Property Visible
	    [SpecialName]
	    public new bool get_Visible() { return base.Visible; }

	    [SpecialName]
	    public new void set_Visible(bool Value) { base.Visible = Value; }

	    #endregion

	    #region Method stored_Visible
	    public new bool stored_Visible()
	    {
	        return base.stored_Visible();
	    }

	    #endregion


	    #region Event OnChange

	    /// <summary>
	    /// For an instance method, Synchronized makes each call hold the lock on this object. As a
	    /// result, getting, setting, adding and removing the OnChange handler are serialized
	    /// against each other and against every other Synchronized member of the same control.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnChange() { return base.get_OnChange(); }

	    /// <summary>
	    /// Hands Value to base.set_OnChange; whether that replaces handlers added through the
	    /// event, or combines with them, is decided by the base.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnChange(TNotifyEvent Value) { base.set_OnChange(Value); }

	    /// <summary>
	    /// add and remove each take the instance lock and then apply += or -= to the base event.
	    /// Monitor locks are reentrant, so a base accessor that also locks this instance on the
	    /// same thread does not block.
	    /// </summary>
	    public new event TNotifyEvent OnChange
	    {
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        add
	        {
	            base.OnChange += value;
	        }
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        remove
	        {
	            base.OnChange -= value;
	        }
	    }


	    #endregion

	    #region Event OnClick

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnClick() { return base.get_OnClick(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnClick(TNotifyEvent Value) { base.set_OnClick(Value); }

	    /// <summary>
	    /// OnClick is the only event here with a stored_ method; it also runs under the instance
	    /// lock and returns the base result unchanged.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new bool stored_OnClick() { return base.stored_OnClick(); }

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


	    #endregion

	    #region Event OnCloseUp

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnCloseUp() { return base.get_OnCloseUp(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnCloseUp(TNotifyEvent Value) { base.set_OnCloseUp(Value); }

	    public new event TNotifyEvent OnCloseUp
	    {
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        add
	        {
	            base.OnCloseUp += value;
	        }
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        remove
	        {
	            base.OnCloseUp -= value;
	        }
	    }


	    #endregion

	    #region Event OnContextPopup

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnContextPopup(TContextPopupEvent Value) { base.set_OnContextPopup(Value); }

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


	    #endregion

	    #region Event OnDblClick

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnDblClick(TNotifyEvent Value) { base.set_OnDblClick(Value); }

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


	    #endregion

	    #region Event OnDragDrop

	    /// <summary>
	    /// The drag-and-drop events differ from OnChange only in delegate type; the locking and
	    /// forwarding are identical.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnDragDrop(TDragDropEvent Value) { base.set_OnDragDrop(Value); }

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


	    #endregion

	    #region Event OnDragOver

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnDragOver(TDragOverEvent Value) { base.set_OnDragOver(Value); }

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


	    #endregion

	    #region Event OnDrawItem

	    /// <summary>
	    /// TDrawItemEvent handlers, null included, pass to base without inspection; no drawing
	    /// logic lives in this class.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TDrawItemEvent get_OnDrawItem() { return base.get_OnDrawItem(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnDrawItem(TDrawItemEvent Value) { base.set_OnDrawItem(Value); }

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


	    #endregion

	    #region Event OnDropDown

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnDropDown() { return base.get_OnDropDown(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnDropDown(TNotifyEvent Value) { base.set_OnDropDown(Value); }

	    public new event TNotifyEvent OnDropDown
	    {
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        add
	        {
	            base.OnDropDown += value;
	        }
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        remove
	        {
	            base.OnDropDown -= value;
	        }
	    }


	    #endregion

	    #region Event OnEndDock

	    /// <summary>
	    /// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag, but it forwards to
	    /// the base OnEndDock members, so the two handlers stay separate.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TEndDragEvent get_OnEndDock() { return base.get_OnEndDock(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnEndDock(TEndDragEvent Value) { base.set_OnEndDock(Value); }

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


	    #endregion

	    #region Event OnEndDrag

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnEndDrag(TEndDragEvent Value) { base.set_OnEndDrag(Value); }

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


	    #endregion

	    #region Event OnEnter

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnEnter(TNotifyEvent Value) { base.set_OnEnter(Value); }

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


	    #endregion

	    #region Event OnExit

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnExit() { return base.get_OnExit(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnExit(TNotifyEvent Value) { base.set_OnExit(Value); }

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


	    #endregion

	    #region Event OnKeyDown

	    /// <summary>
	    /// OnKeyDown and OnKeyUp share TKeyEvent but forward to separate base members; OnKeyPress
	    /// uses TKeyPressEvent.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TKeyEvent get_OnKeyDown() { return base.get_OnKeyDown(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnKeyDown(TKeyEvent Value) { base.set_OnKeyDown(Value); }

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


	    #endregion

	    #region Event OnKeyPress

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TKeyPressEvent get_OnKeyPress() { return base.get_OnKeyPress(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnKeyPress(TKeyPressEvent Value) { base.set_OnKeyPress(Value); }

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


	    #endregion

	    #region Event OnKeyUp

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TKeyEvent get_OnKeyUp() { return base.get_OnKeyUp(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnKeyUp(TKeyEvent Value) { base.set_OnKeyUp(Value); }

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


	    #endregion

	    #region Event OnMeasureItem

	    /// <summary>
	    /// Same locking pattern as the other events; no null check happens here, so a null handler
	    /// reaches base unchanged.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TMeasureItemEvent get_OnMeasureItem() { return base.get_OnMeasureItem(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnMeasureItem(TMeasureItemEvent Value) { base.set_OnMeasureItem(Value); }

	    public new event TMeasureItemEvent OnMeasureItem
	    {
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        add
	        {
	            base.OnMeasureItem += value;
	        }
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        remove
	        {
	            base.OnMeasureItem -= value;
	        }
	    }


	    #endregion

	    #region Event OnSelect

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TNotifyEvent get_OnSelect() { return base.get_OnSelect(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnSelect(TNotifyEvent Value) { base.set_OnSelect(Value); }

	    public new event TNotifyEvent OnSelect
	    {
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        add
	        {
	            base.OnSelect += value;
	        }
	        [MethodImpl(MethodImplOptions.Synchronized)]
	        remove
	        {
	            base.OnSelect -= value;
	        }
	    }


	    #endregion

	    #region Event OnStartDock

	    /// <summary>
	    /// TStartDockEvent handlers are forwarded like the rest, under the same instance lock.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TStartDockEvent get_OnStartDock() { return base.get_OnStartDock(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnStartDock(TStartDockEvent Value) { base.set_OnStartDock(Value); }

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


	    #endregion

	    #region Event OnStartDrag

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public new void set_OnStartDrag(TStartDragEvent Value) { base.set_OnStartDrag(Value); }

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


	    #endregion

	    #region Property Items
	    /// <summary>
	    /// The setter hands the TStrings reference to base.Items as is; whether the base copies the
	    /// strings or keeps the reference is decided there. The In attribute adds only marshaling
	    /// metadata.
	    /// </summary>
	    [Browsable(true)]
	    public new TStrings Items
	    {
	        get => base.Items;
	        [param: In]
	        set => base.Items = value;
	    }

	    #endregion


	    #endregion

	}
}
