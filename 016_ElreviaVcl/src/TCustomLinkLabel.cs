/*
 * Implements a label control that shows caption text with anchor tags as clickable links. If the
 * version check passes and themes are supported, the window is created as a SysLink control;
 * otherwise it is created as a STATIC control. CreateParams picks the window class and style bits
 * from the alignment, right-to-left and visual style settings. AdjustBounds resizes the control
 * while autosize is on, and it runs after window creation, font changes, caption changes and when
 * autosize is switched on. Link clicks arrive in CMNotify and go to a single OnLinkClick handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ExtCtrls
{
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public partial class TCustomLinkLabel : TWinControl
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class Meta : TWinControl.Meta
    {
      /// <summary>
      /// Class-reference object that records which type it builds and links to the parent class's
      /// meta object.
      /// </summary>
      public Meta()
      {
        FInstanceTypeHandle = typeof(TCustomLinkLabel).TypeHandle;
        FClassParent = TWinControl.Meta.Instance;
      }
      
      /// <summary>
      /// Creates the shared Instance and forces TCustomLinkLabel's static constructor to run, so
      /// the unit it depends on is initialized before any instance is built.
      /// </summary>
      static Meta()
      {
        Instance = new Meta();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomLinkLabel).TypeHandle);
      }

      public override object CreateInstance(Component AOwner)
      {
        object Result = new TCustomLinkLabel(AOwner);
        return Result;
      }
    }
    
    /// <summary>
    /// Sizes the control to fit its text, keeping Left and Top. It does nothing while bit 0 of the
    /// component state is set or autosize is off. Both branches add four times each border metric
    /// to the measured size; for example, a text width of 50 with a metric of 1 gives a width of
    /// 54.
    /// </summary>
    internal void AdjustBounds()
    {
      IntPtr DC, SaveFont;
      TSize SL = default(TSize);
      if ((((int)TComponentHelper.get_ComponentState(this) & 1) == 0 && FAutoSize))
      {
        if (Elrevia.Vcl.Units.SysUtils.CheckWin32Version(6, 0) && UseThemes())
        {
          // With no window handle yet, nothing is measured here. CreateWnd calls this method again
          // once the handle exists.
          if (HandleAllocated())
          {
            IntPtr linkHandle = Handle;
            int idealSizeMessage = 1793;
            // The widest possible limit lets the control report its size on one unwrapped line.
            IntPtr maxWidth = (IntPtr)int.MaxValue;
            // The struct is boxed so the helper can fill it by reference, then it is unboxed back
            // into SL.
            object idealSize = SL;
            Elrevia.Vcl.Units.Messages.SendGetStructMessage(linkHandle, (uint)idealSizeMessage, maxWidth, ref idealSize, false);
            SL = (TSize)idealSize;
            SetBounds(Left, Top, SL.cx + (Elrevia.Vcl.Units.Windows.GetSystemMetrics(5) << 2), SL.cy + (Elrevia.Vcl.Units.Windows.GetSystemMetrics(6) << 2));
          }
        }
        else
        {
          // Measures with a screen device context and the control's font. SelectObject and
          // ReleaseDC in the finally blocks restore the old font and free the context even if
          // measuring fails.
          DC = Elrevia.Vcl.Units.Windows.GetDC(IntPtr.Zero);
          try
          {
            SaveFont = Elrevia.Vcl.Units.Windows.SelectObject(DC, this.Font.Handle);
            try
            {
              if (Elrevia.Vcl.Units.SysUtils.CheckWin32Version(5, 1) && UseThemes())
              {
                // The SysLink control hides anchor tags, so only the visible text from ParseLinks
                // is measured.
                string plainText = ParseLinks();
                int plainLength;
                if (plainText == null)
                  plainLength = 0;
                else
                  plainLength = plainText.Length;
                Elrevia.Vcl.Units.Windows.GetTextExtentPoint32(DC, plainText, plainLength, out SL);
              }
              else
              {
                // The STATIC control shows tags literally, so the raw caption is measured.
                string captionText = Caption;
                string captionForLength = Caption;
                int captionLength;
                if (captionForLength == null)
                  captionLength = 0;
                else
                  captionLength = captionForLength.Length;
                Elrevia.Vcl.Units.Windows.GetTextExtentPoint32(DC, captionText, captionLength, out SL);
              }
            }
            finally
            {
              Elrevia.Vcl.Units.Windows.SelectObject(DC, SaveFont);
            }
          }
          finally
          {
            Elrevia.Vcl.Units.Windows.ReleaseDC(IntPtr.Zero, DC);
          }
          SetBounds(Left, Top, SL.cx + (Elrevia.Vcl.Units.Windows.GetSystemMetrics(5) << 2), SL.cy + (Elrevia.Vcl.Units.Windows.GetSystemMetrics(6) << 2));
        }
      }
    }
    
    /// <summary>
    /// Raises OnLinkClick only when a handler is assigned.
    /// </summary>
    internal void DoOnLinkClick([In] string Link, TSysLinkType LinkType)
    {
      if (FOnLinkClick != null)
        FOnLinkClick(this, Link, LinkType);
    }
    
    /// <summary>
    /// Strips anchor tags from Caption and returns the visible text. Indices I, J and K are
    /// one-based, so they are read as [I - 1]. A start tag is any '&lt;' followed by 'A' or 'a' and
    /// later closed by '&gt;'; the end tag must be exactly "&lt;/a&gt;" in either case. Any other
    /// '&lt;' is copied as text. For example, "Go &lt;a href=x&gt;here&lt;/a&gt;!" gives "Go
    /// here!".
    /// </summary>
    internal string ParseLinks()
    {
      string EL = default(string);
      int I, J, Count, Len, K;
      psmState State;
      char TagChar;
      bool IsAnchor, IsClose;
      string captionForCheck = Caption;
      if (((captionForCheck == null ? 0 : captionForCheck.Length) == 0))
        EL = "";
      else
      {
        string captionForSize = Caption;
        int captionSize = captionForSize == null ? 0 : captionForSize.Length;
        if (EL == null)
          EL = string.Empty;
        // Presizes EL to the caption length. The output never grows longer, because every branch
        // copies at most one output char per input char.
        if (captionSize > EL.Length)
          EL = EL.PadRight(captionSize);
        else
          EL = EL.Substring(0, captionSize);
        I = 1;
        State = psmState.psmLinkStart;
        Count = 0;
        string captionText = Caption;
        Len = captionText == null ? 0 : captionText.Length;
        if (I <= Len)
          do
          {
            if ((Caption[I - 1] == '<'))
            {
              J = I;
              // A '<' as the last character is kept as text and ends the scan.
              if ((I == Len))
              {
                Count += 1;
                Elrevia.Delphi.Units.System.SetStringChar(ref EL, Count - 1, Caption[I - 1]);
                break;
              }
              J += 1;
              if ((State == psmState.psmLinkStart))
              {
                TagChar = Caption[J - 1];
                // Only the first letter after '<' is checked, so a tag such as "<abbr ...>" is
                // also treated as an anchor start.
                IsAnchor = (TagChar == 'A' || TagChar == 'a');
                if (IsAnchor)
                {
                  for (; (J <= Len && Caption[J - 1] != '>'); J += 1)
                  {}
                  // With no closing '>', the rest of the caption from '<' onward is copied
                  // unchanged and the scan stops.
                  if ((J > Len))
                  {
                    for (K = 0; K <= J - I - 1; K += 1)
                      Elrevia.Delphi.Units.System.SetStringChar(ref EL, Count + K, Caption[I + K - 1]);
                    Count += J - I;
                    break;
                  }
                  else
                  {
                    // Skips the whole start tag, and the state now waits for a closing tag.
                    I = J + 1;
                    State = psmState.psmLinkEnd;
                  }
                }
                else
                {
                  Count += 1;
                  Elrevia.Delphi.Units.System.SetStringChar(ref EL, Count - 1, Caption[I - 1]);
                  I += 1;
                }
              }
              else
              {
                if ((J < Len && Caption[J - 1] == '/'))
                {
                  TagChar = Caption[(J + 1) - 1];
                  IsAnchor = (TagChar == 'A' || TagChar == 'a');
                }
                else
                  IsAnchor = false;
                // The check J + 1 < Len makes sure a '>' can exist at position J + 2 before it is
                // read.
                if (IsAnchor && J + 1 < Len)
                  IsClose = (Caption[(J + 2) - 1] == '>');
                else
                  IsClose = false;
                if (IsClose)
                {
                  // Skips the four characters of "</a>" and returns to looking for the next start
                  // tag.
                  I += 4;
                  State = psmState.psmLinkStart;
                }
                else
                {
                  Count += 1;
                  Elrevia.Delphi.Units.System.SetStringChar(ref EL, Count - 1, Caption[I - 1]);
                  I += 1;
                }
              }
            }
            else
            {
              Count += 1;
              Elrevia.Delphi.Units.System.SetStringChar(ref EL, Count - 1, Caption[I - 1]);
              I += 1;
            }
          } while (I <= Len);
        if (EL == null)
          EL = string.Empty;
        // Trims the presized buffer down to the Count characters actually written.
        if (Count > EL.Length)
          EL = EL.PadRight(Count);
        else
          EL = EL.Substring(0, Count);
      }
      return EL;
    }
    
    /// <summary>
    /// An existing window is recreated because the alignment lives in style bits set only by
    /// CreateParams.
    /// </summary>
    internal void SetAlignment([In] TLinkAlignment Value)
    {
      if ((Value != FAlignment))
      {
        FAlignment = Value;
        if (HandleAllocated())
          RecreateWnd();
      }
    }
    
    /// <summary>
    /// Recreates an existing window so CreateParams applies the new visual style bits.
    /// </summary>
    internal void SetUseVisualStyle([In] bool Value)
    {
      if ((Value != FUseVisualStyle))
      {
        FUseVisualStyle = Value;
        if (HandleAllocated())
          RecreateWnd();
      }
    }
    
    [MessageMethodAttribute(45070)]
    public virtual void CMFontChanged(ref TMessage Message)
    {
      base.CMFontChanged(ref Message);
      AdjustBounds();
    }
    
    [MessageMethodAttribute(45074)]
    public virtual void CMTextChanged(ref TMessage Message)
    {
      base.CMTextChanged(ref Message);
      AdjustBounds();
      Invalidate();
    }
    
    /// <summary>
    /// Handles only two specific notification codes from the child control. If a link has an empty
    /// ID, its URL is passed with sltURL; otherwise the ID is passed with sltID.
    /// </summary>
    [MessageMethodAttribute(48206)]
    public virtual void CMNotify(ref TWMNotify Message)
    {
      tagLITEM LItem;
      tagNMHDR header = Message.NMHdr;
      int notifyCode = header.code;
      if ((notifyCode == -4 || notifyCode == -2))
      {
        LItem = new TWMNotifySL(((TMessageCracker)Message).OriginalMessage).LItem;
        if ((Elrevia.Delphi.Units.System.CompareStrings(LItem.szID, "") == 0))
          DoOnLinkClick(LItem.szUrl, TSysLinkType.sltURL);
        else
          DoOnLinkClick(LItem.szID, TSysLinkType.sltID);
      }
    }
    
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      uint style;
      base.CreateParams(ref Params);
      if (((Elrevia.Vcl.Units.SysUtils.CheckWin32Version(5, 1) && UseThemes())))
      {
        CreateSubClass(ref Params, "SysLink");
        // Style tables are indexed by right-to-left (1) or not (0), and then by the alignment's
        // ordinal.
        style = LinkLabelStyles.LinkAlignments[UseRightToLeftAlignment() ? 1 : 0, (int)(byte)(FAlignment)] | LinkLabelStyles.VisualStyles[FUseVisualStyle ? 1 : 0];
      }
      else
      {
        CreateSubClass(ref Params, "STATIC");
        style = LinkLabelStyles.TextAlignments[UseRightToLeftAlignment() ? 1 : 0, (int)(byte)(FAlignment)];
      }
      Params.Style |= style;
      {
        ref TWndClassInfo windowClass = ref Params.WindowClass;
        // Clears bit 0 of the window class style and keeps every other bit.
        windowClass.style &= 4294967294u;
      }
    }
    
    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // Sizes the control once the handle exists, so the themed path can query the control itself.
      AdjustBounds();
    }
    
    /// <summary>
    /// Only switching autosize on triggers a resize. Switching it off keeps the current bounds.
    /// </summary>
    protected internal override void SetAutoSize(bool Value)
    {
      if ((FAutoSize != Value))
      {
        FAutoSize = Value;
        if (Value)
          AdjustBounds();
      }
    }
    
    protected internal virtual bool UseThemes()
    {
      bool supported = Elrevia.Vcl.Units.ExtCtrls.IsLinkLabelSupported();
      return supported;
    }
    
    /// <summary>
    /// Starts with autosize on, visual style off, parent double buffering off, and a size of 53 by
    /// 17 until the first AdjustBounds.
    /// </summary>
    public TCustomLinkLabel(Component AOwner) : base(AOwner)
    {
      FAlignment = default(TLinkAlignment);
      FAutoSize = true;
      FUseVisualStyle = false;
      ParentDoubleBuffered = false;
      Width = 53;
      Height = 17;
    }
    
    static TCustomLinkLabel()
    {
      // Makes sure the ExtCtrls unit's static state is initialized before this class is used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
    }
    
    [Browsable(false)]
    public TLinkAlignment Alignment
    {
      get
      {
        TLinkAlignment Result = FAlignment;
        return Result;
      }
      [param: In]
      set
      {
        SetAlignment(value);
      }
    }
    
    [Browsable(false)]
    public bool AutoSize
    {
      get
      {
        bool Result = FAutoSize;
        return Result;
      }
      set
      {
        SetAutoSize(value);
      }
    }
    
    [Browsable(false)]
    public bool UseVisualStyle
    {
      get
      {
        bool Result = FUseVisualStyle;
        return Result;
      }
      [param: In]
      set
      {
        SetUseVisualStyle(value);
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSysLinkEvent get_OnLinkClick()
    {
      TSysLinkEvent Result = FOnLinkClick;
      return Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnLinkClick(TSysLinkEvent Value)
    {
      FOnLinkClick = Value;
    }
    
    /// <summary>
    /// Holds at most one handler: add replaces any existing handler, and remove clears it only when
    /// the same delegate is passed.
    /// </summary>
    [Browsable(false)]
    public event TSysLinkEvent OnLinkClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnLinkClick(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnLinkClick == value)
          set_OnLinkClick(null);
      }
    }
  }
}
