/*
 * Exposes the members of TCustomColorBox on a concrete control type without adding any state of
 * its own. Each re-declared property, accessor method and event forwards straight to the
 * same-named member of the base class, so values and handlers stay in the base. Some members are
 * plain properties carrying Browsable and DefaultValue designer metadata. Others are SpecialName
 * get_/set_ method pairs, often with a stored_ method, that hide the base versions with new, and
 * event accessors run under a per-instance lock. Loading the type first runs Unit's class
 * constructor, and the nested ly class builds TColorBox objects from an owner through an override.
 */
namespace Elrevia.Vcl.ExtCtrls
{
	using global::Elrevia.Delphi.System;
	using global::Elrevia.Delphi;
	using global::Elrevia.Vcl;
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	
	public partial class TColorBox
		: Elrevia.Vcl.ExtCtrls.TCustomColorBox
	{
		/// <summary>
		/// BrowsableAttribute(true) lists the property in designer property grids.
		/// DefaultValueAttribute gives the designer its default, so a value equal to it is treated
		/// as unchanged and not serialized. The value itself is kept by the base class.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoComplete
		{
			// DebuggerStepThrough makes the debugger step over this one-line forward instead of
			// stopping in it, which also applies to every accessor marked the same way below.
			[DebuggerStepThrough()]
			get
			{
				return base.AutoComplete;
			}

			[DebuggerStepThrough()]
			set
			{
				base.AutoComplete = value;
			}
		}
		
		/// <summary>
		/// Read and written through the base property, so code that holds the control as
		/// TCustomColorBox sees the same value as code using this type.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoDropDown
		{
			[DebuggerStepThrough()]
			get
			{
				return base.AutoDropDown;
			}

			[DebuggerStepThrough()]
			set
			{
				base.AutoDropDown = value;
			}
		}


		/// <summary>
		/// The In attribute on the setter parameter is interop marshaling metadata and changes
		/// nothing for ordinary managed calls. The value goes unchanged to the base property, which
		/// owns any validation or repaint.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public Elrevia.Vcl.Graphics.TColor DefaultColorColor
		{
			[DebuggerStepThrough()]
			get
			{
				return base.DefaultColorColor;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.DefaultColorColor = value;
			}
		}


		/// <summary>
		/// Same pattern as DefaultColorColor: a browsable pass-through whose storage and side
		/// effects live in TCustomColorBox.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public Elrevia.Vcl.Graphics.TColor NoneColorColor
		{
			[DebuggerStepThrough()]
			get
			{
				return base.NoneColorColor;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.NoneColorColor = value;
			}
		}


		/// <summary>
		/// The selection is kept by the base class, and reads and writes pass through unchanged.
		/// Any change notification, such as OnChange, is raised by the base setter and not here.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Graphics.TColor Selected
		{
			[DebuggerStepThrough()]
			get
			{
				return base.Selected;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.Selected = value;
			}
		}


		/// <summary>
		/// The designer default is declared here, but the meaning of each TColorBoxStyle value and
		/// the effect of changing it belong to the base property.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)7)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.ExtCtrls.TColorBoxStyle Style
		{
			[DebuggerStepThrough()]
			get
			{
				return base.Style;
			}

			[DebuggerStepThrough()]
			set
			{
				base.Style = value;
			}
		}

		// published properties
		[SpecialName]
		public new Elrevia.Vcl.Controls.TAnchors get_Anchors()
		{
			
			// Anchors is exposed as SpecialName get_/set_ methods instead of a C# property, and
			// new hides the base methods of the same names. Callers that go through a
			// TCustomColorBox reference bind to the base members, and both paths reach the same
			// base property.
			return base.Anchors;
		}

		/// <summary>
		/// Assigns through the base property, so any layout update caused by new anchors comes from
		/// the base setter.
		/// </summary>
		[SpecialName]
		public new void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value)
		{
			base.Anchors = Value;
		}

		/// <summary>
		/// Leaves the decision of whether Anchors counts as stored to the base implementation, so
		/// this type adds no rule of its own.
		/// </summary>
		public new System.Boolean stored_Anchors()
		{
			return base.stored_Anchors();
		}


		/// <summary>
		/// The four bevel properties are plain forwards and differ only in their declared designer
		/// defaults. All of their drawing effects come from the base class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)15)]
		public Elrevia.Vcl.Controls.TBevelEdges BevelEdges
		{
			[DebuggerStepThrough()]
			get
			{
				return base.BevelEdges;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.BevelEdges = value;
			}
		}


		/// <summary>
		/// Inner bevel cut, forwarded to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)2)]
		public Elrevia.Vcl.Controls.TBevelCut BevelInner
		{
			[DebuggerStepThrough()]
			get
			{
				return base.BevelInner;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.BevelInner = value;
			}
		}


		/// <summary>
		/// Bevel kind, forwarded to the base. Its designer default differs from BevelInner and
		/// BevelOuter.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public Elrevia.Vcl.Controls.TBevelKind BevelKind
		{
			[DebuggerStepThrough()]
			get
			{
				return base.BevelKind;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.BevelKind = value;
			}
		}


		/// <summary>
		/// Outer bevel cut, forwarded to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)1)]
		public Elrevia.Vcl.Controls.TBevelCut BevelOuter
		{
			[DebuggerStepThrough()]
			get
			{
				return base.BevelOuter;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.BevelOuter = value;
			}
		}

		/// <summary>
		/// BiDiMode follows the same get_/set_/stored_ pattern as Anchors. Its interaction with
		/// ParentBiDiMode is handled in the base class.
		/// </summary>
		[SpecialName]
		public new Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
		{
			
			return base.BiDiMode;
		}

		[SpecialName]
		public new void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}

		/// <summary>
		/// The stored_ answer comes from the base, so when ParentBiDiMode holds the inherited value
		/// is settled there.
		/// </summary>
		public new System.Boolean stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}

		/// <summary>
		/// Color is reached through SpecialName methods that hide the base ones. Reading it returns
		/// whatever the base holds, including a color taken from the parent when ParentColor
		/// applies in the base.
		/// </summary>
		[SpecialName]
		public new Elrevia.Vcl.Graphics.TColor get_Color()
		{
			
			return base.Color;
		}

		[SpecialName]
		public new void set_Color(Elrevia.Vcl.Graphics.TColor Value)
		{
			base.Color = Value;
		}

		/// <summary>
		/// Whether Color is stored is decided by the base implementation.
		/// </summary>
		public new System.Boolean stored_Color()
		{
			return base.stored_Color();
		}


		/// <summary>
		/// There is no DefaultValueAttribute here, so the designer gets no declared default for
		/// Constraints. The getter and setter pass the base object reference through as is.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			[DebuggerStepThrough()]
			get
			{
				return base.Constraints;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.Constraints = value;
			}
		}

		/// <summary>
		/// Ctl3D uses the get_/set_/stored_ pattern. Its link to ParentCtl3D lives in the base.
		/// </summary>
		[SpecialName]
		public new System.Boolean get_Ctl3D()
		{
			
			return base.Ctl3D;
		}

		[SpecialName]
		public new void set_Ctl3D(System.Boolean Value)
		{
			base.Ctl3D = Value;
		}

		/// <summary>
		/// Storage decision deferred to the base.
		/// </summary>
		public new System.Boolean stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}


		/// <summary>
		/// A plain forward. Any limits on the number of rows are enforced by the base setter, if
		/// anywhere.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(8)]
		public System.Int32 DropDownCount
		{
			[DebuggerStepThrough()]
			get
			{
				return base.DropDownCount;
			}

			[DebuggerStepThrough()]
			[param:
			System.Runtime.InteropServices.In()]
			set
			{
				base.DropDownCount = value;
			}
		}

		/// <summary>
		/// Enabled is passed through, so enabling or disabling the control, and any repaint,
		/// happens in the base property.
		/// </summary>
		[SpecialName]
		public new System.Boolean get_Enabled()
		{
			
			return base.Enabled;
		}

		[SpecialName]
		public new void set_Enabled(System.Boolean Value)
		{
			base.Enabled = Value;
		}

		public new System.Boolean stored_Enabled()
		{
			return base.stored_Enabled();
		}

		/// <summary>
		/// Font passes the base's font object in both directions. Whether assignment copies the
		/// font or keeps the reference is decided by the base setter.
		/// </summary>
		[SpecialName]
		public new Elrevia.Vcl.Graphics.TFont get_Font()
		{
			
			return base.Font;
		}

		[SpecialName]
		public new void set_Font(Elrevia.Vcl.Graphics.TFont Value)
		{
			base.Font = Value;
		}

		/// <summary>
		/// Whether Font counts as stored is answered by the base, together with ParentFont.
		/// </summary>
		public new System.Boolean stored_Font()
		{
			return base.stored_Font();
		}


		/// <summary>
		/// There is no DefaultValueAttribute, so the designer has no declared default for
		/// ItemHeight, and the base keeps the value.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public System.Int32 ItemHeight
		{
			[DebuggerStepThrough()]
			get
			{
				return base.ItemHeight;
			}

			[DebuggerStepThrough()]
			set
			{
				base.ItemHeight = value;
			}
		}


		/// <summary>
		/// The Parent* flags below are plain forwards with designer defaults. The inheritance from
		/// the parent control that they switch is carried out by the base class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool ParentBiDiMode
		{
			[DebuggerStepThrough()]
			get
			{
				return base.ParentBiDiMode;
			}

			[DebuggerStepThrough()]
			set
			{
				base.ParentBiDiMode = value;
			}
		}


		/// <summary>
		/// Parent color flag, forwarded.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool ParentColor
		{
			[DebuggerStepThrough()]
			get
			{
				return base.ParentColor;
			}

			[DebuggerStepThrough()]
			set
			{
				base.ParentColor = value;
			}
		}


		/// <summary>
		/// Parent 3D flag, forwarded.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentCtl3D
		{
			[DebuggerStepThrough()]
			get
			{
				return base.ParentCtl3D;
			}

			[DebuggerStepThrough()]
			set
			{
				base.ParentCtl3D = value;
			}
		}


		/// <summary>
		/// Parent font flag, forwarded.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool ParentFont
		{
			[DebuggerStepThrough()]
			get
			{
				return base.ParentFont;
			}

			[DebuggerStepThrough()]
			set
			{
				base.ParentFont = value;
			}
		}


		/// <summary>
		/// Parent hint flag, forwarded.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool ParentShowHint
		{
			[DebuggerStepThrough()]
			get
			{
				return base.ParentShowHint;
			}

			[DebuggerStepThrough()]
			set
			{
				base.ParentShowHint = value;
			}
		}


		/// <summary>
		/// A reference to a popup menu is passed through to the base without checks, and null is
		/// handed on unchanged.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
		{
			[DebuggerStepThrough()]
			get
			{
				return base.PopupMenu;
			}

			[DebuggerStepThrough()]
			set
			{
				base.PopupMenu = value;
			}
		}

		/// <summary>
		/// ShowHint uses get_/set_/stored_ methods that hide the base versions.
		/// </summary>
		[SpecialName]
		public new System.Boolean get_ShowHint()
		{
			
			return base.ShowHint;
		}

		[SpecialName]
		public new void set_ShowHint(System.Boolean Value)
		{
			base.ShowHint = Value;
		}

		public new System.Boolean stored_ShowHint()
		{
			return base.stored_ShowHint();
		}


		/// <summary>
		/// Tab position is forwarded. Any reordering of sibling controls happens in the base
		/// setter.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public Elrevia.Vcl.Controls.TTabOrder TabOrder
		{
			[DebuggerStepThrough()]
			get
			{
				return base.TabOrder;
			}

			[DebuggerStepThrough()]
			set
			{
				base.TabOrder = value;
			}
		}


		/// <summary>
		/// TabStop is forwarded to the base.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool TabStop
		{
			[DebuggerStepThrough()]
			get
			{
				return base.TabStop;
			}

			[DebuggerStepThrough()]
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Visible uses get_/set_/stored_ forwarding. Showing or hiding is carried out by the base
		/// property.
		/// </summary>
		[SpecialName]
		public new System.Boolean get_Visible()
		{
			
			return base.Visible;
		}

		[SpecialName]
		public new void set_Visible(System.Boolean Value)
		{
			base.Visible = Value;
		}

		public new System.Boolean stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// Each event below has a get_/set_ pair next to a C# event. MethodImplOptions.Synchronized
		/// on these instance methods locks on the control object for the whole call, so reading,
		/// replacing, adding and removing a handler on one control are serialized with each other.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnChange()
		{
			return base.get_OnChange();
		}

		/// <summary>
		/// Replaces the base's handler with the given delegate through the base setter.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnChange(Value);
		}

		/// <summary>
		/// add and remove forward to the base event, so a handler attached through this type sits
		/// in the same handler storage that the base raises from.
		/// </summary>
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnChange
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

		/// <summary>
		/// Same forwarding and locking pattern as OnChange.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnCloseUp()
		{
			return base.get_OnCloseUp();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCloseUp(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnCloseUp(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnCloseUp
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

		/// <summary>
		/// Same pattern, plus a stored_OnClick method.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
		{
			return base.get_OnClick();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		/// <summary>
		/// OnClick is the only event here with a stored_ method, and it also runs under the
		/// instance lock. Its result comes from the base.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new System.Boolean stored_OnClick()
		{
			return base.stored_OnClick();
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnClick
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
		/// The handler type is TContextPopupEvent, and it is forwarded like the others.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
		{
			return base.get_OnContextPopup();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public new event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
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

		/// <summary>
		/// Double-click handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick()
		{
			return base.get_OnDblClick();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnDblClick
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

		/// <summary>
		/// Drag-drop handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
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

		/// <summary>
		/// Drag-over handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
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
		/// Drop-down handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnDropDown()
		{
			return base.get_OnDropDown();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDropDown(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnDropDown(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnDropDown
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

		/// <summary>
		/// OnEndDock is typed TEndDragEvent, the same delegate type as OnEndDrag, but it reaches a
		/// separate base member.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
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

		/// <summary>
		/// End-drag handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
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

		/// <summary>
		/// Enter handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
		{
			return base.get_OnEnter();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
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

		/// <summary>
		/// Exit handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
		{
			return base.get_OnExit();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnExit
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
		/// TGetColorsEvent is written without a namespace, so it resolves through this namespace or
		/// the using directives. The base raises it whenever it gathers colors.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetColorsEvent get_OnGetColors()
		{
			return base.get_OnGetColors();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetColors(TGetColorsEvent Value)
		{
			base.set_OnGetColors(Value);
		}

		public new event TGetColorsEvent OnGetColors
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetColors += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetColors -= value;
			}
		}

		/// <summary>
		/// OnKeyDown and OnKeyUp share the TKeyEvent type but forward to different base members.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown()
		{
			return base.get_OnKeyDown();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}

		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyDown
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

		/// <summary>
		/// Key-press handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress()
		{
			return base.get_OnKeyPress();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}

		public new event Elrevia.Vcl.Controls.TKeyPressEvent OnKeyPress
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

		/// <summary>
		/// Key-up handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp()
		{
			return base.get_OnKeyUp();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}

		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyUp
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

		/// <summary>
		/// Select handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnSelect()
		{
			return base.get_OnSelect();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnSelect(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnSelect(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnSelect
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

		/// <summary>
		/// Start-dock handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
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

		/// <summary>
		/// Start-drag handler, forwarded under lock.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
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

		#region Constructors 

		/// <summary>
		/// The static constructor forces Unit's class constructor to run before any TColorBox
		/// member is used, so static state set up there is ready by then. RunClassConstructor does
		/// nothing if that constructor has already run.
		/// </summary>
		static TColorBox()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Only passes the owner to the base constructor, so ownership and any registration with
		/// the owner happen there. A null owner is handed on unchanged.
		/// </summary>
		public TColorBox([In] System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		#endregion Constructors


		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ly
			: Elrevia.Vcl.ExtCtrls.TCustomColorBox.lq
		{
			/// <summary>
			/// ly is a nested helper that derives from TCustomColorBox.lq and marks its instances
			/// as belonging to TColorBox. CLSCompliant(false) and ComVisible(false) keep it out of
			/// CLS checks and COM exposure.
			/// </summary>
			[DebuggerStepThrough()]
			public ly()
			{
				// Records TColorBox as the instance type this helper describes.
				this.FInstanceTypeHandle = typeof(TColorBox).TypeHandle;
				// Points the parent at the static cqn of the base helper, which links this helper
				// to the one for TCustomColorBox.
				this.FClassParent = Elrevia.Vcl.ExtCtrls.TCustomColorBox.lq.cqn;
			}

			/// <summary>
			/// The static constructor stores an instance of ly in cqv and then forces TColorBox's
			/// own class constructor, which in turn runs Unit's. Because of this order, cqv is
			/// already set when TColorBox's static initialization starts.
			/// </summary>
			static ly() {
				Elrevia.Vcl.ExtCtrls.TColorBox.ly.cqv = new Elrevia.Vcl.ExtCtrls.TColorBox.ly();
				RuntimeHelpers.RunClassConstructor(typeof(TColorBox).TypeHandle);
			}

			/// <summary>
			/// Overrides the base hook to build a TColorBox for the given owner. The result is
			/// typed Object, so callers cast it back. The owner is passed on without checks.
			/// </summary>
			[DebuggerStepThrough()]
			public override Object __n44d8890f883820620ec58307([In] System.ComponentModel.Component AOwner)
			{
				// Goes through the public constructor, so the new control is set up exactly as it
				// would be by a direct new TColorBox(AOwner).
				Object Result = new TColorBox(AOwner);

				return Result;
			}
		}
	}
}
