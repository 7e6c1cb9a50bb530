/*
 * Provides two fixed action bar color schemes, each a TCustomActionBarColorMap subclass. Each
 * UpdateColors override first lets the base class fill in values and then overwrites them with its
 * own set. Every color property is re-declared as a browsable wrapper that reads and writes the
 * inherited property, with a DefaultValue that must match what UpdateColors assigns, so the two
 * have to be edited together. Each map also has a nested class object that records the map's type
 * handle, keeps one static instance, and builds new maps from an owner. The static constructors
 * chain from the class object to the map to the ActnColorMaps unit type, so the unit is
 * initialized before either map type is used.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 109, 114, 219, 429, 168, 162

namespace Elrevia.Vcl {
  /// <summary>
  /// Elrevia.Vcl.ActnColorMaps
  /// </summary>
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnColorMaps")]
  public partial class TXPColorMap : TCustomActionBarColorMap
  {
    /// <summary>
    /// Only passes the owner to the base constructor; any initial colors come from the base class.
    /// </summary>
    public TXPColorMap(Component AOwner) : base(AOwner)
    {
    }
    
    /// <summary>
    /// base.UpdateColors runs first so that every assignment below overrides what the base set, and
    /// any color not listed here keeps the base value.
    /// </summary>
    public override void UpdateColors()
    {
      base.UpdateColors();
      Color = Graphics.clBtnFace;
      MenuColor = Graphics.clWindow;
      BtnFrameColor = (TColor)0xC66931;
      BtnSelectedColor = Graphics.clWhite;
      BtnSelectedFont = Graphics.clWindowText;
      DisabledFontColor = Graphics.clGrayText;
      DisabledFontShadow = Graphics.clBtnHighlight;
      DisabledColor = Graphics.clGray;
      FontColor = Graphics.clWindowText;
      FrameTopLeftInner = Graphics.clWhite;
      FrameTopLeftOuter = (TColor)0x7A868A;
      FrameBottomRightInner = Graphics.clWhite;
      FrameBottomRightOuter = (TColor)0x7A868A;
      // Computed at run time from clBtnFace with a factor of 15 through
      // GraphUtil.GetHighLightColor, so the result follows the system button face color rather
      // than a constant.
      HighlightColor = GraphUtil.GetHighLightColor(Graphics.clBtnFace, 15);
      HotColor = Graphics.clDefault;
      HotFontColor = Graphics.clDefault;
      SelectedColor = (TColor)0xEFD3C6;
      SelectedFontColor = Graphics.clBlack;
      ShadowColor = Graphics.cl3DDkShadow;
      // Same computation as HighlightColor, so both start out equal after an update.
      UnusedColor = GraphUtil.GetHighLightColor(Graphics.clBtnFace, 15);
    }
    
    /// <summary>
    /// Class object for TXPColorMap: code holding it can read the instance type and parent through
    /// the fields set below and create maps through the __n44d8890f883820620ec58307 override.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TXPColorMapClass : TCustomActionBarColorMap.s
    {
      /// <summary>
      /// Runs once per type. It stores one shared class object in Instance and then forces
      /// TXPColorMap's static constructor, which in turn initializes the ActnColorMaps unit, so
      /// touching the class object initializes the whole chain.
      /// </summary>
      static TXPColorMapClass()
      {
        Instance = new TXPColorMap.TXPColorMapClass();
        RuntimeHelpers.RunClassConstructor(typeof(TXPColorMap).TypeHandle);
      }
      
      public TXPColorMapClass()
      {
        // Type handle of the map this class object produces; it names TXPColorMap, not the nested
        // class.
        FInstanceTypeHandle = typeof(TXPColorMap).TypeHandle;
        // Parent link taken from the TCustomActionBarColorMap.s.ey member.
        FClassParent = TCustomActionBarColorMap.s.ey;
      }
      
      /// <summary>
      /// Each call returns a new TXPColorMap owned by AOwner, typed as object; no colors are set
      /// beyond what the constructor does.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        object result = new TXPColorMap(AOwner);
        return result;
      }
      /// <summary>
      /// Private and assigned only in the static constructor, so it holds one object for the
      /// lifetime of the type.
      /// </summary>
      static TXPColorMapClass Instance;
    } //TXPColorMapClass
    
    /// <summary>
    /// Each wrapper below only forwards to the inherited property of the same name and stores
    /// nothing itself. Browsable(true) shows it in property grids, and its DefaultValue must equal
    /// the value UpdateColors assigns, or a designer that honours DefaultValue will see a freshly
    /// updated map as modified.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(Graphics.cl3DDkShadow)]
    public TColor ShadowColor { get { return base.ShadowColor; } set { base.ShadowColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBtnFace)]
    public new TColor Color { get { return base.Color; } [param:In] set { base.Color = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clGray)]
    public TColor DisabledColor { get { return base.DisabledColor; } set { base.DisabledColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clGrayText)]
    public TColor DisabledFontColor { get { return base.DisabledFontColor; } set { base.DisabledFontColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBtnHighlight)]
    public TColor DisabledFontShadow { get { return base.DisabledFontShadow; } set { base.DisabledFontShadow = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWindowText)]
    public new TColor FontColor { get { return base.FontColor; } [param:In] set { base.FontColor = value; } }
    
    /// <summary>
    /// No DefaultValue is declared, because UpdateColors assigns a value computed from the system
    /// button face color, so there is no constant to compare against.
    /// </summary>
    [Browsable(true)]
    public TColor HighlightColor { get { return base.HighlightColor; } set { base.HighlightColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clDefault)]
    public TColor HotColor { get { return base.HotColor; } set { base.HotColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clDefault)]
    public TColor HotFontColor { get { return base.HotFontColor; } set { base.HotFontColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWindow)]
    public new TColor MenuColor { get { return base.MenuColor; } set { base.MenuColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWhite)]
    public TColor FrameTopLeftInner { get { return base.FrameTopLeftInner; } set { base.FrameTopLeftInner = value; } }
    
    /// <summary>
    /// This default is a raw integer and must stay identical to the literal cast to TColor in
    /// UpdateColors.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(0x7A868A)]
    public TColor FrameTopLeftOuter { get { return base.FrameTopLeftOuter; } set { base.FrameTopLeftOuter = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWhite)]
    public TColor FrameBottomRightInner { get { return base.FrameBottomRightInner; } set { base.FrameBottomRightInner = value; } }
    
    [Browsable(true)]
    [DefaultValue(0x7A868A)]
    public TColor FrameBottomRightOuter { get { return base.FrameBottomRightOuter; } set { base.FrameBottomRightOuter = value; } }
    
    [Browsable(true)]
    [DefaultValue(0xC66931)]
    public TColor BtnFrameColor { get { return base.BtnFrameColor; } set { base.BtnFrameColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWhite)]
    public TColor BtnSelectedColor { get { return base.BtnSelectedColor; } set { base.BtnSelectedColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWindowText)]
    public TColor BtnSelectedFont { get { return base.BtnSelectedFont; } set { base.BtnSelectedFont = value; } }
    
    [Browsable(true)]
    [DefaultValue(0xEFD3C6)]
    public TColor SelectedColor { get { return base.SelectedColor; } set { base.SelectedColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor SelectedFontColor { get { return base.SelectedFontColor; } set { base.SelectedFontColor = value; } }
    
    /// <summary>
    /// Like HighlightColor, it has no DefaultValue because its value is computed at run time.
    /// </summary>
    [Browsable(true)]
    public TColor UnusedColor { get { return base.UnusedColor; } set { base.UnusedColor = value; } }
    
    /// <summary>
    /// Synchronized locks on this map instance, so calls through these accessors and the event
    /// below are serialized per object; the handler itself is held by the base class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnColorChange()
    {
      TNotifyEvent result = base.get_OnColorChange();
      return result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnColorChange(TNotifyEvent Value)
    {
      base.set_OnColorChange(Value);
    }
    
    /// <summary>
    /// Re-declares the base event with new; add and remove pass the delegate straight to the base
    /// event under the same instance lock.
    /// </summary>
    public new event TNotifyEvent OnColorChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnColorChange += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnColorChange -= value; }
    }
    
    /// <summary>
    /// Makes sure the ActnColorMaps unit type's static constructor has run before TXPColorMap's
    /// static members are used; RunClassConstructor does nothing if it has already run.
    /// </summary>
    static TXPColorMap()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnColorMaps).TypeHandle);
    }
    
  } //class TXPColorMap
  
  /// <summary>
  /// Elrevia.Vcl.ActnColorMaps
  /// </summary>
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnColorMaps")]
  public partial class TTwilightColorMap : TCustomActionBarColorMap
  {
    /// <summary>
    /// As in TXPColorMap, the owner is only passed on to the base constructor.
    /// </summary>
    public TTwilightColorMap(Component AOwner) : base(AOwner)
    {
    }
    
    /// <summary>
    /// BtnFrameColor is not assigned in this override, so after an update its value is whatever
    /// base.UpdateColors left.
    /// </summary>
    public override void UpdateColors()
    {
      base.UpdateColors();
      // Dark scheme: background, menu, frame inner edges and shadows are black and text is white,
      // while cl3DDkShadow fills the disabled, outer frame, selected and button-selected slots.
      Color = Graphics.clBlack;
      MenuColor = Graphics.clBlack;
      DisabledFontColor = Graphics.clGrayText;
      DisabledFontShadow = Graphics.clBlack;
      DisabledColor = Graphics.cl3DDkShadow;
      FontColor = Graphics.clWhite;
      FrameTopLeftInner = Graphics.clBlack;
      FrameTopLeftOuter = Graphics.cl3DDkShadow;
      FrameBottomRightInner = Graphics.clBlack;
      FrameBottomRightOuter = Graphics.cl3DDkShadow;
      HighlightColor = Graphics.clBlack;
      HotColor = Graphics.clDefault;
      HotFontColor = Graphics.clWhite;
      BtnSelectedColor = Graphics.cl3DDkShadow;
      BtnSelectedFont = Graphics.clBlack;
      SelectedColor = Graphics.cl3DDkShadow;
      SelectedFontColor = Graphics.clBlack;
      ShadowColor = Graphics.clBlack;
      UnusedColor = Graphics.clBlack;
    }
    
    /// <summary>
    /// Same class-object pattern as TXPColorMapClass, bound to TTwilightColorMap.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TTwilightColorMapClass : TCustomActionBarColorMap.s
    {
      /// <summary>
      /// Instance is created first, then TTwilightColorMap's static constructor runs, which in turn
      /// initializes the ActnColorMaps unit.
      /// </summary>
      static TTwilightColorMapClass()
      {
        Instance = new TTwilightColorMap.TTwilightColorMapClass();
        RuntimeHelpers.RunClassConstructor(typeof(TTwilightColorMap).TypeHandle);
      }
      
      public TTwilightColorMapClass()
      {
        FInstanceTypeHandle = typeof(TTwilightColorMap).TypeHandle;
        FClassParent = TCustomActionBarColorMap.s.ey;
      }
      
      /// <summary>
      /// Builds a new TTwilightColorMap owned by AOwner on each call.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        object result = new TTwilightColorMap(AOwner);
        return result;
      }
      static TTwilightColorMapClass Instance;
    } //TTwilightColorMapClass
    
    /// <summary>
    /// These wrappers forward to the inherited properties just as in TXPColorMap. Their
    /// DefaultValues mirror this class's UpdateColors, and several differ from the XP defaults for
    /// the same names, so copying attributes between the two classes would misreport defaults.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public new TColor Color { get { return base.Color; } [param:In] set { base.Color = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clGrayText)]
    public TColor DisabledFontColor { get { return base.DisabledFontColor; } set { base.DisabledFontColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor DisabledFontShadow { get { return base.DisabledFontShadow; } set { base.DisabledFontShadow = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWhite)]
    public new TColor FontColor { get { return base.FontColor; } [param:In] set { base.FontColor = value; } }
    
    [Browsable(true)]
    public TColor HighlightColor { get { return base.HighlightColor; } set { base.HighlightColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clDefault)]
    public TColor HotColor { get { return base.HotColor; } set { base.HotColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clWhite)]
    public TColor HotFontColor { get { return base.HotFontColor; } set { base.HotFontColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor FrameTopLeftInner { get { return base.FrameTopLeftInner; } set { base.FrameTopLeftInner = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.cl3DDkShadow)]
    public TColor FrameTopLeftOuter { get { return base.FrameTopLeftOuter; } set { base.FrameTopLeftOuter = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor FrameBottomRightInner { get { return base.FrameBottomRightInner; } set { base.FrameBottomRightInner = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.cl3DDkShadow)]
    public TColor FrameBottomRightOuter { get { return base.FrameBottomRightOuter; } set { base.FrameBottomRightOuter = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.cl3DDkShadow)]
    public TColor BtnFrameColor { get { return base.BtnFrameColor; } set { base.BtnFrameColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.cl3DDkShadow)]
    public TColor BtnSelectedColor { get { return base.BtnSelectedColor; } set { base.BtnSelectedColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor BtnSelectedFont { get { return base.BtnSelectedFont; } set { base.BtnSelectedFont = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public new TColor MenuColor { get { return base.MenuColor; } set { base.MenuColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.cl3DDkShadow)]
    public TColor DisabledColor { get { return base.DisabledColor; } set { base.DisabledColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.cl3DDkShadow)]
    public TColor SelectedColor { get { return base.SelectedColor; } set { base.SelectedColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor SelectedFontColor { get { return base.SelectedFontColor; } set { base.SelectedFontColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor ShadowColor { get { return base.ShadowColor; } set { base.ShadowColor = value; } }
    
    [Browsable(true)]
    [DefaultValue(Graphics.clBlack)]
    public TColor UnusedColor { get { return base.UnusedColor; } set { base.UnusedColor = value; } }
    
    /// <summary>
    /// Same per-instance locking as in TXPColorMap; the handler is stored by the base class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnColorChange()
    {
      TNotifyEvent result = base.get_OnColorChange();
      return result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnColorChange(TNotifyEvent Value)
    {
      base.set_OnColorChange(Value);
    }
    
    /// <summary>
    /// The add and remove accessors forward to the base event under the instance lock.
    /// </summary>
    public new event TNotifyEvent OnColorChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnColorChange += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnColorChange -= value; }
    }
    
    /// <summary>
    /// Forces the unit's static constructor before TTwilightColorMap's static state is used, in the
    /// same way as TXPColorMap.
    /// </summary>
    static TTwilightColorMap()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnColorMaps).TypeHandle);
    }
    
  } //class TTwilightColorMap
  
} //namespace
