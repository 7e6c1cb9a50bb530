/*
 * Implements a scroll bar component on top of a native Windows scroll bar window, keeping
 * Position, Min, Max and PageSize in fields and copying them into the window whenever a handle
 * exists. Scroll notifications reach DoScroll through the two scroll message handlers. DoScroll
 * turns the scroll code into a new position, clamps it to the range, lets the OnScroll handler
 * adjust it, and commits it through SetPosition. The Min, Max and Position setters all go through
 * SetParams, which checks the range, clamps the position, updates the window and raises OnChange
 * when the position moves. Right-to-left layout is handled by NotRightToLeft and FRTLFactor, which
 * flip step directions and mirror window positions as FMax minus the value. The rest re-exposes
 * inherited properties and events, plus a nested rt class whose method returns a new TScrollBar.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public partial class TScrollBar : TWinControl
    {
      /// <remarks>
      ///  <para>TScrollBar.DoScroll</para>
      /// </remarks>
      ///
      internal void DoScroll(ref TWMScroll Message)
      {
        // The work starts from the stored field, not from the window, so line and page steps are
        // relative to the last committed position even if the window thumb shows something else.
        int i = FPosition;
        int NewPos;
        tagSCROLLINFO si = default(tagSCROLLINFO);
        // Each branch only computes a candidate value in i. Clamping, the OnScroll hook and
        // committing happen after the switch, so every scroll code goes through the same checks.
        // Codes that match no case leave i at FPosition, which then passes through OnScroll
        // unchanged.
        switch((TScrollCode) Message.ScrollCode)
        {
          // FRTLFactor is 1 or -1 and is set in CreateParams, so the step direction depends on the
          // layout at the time the window was built. Example: FPosition 50, SmallChange 1,
          // right-to-left factor -1: scLineUp gives 50 - (1 * -1) = 51.
          case TScrollCode.scLineUp:
            i -= (ushort) FSmallChange * FRTLFactor;
            break;
          case TScrollCode.scLineDown:
            i += (ushort) FSmallChange * FRTLFactor;
            break;
          // Page steps use LargeChange in the same way as line steps use SmallChange, including
          // the right-to-left sign flip through FRTLFactor.
          case TScrollCode.scPageUp:
            i -= (ushort) FLargeChange * FRTLFactor;
            break;
          case TScrollCode.scPageDown:
            i += (ushort) FLargeChange * FRTLFactor;
            break;
          case TScrollCode.scPosition:
          case TScrollCode.scTrack:
            // Thumb drags read the live track position from the window with GetScrollInfo, because
            // the message's own position field is not consulted here. cbSize must hold the struct
            // size before the call.
            si.cbSize = (uint) Marshal.SizeOf(si.GetType());
            si.fMask = 23;
            Elrevia.Vcl.Units.Windows.GetScrollInfo(Handle, 2, ref si);
            // nTrackPos is in window coordinates, which are mirrored in right-to-left mode, so it
            // is converted back below.
            i = si.nTrackPos;
            // The window shows FMax - Position when mirrored (see CreateWnd and SetParams), so the
            // same formula undoes it. Example: FMax 100, thumb tracked to 30 in a mirrored bar
            // gives i = 70.
            if(!NotRightToLeft())
            {
              i = FMax - i;
            }
            break;
          // Top and bottom jump straight to the range ends, with no right-to-left flip.
          case TScrollCode.scTop:
            i = FMin;
            break;
          case TScrollCode.scBottom:
            i = FMax;
            break;
        }
        // Clamp into [FMin, FMax]. A line step below FMin, for example i = -1 with FMin 0, is
        // pulled back to 0 before the OnScroll handler sees it.
        if(i < FMin)
        {
          i = FMin;
        }
        if(i > FMax)
        {
          i = FMax;
        }
        // NewPos is passed by reference so an OnScroll handler can replace the value. The
        // handler's value is not clamped here, but SetParams clamps it again when SetPosition
        // commits it.
        NewPos = i;
        Scroll((TScrollCode) Message.ScrollCode, ref NewPos);
        // Committing through SetPosition means OnChange fires only if the final value differs from
        // FPosition. A scroll that ends where it started raises OnScroll but not OnChange.
        SetPosition(NewPos);
      }

      /// <remarks>
      ///  <para> TScrollBar.NotRightToLeft </para>
      /// </remarks>
      ///
      internal bool NotRightToLeft()
      {
        int x;
        // Returns false only for a right-to-left control that is not vertical. Vertical bars are
        // never mirrored, whatever the BiDi mode.
        if(IsRightToLeft() && FKind != TScrollBarKind.sbVertical)
        {
          x = 0;
        }
        else
        {
          x = 1;
        }
        return x != 0;
      }

      /// <remarks>
      ///  <para> TScrollBar.SetKind </para>
      /// </remarks>
      ///
      internal void SetKind(TScrollBarKind Value)
      {
        // Setting the same kind again does nothing, which avoids recreating the window needlessly.
        if(FKind != Value)
        {
          FKind = Value;
          // Outside loading, width and height are swapped so a 121 by N horizontal bar becomes an
          // N by 121 vertical one. While loading, the bounds are left as streamed.
          if(!((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0))
          {
            SetBounds(Left, Top, Height, Width);
          }

          // The kind is chosen through a window style bit in CreateParams, so the window must be
          // recreated for the change to show.
          RecreateWnd();
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.SetMax </para>
      /// </remarks>
      ///
      internal void SetMax(int Value)
      {
        // Only the max changes; SetParams throws if the new max is below Min or below PageSize,
        // and clamps Position into the new range.
        SetParams(FPosition, FMin, Value);
      }

      /// <remarks>
      ///  <para> TScrollBar.SetMin </para>
      /// </remarks>
      ///
      internal void SetMin(int Value)
      {
        // Keeps Position and Max; SetParams throws if Max would fall below the new min and
        // otherwise clamps Position up to it if needed.
        SetParams(FPosition, Value, FMax);
      }

      /// <remarks>
      ///  <para> TScrollBar.SetPosition </para>
      /// </remarks>
      ///
      internal void SetPosition(int Value)
      {
        // Position alone changes. SetParams clamps it into [FMin, FMax] rather than throwing, so
        // out-of-range positions are accepted silently.
        SetParams(Value, FMin, FMax);
      }

      /// <remarks>
      ///  <para> TScrollBar.SetPageSize </para>
      /// </remarks>
      ///
      internal void SetPageSize(int Value)
      {
        tagSCROLLINFO SI = default(tagSCROLLINFO);
        // A page size above FMax is ignored with no error, and so is an unchanged value. Example:
        // Max 100, PageSize 150 leaves FPageSize as it was.
        if((FPageSize != Value) && (Value <= FMax))
        {
          // The field is stored even without a window. CreateWnd later pushes FPageSize into the
          // new window, so the value is not lost.
          FPageSize = Value;
          // Only the page field is sent. cbSize has to be set before SetScrollInfo reads the
          // struct.
          SI.cbSize = (uint) Marshal.SizeOf(SI.GetType());
          SI.nPage = (uint) Value;
          SI.fMask = 2;
          // Without a handle there is no window to update yet.
          if(HandleAllocated())
          {
            Elrevia.Vcl.Units.Windows.SetScrollInfo(Handle, 2, ref SI, true);
          }
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.CNHScroll </para>
      /// </remarks>
      ///
      [MessageMethod(0xBC00 + 0x0114)]
      public virtual void CNHScroll(ref TWMScroll Message)
      {
        // Both scroll message handlers share DoScroll, so line, page, track and jump behaviour is
        // the same for either message.
        DoScroll(ref Message);
      }

      /// <remarks>
      ///  <para> TScrollBar.CNVScroll </para>
      /// </remarks>
      ///
      [MessageMethod(0xBC00 + 0x0115)]
      public virtual void CNVScroll(ref TWMScroll Message)
      {
        // Same path as CNHScroll: the message is handed to DoScroll by reference.
        DoScroll(ref Message);
      }

      /// <remarks>
      ///  <para> TScrollBar.CNCtlColorScrollBar </para>
      /// </remarks>
      ///
      [MessageMethod(0xBC00 + 0x0137)]
      public virtual void CNCtlColorScrollBar(ref TMessage Message)
      {
        // The color message is passed straight to the window's default procedure, so the native
        // scroll bar picks its own colors.
        Elrevia.Vcl.Units.Windows.CallWindowProc(get_DefWndProc(), Handle, (uint) Message.Msg, Message.WParam, Message.LParam);
      }

      /// <remarks>
      ///  <para> TScrollBar.WMEraseBkgnd </para>
      /// </remarks>
      ///
      [MessageMethod(0x0014)]
      public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
      {
        // DefaultHandler takes an object by reference, so the message is boxed as object first.
        // Afterwards the result is cast back; if the handler put in an object that is not a
        // TWMEraseBkgnd, the as-cast leaves Message null.
        object obj = Message;
        DefaultHandler(ref obj);
        Message = obj as TWMEraseBkgnd;
      }

      /// <remarks>
      ///  <para> TScrollBar.CreateParams </para>
      /// </remarks>
      ///
      protected internal override void CreateParams(ref TCreateParams Params)
      {
        // Kinds maps the ordinal of FKind to a style bit, so its order must follow the
        // TScrollBarKind enum.
        uint[] Kinds = { 0, 1 };
        base.CreateParams(ref Params);
        // The window is built from the system SCROLLBAR class. The base params are filled in first
        // so the subclass and style bits below add to them.
        CreateSubClass(ref Params, "SCROLLBAR");
        Params.Style = Params.Style | Kinds[(int) FKind];
        // Vertical bars add one of two extra style bits, picked by UseRightToLeftAlignment.
        // Horizontal bars get neither.
        if(FKind == TScrollBarKind.sbVertical)
        {
          if(!UseRightToLeftAlignment())
          {
            Params.Style = Params.Style | 4u;
          }
          else
          {
            Params.Style = Params.Style | 2u;
          }
        }
        // FRTLFactor is refreshed only here, when window params are built. DoScroll reads it, so a
        // change of BiDi mode takes effect in step direction only after the window is recreated.
        if(NotRightToLeft())
        {
          FRTLFactor = 1;
        }
        else
        {
          FRTLFactor = -1;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.CreateWnd </para>
      /// </remarks>
      ///
      [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
      protected internal override void CreateWnd()
      {
        tagSCROLLINFO SI = default(tagSCROLLINFO);
        // The bounds are read before base creation and written back after it, so the new window
        // ends up with the rectangle the control had before.
        TRect ARect = BoundsRect;
        base.CreateWnd();
        BoundsRect = ARect;
        // Range, page and position set while there was no handle exist only in fields (SetParams
        // and SetPageSize skip the window then), so they are all applied here. Range and page are
        // written without a redraw; the final position call redraws.
        Elrevia.Vcl.Units.Windows.SetScrollRange(Handle, 2, FMin, FMax, false);
        SI.cbSize = (uint) Marshal.SizeOf(SI.GetType());
        // This page size was already checked in SetPageSize against FMax, so it fits the range
        // applied just above.
        SI.nPage = (uint) FPageSize;
        SI.fMask = 2;
        Elrevia.Vcl.Units.Windows.SetScrollInfo(Handle, 2, ref SI, false);
        // The window gets the mirrored value FMax - FPosition in right-to-left mode, matching how
        // DoScroll reads track positions back.
        if(NotRightToLeft())
        {
          Elrevia.Vcl.Units.Windows.SetScrollPos(Handle, 2, FPosition, true);
        }
        else
        {
          Elrevia.Vcl.Units.Windows.SetScrollPos(Handle, 2, FMax - FPosition, true);
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.Change </para>
      /// </remarks>
      ///
      protected internal virtual void Change()
      {
        // Changed() runs before the OnChange handler. The handler is called only if one is
        // assigned.
        Changed();
        if(FOnChange != null)
        {
          FOnChange(this);
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.Scroll </para>
      /// </remarks>
      ///
      protected internal virtual void Scroll(TScrollCode ScrollCode, ref int ScrollPos)
      {
        // The handler may rewrite ScrollPos through the reference. With no handler the value stays
        // as DoScroll computed it.
        if(FOnScroll != null)
        {
          FOnScroll(this, ScrollCode, ref ScrollPos);
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.Create </para>
      /// </remarks>
      ///
      public TScrollBar(Component AOwner) : base(AOwner)
      {
        // Default width is 121 and the height is taken from a system metric. SetKind swaps the two
        // when the kind changes.
        Width = 121;
        Height = Elrevia.Vcl.Units.Windows.GetSystemMetrics(3);
        TabStop = true;
        ControlStyle = TControlStyle.csFramed | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
        // Default state is a horizontal bar with range 0 to 100 at position 0. Page size keeps its
        // field default, which SetParams compares against Max.
        FKind = TScrollBarKind.sbHorizontal;
        FPosition = 0;
        FMin = 0;
        FMax = 100;
        // Both step sizes start at the lowest value TScrollBarInc allows.
        FSmallChange = TScrollBarInc.MinValue;
        FLargeChange = TScrollBarInc.MinValue;
        // IME input is turned off only when the locale's FarEast flag is set and Win32Platform
        // equals 2.
        if(Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && (Elrevia.Vcl.Units.SysUtils.Win32Platform == 2))
        {
          ImeMode = TImeMode.imDisable;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.SetParams </para>
      /// </remarks>
      ///
      public void SetParams(int APosition, int AMin, int AMax)
      {
        // This check runs before anything is changed, so a rejected call leaves Min, Max and
        // Position untouched. Example: PageSize 20 with AMax 10 throws EInvalidOperation.
        if((AMax < AMin) || (AMax < FPageSize))
        {
          throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SScrollBarRange"));
        }
        // An out-of-range position is clamped instead of rejected. Example: range 0..100 with
        // APosition 150 stores 100.
        if(APosition < AMin)
        {
          APosition = AMin;
        }
        if(APosition > AMax)
        {
          APosition = AMax;
        }
        // The window range is updated only when min or max actually differs, and only if a handle
        // exists; otherwise CreateWnd applies it later.
        if((FMin != AMin) || (FMax != AMax))
        {
          FMin = AMin;
          FMax = AMax;
          if(HandleAllocated())
          {
            // The last argument asks for a redraw only when the position will not change. If it
            // will change, the SetScrollPos call below redraws once.
            Elrevia.Vcl.Units.Windows.SetScrollRange(Handle, 2, AMin, AMax, FPosition == APosition);
          }
        }
        // Position bookkeeping runs after the range update, so FMax already holds the new max when
        // the mirrored value FMax - FPosition is computed.
        if(FPosition != APosition)
        {
          FPosition = APosition;
          // In right-to-left mode the window gets the mirrored value, matching CreateWnd and the
          // track handling in DoScroll.
          if(HandleAllocated())
          {
            if(NotRightToLeft())
            {
              Elrevia.Vcl.Units.Windows.SetScrollPos(Handle, 2, FPosition, true);
            }
            else
            {
              Elrevia.Vcl.Units.Windows.SetScrollPos(Handle, 2, FMax - FPosition, true);
            }
          }
          Enabled = true;
          // OnChange fires only when the position changed, not for a change of range alone with
          // the position kept.
          Change();
        }
      }
      /// <summary>
      /// Align is redeclared only to mark it Browsable with a default of 0. Get and set pass
      /// straight through to the base.
      /// </summary>
      [Browsable(true), DefaultValue((short) 0)]
      public new TAlign Align
      {
        get
        {
          TAlign Value;
          Value = base.Align;
          return Value;
        }
        set
        {
          base.Align = value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_Anchors </para>
      /// </remarks>
      ///
      public new TAnchors get_Anchors()
      {
        TAnchors Value;
        Value = base.Anchors;
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_Anchors </para>
      /// </remarks>
      ///
      public new void set_Anchors(TAnchors Value)
      {
        base.Anchors = Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.stored_Anchors </para>
      /// </remarks>
      ///
      public new bool stored_Anchors()
      {
        bool Result;
        Result = base.stored_Anchors();
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.get_BiDiMode </para>
      /// </remarks>
      ///
      public new TBiDiMode get_BiDiMode()
      {
        TBiDiMode Value;
        Value = base.BiDiMode;
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_BiDiMode </para>
      /// </remarks>
      ///
      public new void set_BiDiMode(TBiDiMode Value)
      {
        base.BiDiMode = Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.stored_BiDiMode </para>
      /// </remarks>
      ///
      public new bool stored_BiDiMode()
      {
        bool Result;
        Result = base.stored_BiDiMode();
        return Result;
      }
      /// <summary>
      /// Constraints, DragCursor, DragKind and DragMode below follow the same pattern: public
      /// re-declarations that forward to the base, with their own Browsable and DefaultValue
      /// attributes.
      /// </summary>
      [Browsable(true)]
      public new TSizeConstraints Constraints
      {
        get
        {
          TSizeConstraints Value;
          Value = base.Constraints;
          return Value;
        }
        set
        {
          base.Constraints = value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_Ctl3D </para>
      /// </remarks>
      ///
      public new bool get_Ctl3D()
      {
        bool Result;
        Result = base.Ctl3D;
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_Ctl3D </para>
      /// </remarks>
      ///
      public new void set_Ctl3D(bool Value)
      {
        base.Ctl3D = Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.stored_Ctl3D </para>
      /// </remarks>
      ///
      public new bool stored_Ctl3D()
      {
        bool Result;
        Result = base.stored_Ctl3D();
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.get_DoubleBuffered </para>
      /// </remarks>
      ///
      public new bool get_DoubleBuffered()
      {
        bool Result;
        Result = base.DoubleBuffered;
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_DoubleBuffered </para>
      /// </remarks>
      ///
      public new void set_DoubleBuffered(bool Value)
      {
        base.DoubleBuffered = Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.stored_DoubleBuffered </para>
      /// </remarks>
      ///
      public new bool stored_DoubleBuffered()
      {
        bool Result;
        Result = base.stored_DoubleBuffered();
        return Result;
      }
      [Browsable(true), DefaultValue((short) -12)]
      public new TCursor DragCursor
      {
        get
        {
          TCursor Value;
          Value = base.DragCursor;
          return Value;
        }
        set
        {
          base.DragCursor = value;
        }
      }
      [Browsable(true), DefaultValue((short) 0)]
      public new TDragKind DragKind
      {
        get
        {
          TDragKind Value;
          Value = base.DragKind;
          return Value;
        }
        set
        {
          base.DragKind = value;
        }
      }
      [Browsable(true), DefaultValue((short) 0)]
      public new TDragMode DragMode
      {
        get
        {
          TDragMode Value;
          Value = base.DragMode;
          return Value;
        }
        set
        {
          base.DragMode = value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_Enabled </para>
      /// </remarks>
      ///
      public new bool get_Enabled()
      {
        bool Result;
        Result = base.Enabled;
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_Enabled </para>
      /// </remarks>
      ///
      public new void set_Enabled(bool Value)
      {
        base.Enabled = Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.stored_Enabled </para>
      /// </remarks>
      ///
      public new bool stored_Enabled()
      {
        bool Result;
        Result = base.stored_Enabled();
        return Result;
      }
      /// <summary>
      /// Reading Kind returns the field; writing goes through SetKind, which may swap the bounds
      /// and recreates the window.
      /// </summary>
      [Browsable(true), DefaultValue((short) 0)]
      public TScrollBarKind Kind
      {
        get
        {
          TScrollBarKind Value;
          Value = FKind;
          return Value;
        }
        set
        {
          SetKind(value);
        }
      }
      /// <summary>
      /// LargeChange is stored with no check and no window update. It affects only later page
      /// scrolls handled by DoScroll.
      /// </summary>
      [Browsable(true), DefaultValue((short) 1)]
      public TScrollBarInc LargeChange
      {
        get
        {
          TScrollBarInc Value;
          Value = FLargeChange;
          return Value;
        }
        set
        {
          FLargeChange = value;
        }
      }
      /// <summary>
      /// Setting Max runs the full SetParams check and can throw if the value is below Min or
      /// PageSize.
      /// </summary>
      [Browsable(true), DefaultValue(100)]
      public int Max
      {
        get
        {
          int Value;
          Value = FMax;
          return Value;
        }
        set
        {
          SetMax(value);
        }
      }
      /// <summary>
      /// Setting Min runs SetParams as well, so Position is pulled up if it falls below the new
      /// minimum.
      /// </summary>
      [Browsable(true), DefaultValue(0)]
      public int Min
      {
        get
        {
          int Value;
          Value = FMin;
          return Value;
        }
        set
        {
          SetMin(value);
        }
      }
      /// <summary>
      /// Setting PageSize goes through SetPageSize, which silently ignores values above Max.
      /// </summary>
      [Browsable(true)]
      public int PageSize
      {
        get
        {
          int Value;
          Value = FPageSize;
          return Value;
        }
        set
        {
          SetPageSize(value);
        }
      }
      /// <summary>
      /// The Parent* flags, PopupMenu, TabOrder and TabStop below only forward to the base, with a
      /// DefaultValue for the designer.
      /// </summary>
      [Browsable(true), DefaultValue((short) -1)]
      public new bool ParentBiDiMode
      {
        get
        {
          bool Value;
          Value = base.ParentBiDiMode;
          return Value;
        }
        set
        {
          base.ParentBiDiMode = value;
        }
      }
      [Browsable(true), DefaultValue((short) -1)]
      public new bool ParentCtl3D
      {
        get
        {
          bool Value;
          Value = base.ParentCtl3D;
          return Value;
        }
        set
        {
          base.ParentCtl3D = value;
        }
      }
      [Browsable(true), DefaultValue((short) -1)]
      public new bool ParentDoubleBuffered
      {
        get
        {
          bool Value;
          Value = base.ParentDoubleBuffered;
          return Value;
        }
        set
        {
          base.ParentDoubleBuffered = value;
        }
      }
      [Browsable(true), DefaultValue((short) -1)]
      public new bool ParentShowHint
      {
        get
        {
          bool Value;
          Value = base.ParentShowHint;
          return Value;
        }
        set
        {
          base.ParentShowHint = value;
        }
      }
      [Browsable(true)]
      public new TPopupMenu PopupMenu
      {
        get
        {
          TPopupMenu Value;
          Value = base.PopupMenu;
          return Value;
        }
        set
        {
          base.PopupMenu = value;
        }
      }
      /// <summary>
      /// Position reads the field, not the window, so during a thumb drag it holds the last
      /// committed value.
      /// </summary>
      [Browsable(true), DefaultValue(0)]
      public int Position
      {
        get
        {
          int Value;
          Value = FPosition;
          return Value;
        }
        set
        {
          SetPosition(value);
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_ShowHint </para>
      /// </remarks>
      ///
      public new bool get_ShowHint()
      {
        bool Result;
        Result = base.ShowHint;
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_ShowHint </para>
      /// </remarks>
      ///
      public new void set_ShowHint(bool Value)
      {
        base.ShowHint = Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.stored_ShowHint </para>
      /// </remarks>
      ///
      public new bool stored_ShowHint()
      {
        bool Result;
        Result = base.stored_ShowHint();
        return Result;
      }
      /// <summary>
      /// SmallChange is stored with no check, like LargeChange, and affects only later line
      /// scrolls.
      /// </summary>
      [Browsable(true), DefaultValue((short) 1)]
      public TScrollBarInc SmallChange
      {
        get
        {
          TScrollBarInc Value;
          Value = FSmallChange;
          return Value;
        }
        set
        {
          FSmallChange = value;
        }
      }
      [Browsable(true), DefaultValue((short) -1)]
      public new TTabOrder TabOrder
      {
        get
        {
          TTabOrder Value;
          Value = base.TabOrder;
          return Value;
        }
        set
        {
          base.TabOrder = value;
        }
      }
      [Browsable(true), DefaultValue((short) -1)]
      public new bool TabStop
      {
        get
        {
          bool Value;
          Value = base.TabStop;
          return Value;
        }
        set
        {
          base.TabStop = value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_Visible </para>
      /// </remarks>
      ///
      public new bool get_Visible()
      {
        bool Result;
        Result = base.Visible;
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_Visible </para>
      /// </remarks>
      ///
      public new void set_Visible(bool Value)
      {
        base.Visible = Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.stored_Visible </para>
      /// </remarks>
      ///
      public new bool stored_Visible()
      {
        bool Result;
        Result = base.stored_Visible();
        return Result;
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnContextPopup </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TContextPopupEvent get_OnContextPopup()
      {
        // Accessors of the inherited events only forward to the base. The Synchronized attribute
        // makes each call lock on the instance.
        TContextPopupEvent Value;
        Value = base.get_OnContextPopup();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnContextPopup </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnContextPopup(TContextPopupEvent Value)
      {
        base.set_OnContextPopup(Value);
      }
      /// <summary>
      /// Adding and removing forward to the base event, so multicast behaviour is whatever the base
      /// event provides.
      /// </summary>
      public new event TContextPopupEvent OnContextPopup
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnContextPopup += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnContextPopup -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnChange </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public TNotifyEvent get_OnChange()
      {
        // FOnChange holds a single handler and is read by Change.
        TNotifyEvent Value;
        Value = FOnChange;
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnChange </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public void set_OnChange(TNotifyEvent Value)
      {
        FOnChange = Value;
      }
      /// <summary>
      /// OnChange holds only one handler: adding replaces the current one instead of combining
      /// them.
      /// </summary>
      public event TNotifyEvent OnChange
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          set_OnChange(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          // Removing clears the handler only if the given delegate equals the stored one; removing
          // any other delegate does nothing.
          if(FOnChange == value)
          {
            set_OnChange(null);
          }
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnDragDrop </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TDragDropEvent get_OnDragDrop()
      {
        TDragDropEvent Value;
        Value = base.get_OnDragDrop();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnDragDrop </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnDragDrop(TDragDropEvent Value)
      {
        base.set_OnDragDrop(Value);
      }
      /// <summary>
      /// The drag, dock, focus, key and mouse events below follow the same pattern as
      /// OnContextPopup and forward to the base.
      /// </summary>
      public new event TDragDropEvent OnDragDrop
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnDragDrop += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnDragDrop -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnDragOver </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TDragOverEvent get_OnDragOver()
      {
        TDragOverEvent Value;
        Value = base.get_OnDragOver();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnDragOver </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnDragOver(TDragOverEvent Value)
      {
        base.set_OnDragOver(Value);
      }
      public new event TDragOverEvent OnDragOver
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnDragOver += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnDragOver -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnEndDock </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TEndDragEvent get_OnEndDock()
      {
        TEndDragEvent Value;
        Value = base.get_OnEndDock();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnEndDock </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnEndDock(TEndDragEvent Value)
      {
        base.set_OnEndDock(Value);
      }
      public new event TEndDragEvent OnEndDock
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnEndDock += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnEndDock -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnEndDrag </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TEndDragEvent get_OnEndDrag()
      {
        TEndDragEvent Value;
        Value = base.get_OnEndDrag();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnEndDrag </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnEndDrag(TEndDragEvent Value)
      {
        base.set_OnEndDrag(Value);
      }
      public new event TEndDragEvent OnEndDrag
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnEndDrag += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnEndDrag -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnEnter </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnEnter()
      {
        TNotifyEvent Value;
        Value = base.get_OnEnter();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnEnter </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnEnter(TNotifyEvent Value)
      {
        base.set_OnEnter(Value);
      }
      public new event TNotifyEvent OnEnter
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnEnter += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnEnter -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnExit </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnExit()
      {
        TNotifyEvent Value;
        Value = base.get_OnExit();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnExit </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnExit(TNotifyEvent Value)
      {
        base.set_OnExit(Value);
      }
      public new event TNotifyEvent OnExit
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnExit += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnExit -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnKeyDown </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TKeyEvent get_OnKeyDown()
      {
        TKeyEvent Value;
        Value = base.get_OnKeyDown();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnKeyDown </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnKeyDown(TKeyEvent Value)
      {
        base.set_OnKeyDown(Value);
      }
      public new event TKeyEvent OnKeyDown
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnKeyDown += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnKeyDown -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnKeyPress </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TKeyPressEvent get_OnKeyPress()
      {
        TKeyPressEvent Value;
        Value = base.get_OnKeyPress();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnKeyPress </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnKeyPress(TKeyPressEvent Value)
      {
        base.set_OnKeyPress(Value);
      }
      public new event TKeyPressEvent OnKeyPress
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnKeyPress += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnKeyPress -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnKeyUp </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TKeyEvent get_OnKeyUp()
      {
        TKeyEvent Value;
        Value = base.get_OnKeyUp();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnKeyUp </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnKeyUp(TKeyEvent Value)
      {
        base.set_OnKeyUp(Value);
      }
      public new event TKeyEvent OnKeyUp
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnKeyUp += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnKeyUp -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnMouseEnter </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnMouseEnter()
      {
        TNotifyEvent Value;
        Value = base.get_OnMouseEnter();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnMouseEnter </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnMouseEnter(TNotifyEvent Value)
      {
        base.set_OnMouseEnter(Value);
      }
      public new event TNotifyEvent OnMouseEnter
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnMouseEnter += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnMouseEnter -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnMouseLeave </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnMouseLeave()
      {
        TNotifyEvent Value;
        Value = base.get_OnMouseLeave();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnMouseLeave </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnMouseLeave(TNotifyEvent Value)
      {
        base.set_OnMouseLeave(Value);
      }
      public new event TNotifyEvent OnMouseLeave
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnMouseLeave += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnMouseLeave -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnScroll </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public TScrollEvent get_OnScroll()
      {
        // FOnScroll is the single handler that Scroll calls, with the position passed by
        // reference.
        TScrollEvent Value;
        Value = FOnScroll;
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnScroll </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public void set_OnScroll(TScrollEvent Value)
      {
        FOnScroll = Value;
      }
      /// <summary>
      /// Like OnChange, OnScroll keeps one handler: a second add replaces the first, and remove
      /// clears it only for the same delegate.
      /// </summary>
      public event TScrollEvent OnScroll
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          set_OnScroll(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          if(FOnScroll == value)
          {
            set_OnScroll(null);
          }
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnStartDock </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TStartDockEvent get_OnStartDock()
      {
        TStartDockEvent Value;
        Value = base.get_OnStartDock();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnStartDock </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnStartDock(TStartDockEvent Value)
      {
        base.set_OnStartDock(Value);
      }
      public new event TStartDockEvent OnStartDock
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnStartDock += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnStartDock -= value;
        }
      }

      /// <remarks>
      ///  <para> TScrollBar.get_OnStartDrag </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TStartDragEvent get_OnStartDrag()
      {
        TStartDragEvent Value;
        Value = base.get_OnStartDrag();
        return Value;
      }

      /// <remarks>
      ///  <para> TScrollBar.set_OnStartDrag </para>
      /// </remarks>
      ///
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnStartDrag(TStartDragEvent Value)
      {
        base.set_OnStartDrag(Value);
      }
      public new event TStartDragEvent OnStartDrag
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
          base.OnStartDrag += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
          base.OnStartDrag -= value;
        }
      }

      /// <summary>
      /// rt derives from TWinControl.mg and ties that base to the TScrollBar type.
      /// </summary>
      [CLSCompliant(false), ComVisible(false)]
      public class rt : TWinControl.mg
      {
        public rt ()
        {
          // The constructor records TScrollBar's type handle and sets FClassParent from
          // TWinControl.mg.atk.
          FInstanceTypeHandle = typeof(TScrollBar).TypeHandle;
          FClassParent = TWinControl.mg.atk;
        }
        public override object __n44d8890f883820620ec58307(Component AOwner)
        {
          // The override only constructs a TScrollBar, so all defaults come from the TScrollBar
          // constructor.
          return new TScrollBar(AOwner);
        }
      }
    }
}
