/*
 * Keeps one set of action bar colors and pushes changes to each action bar registered with it.
 * Bars join through Add, which asks for a free notification and applies ColorProc and
 * FontColorProc at once. Notification and Remove take them out of FActionBars again. Setting Color
 * or FontColor goes through SetColor or SetFontColor, which fill any field still holding the
 * 0x20000000 marker with a value derived from Color and then run UpdateActionBars with the
 * matching update procedure. DisabledColor and UnusedColor resolve their markers when read, and
 * the remaining members forward component, persistence and class-reference work to
 * TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  using Elrevia.Delphi;

  /// <summary>
  /// Class to encapsulate action bar color schemes.
  /// </summary>
  [TUnitName( "Elrevia.Vcl.ActnMan" )]
  [RootDesignerSerializerAttribute( "", "", false )]
  public partial class TCustomActionBarColorMap : System.ComponentModel.Component,
    IDisposable, __n540d45434920155a96117943, __n55dcf512b8b3d981086a5e3e
  {
    /// <summary>
    /// Resolves the stored disabled color on read. Outside design state, a field equal to
    /// 0x1fffffff yields the current Color: with Color set to X, the result is X. In design state,
    /// or for any other stored value, the raw field is returned, so the designer still sees the
    /// marker.
    /// </summary>
    internal TColor GetDisabledColor(  )
    {
        TColor Result;
        // csDesigning is a flag in the ComponentState set, so it is tested with a bitmask rather
        // than by equality.
        if ( ! ((TComponentHelper.get_ComponentState( this ) & TComponentState.csDesigning )!=0) &&
          (this.FDisabledColor == (TColor)0x1fffffff ))
          Result = this.Color;
        else
          Result = this.FDisabledColor;
        return	Result;
      } //*    function TCustomActionBarColorMap.GetDisabledColor

      /// <summary>
      /// While FUnusedColor still holds the 0x20000000 marker, the getter derives a value from the
      /// current Color through GetHighLightColor with 19 on each read. It stores nothing, so the
      /// result follows later Color changes.
      /// </summary>
      internal TColor GetUnusedColor(  )
      {
        TColor Result;
        if (this.FUnusedColor == (TColor)0x20000000 )
          Result = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor( Color, 19 );
        else
          Result = this.FUnusedColor;
        return	Result;
      } //*    function TCustomActionBarColorMap.GetUnusedColor

      /// <summary>
      /// Null bars are ignored, and a bar already in FActionBars is not added twice, so neither
      /// repaint nor notification is repeated for it.
      /// </summary>
      protected internal void Add( TCustomActionBar ActionBar )
      {
        if (( ActionBar != null ) &&
          ( FActionBars.IndexOf( ActionBar ) == - 1 ))
        {
          FActionBars.Add( ActionBar );
          // Registers for a free notification so that Notification receives opRemove when the bar
          // is destroyed and drops it from the list.
          FreeNotification( ActionBar );
          // Gives the new bar this map's color and font color right away instead of waiting for
          // the next SetColor or SetFontColor.
          Elrevia.Vcl.Units.ActnMan.ColorProc( ActionBar, this );
          Elrevia.Vcl.Units.ActnMan.FontColorProc( ActionBar, this );
        }
      } //*    procedure TCustomActionBarColorMap.Add

      /// <summary>
      /// The helper's default handling runs first. After it, a removed action bar is taken out of
      /// FActionBars, so UpdateActionBars never reaches a destroyed bar.
      /// </summary>
      protected internal virtual void Notification( Component AComponent, TOperation Operation )
      {
        TComponentHelper.Notification( this, AComponent, Operation );
        if (( Operation == TOperation.opRemove ) &&
          (AComponent is TCustomActionBar))
        {
          // A bar that was never added gives -1 here and is left alone.
          int Index = FActionBars.IndexOf( AComponent );
          if ( Index != - 1 )
            FActionBars.Delete( Index );
        }
      } //*    procedure TCustomActionBarColorMap.Notification

      /// <summary>
      /// Explicit interface member that forwards to the virtual method, so overrides in subclasses
      /// are also reached through the interface.
      /// </summary>
      void __n540d45434920155a96117943.Notification( Component AComponent, TOperation Operation )
    {
      Notification(AComponent, Operation);
    }

    /// <summary>
    /// Reverses Add for a bar that stays alive, removing it from the list and cancelling the free
    /// notification.
    /// </summary>
    protected internal void Remove( TCustomActionBar ActionBar )
      {
        if ( ActionBar != null )
        {
          // After Dispose, FActionBars is null, so the lookup is skipped rather than dereferencing
          // it.
          if ( FActionBars != null )
          {
            int Index = FActionBars.IndexOf( ActionBar );
            if ( Index != - 1 )
              FActionBars.Delete( Index );
          }
          // Runs even when the bar was not in the list, so any free notification left from an
          // earlier Add is still cancelled.
          RemoveFreeNotification( ActionBar );
        }
      } //*    procedure TCustomActionBarColorMap.Remove

      /// <summary>
      /// Setting the same color again does nothing: no bar update, no derived fields and no
      /// OnColorChange.
      /// </summary>
      protected internal virtual void SetColor([In] TColor Value)
    {
        if ( FColor != Value )
        {
          FColor = Value;
          // Bars are repainted before the marker fields below are filled, so ColorProc sees those
          // fields as they were before this change.
          UpdateActionBars( new TColorMapUpdateProc( Elrevia.Vcl.Units.ActnMan.ColorProc ), Value );
          // A marker field is replaced by a concrete value here, so later Color changes no longer
          // rederive it unless it is set back to 0x20000000.
          if ( FUnusedColor == (TColor)0x20000000 )
            FUnusedColor = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor( Color, 19 );
          if ( FDisabledFontColor == (TColor)0x20000000 )
            FDisabledFontColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor( Color, - 50 );
          // The handler gets this map as its sender, and it runs only after the bars and derived
          // fields are updated.
          if ( FOnColorChange != null )
            FOnColorChange(this);
        }
      } //*    procedure TCustomActionBarColorMap.SetColor

      /// <summary>
      /// Unlike SetColor, this setter raises no OnColorChange.
      /// </summary>
      protected internal virtual void SetFontColor([In] TColor Value)
    {
        if ( FFontColor != Value )
        {
          FFontColor = Value;
          // Both markers are filled from the current Color, not from the new font color.
          if ( FDisabledFontColor == (TColor)0x20000000 )
            FDisabledFontColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor( Color, - 50 );
          if ( FDisabledFontShadow == (TColor)0x20000000 )
            FDisabledFontShadow = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor( Color, 19 );
          // The font update is pushed only after the derived disabled font fields are filled, so
          // FontColorProc sees their final values.
          UpdateActionBars( new TColorMapUpdateProc( Elrevia.Vcl.Units.ActnMan.FontColorProc ), Value );
        }
      } //*    procedure TCustomActionBarColorMap.SetFontColor

      /// <summary>
      /// Calls UpdateProc once per registered bar, passing this map. Because the entries are cast
      /// with "as", any entry that is not a TCustomActionBar reaches UpdateProc as null.
      /// </summary>
      protected internal void UpdateActionBars( TColorMapUpdateProc UpdateProc, TColor Color )
      {
        // The count is read once before the loop starts.
        int Count = FActionBars.Count;
        for( int Index = 0; Index < Count; Index++ )
          UpdateProc( FActionBars[Index] as TCustomActionBar, this );
      } //*    procedure TCustomActionBarColorMap.UpdateActionBars

      /// <summary>
      /// TComponentHelper.Create sets up the owner relationship before any field of this class is
      /// touched.
      /// </summary>
      public TCustomActionBarColorMap(Component AOwner)
             : base()
      {
        TComponentHelper.Create( this, AOwner );
        // The list must exist before UpdateColors, since an override that assigns Color would
        // reach UpdateActionBars, which reads FActionBars.Count.
        FActionBars = new TList(  );
        this.UpdateColors(  );
      }

      /// <summary>
      /// Disposed_ makes a second call a no-op, so the list is freed and base.Dispose runs only
      /// once.
      /// </summary>
      public virtual void Dispose()
      {
        if ( ! Disposed_)
        {
          object __Temp0 = FActionBars;
  		      // FreeAndNil takes an object by reference, so the list goes through an object
  		      // temporary, and FActionBars ends up null.
  		      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __Temp0);
		        FActionBars = __Temp0 as TList;
          base.Dispose();
          Disposed_ = true;
        }
      }

      /// <summary>
      /// Sources that are not a TCustomActionBarColorMap are ignored without error.
      /// </summary>
      public virtual void Assign(System.MarshalByRefObject Source)
      {
        if ((Source is TCustomActionBarColorMap))
          {
            BtnSelectedColor = (Source as TCustomActionBarColorMap).BtnSelectedColor;
            BtnFrameColor = (Source as TCustomActionBarColorMap).BtnFrameColor;
            BtnSelectedFont = (Source as TCustomActionBarColorMap).BtnSelectedFont;
            // Color goes through SetColor, so it repaints the bars, may fill marker fields and
            // fires the current OnColorChange handler. The explicit values copied after it then
            // overwrite any fields SetColor derived.
            Color = (Source as TCustomActionBarColorMap).Color;
            DesignFocus = (Source as TCustomActionBarColorMap).DesignFocus;
            // The source's getter resolves its marker: at run time a source holding 0x1fffffff
            // hands over its Color, not the marker.
            DisabledColor = (Source as TCustomActionBarColorMap).DisabledColor;
            DisabledFontColor = (Source as TCustomActionBarColorMap).DisabledFontColor;
            DisabledFontShadow = (Source as TCustomActionBarColorMap).DisabledFontShadow;
            FontColor = (Source as TCustomActionBarColorMap).FontColor;
            FrameTopLeftInner = (Source as TCustomActionBarColorMap).FrameTopLeftInner;
            FrameTopLeftOuter = (Source as TCustomActionBarColorMap).FrameTopLeftOuter;
            FrameBottomRightInner = (Source as TCustomActionBarColorMap).FrameBottomRightInner;
            FrameBottomRightOuter = (Source as TCustomActionBarColorMap).FrameBottomRightOuter;
            HighlightColor = (Source as TCustomActionBarColorMap).HighlightColor;
            HotColor = (Source as TCustomActionBarColorMap).HotColor;
            HotFontColor = (Source as TCustomActionBarColorMap).HotFontColor;
            MenuColor = (Source as TCustomActionBarColorMap).MenuColor;
            SelectedColor = (Source as TCustomActionBarColorMap).SelectedColor;
            SelectedFontColor = (Source as TCustomActionBarColorMap).SelectedFontColor;
            ShadowColor = (Source as TCustomActionBarColorMap).ShadowColor;
            UnusedColor = (Source as TCustomActionBarColorMap).UnusedColor;
            // The handler is copied last, so any event fired while the colors above were copied
            // went to this map's old handler.
            set_OnColorChange( (Source as TCustomActionBarColorMap).get_OnColorChange() );
          }
      }

      /// <summary>
      /// Only DesignFocus is reset here. Subclasses can override this method to fill the remaining
      /// colors, and the constructor calls it.
      /// </summary>
      public virtual void UpdateColors()
      {
        FDesignFocus = (TColor)0;
      }

      //* property TCustomActionBarColorMap.BtnFrameColor
      [Browsable(false)]
      public TColor BtnFrameColor
      {
        get { { TColor __Result = FBtnFrameColor; return __Result; } }
        set { FBtnFrameColor = value; }
      }

      //* property TCustomActionBarColorMap.BtnSelectedColor
      [Browsable(false)]
      public TColor BtnSelectedColor
      {
        get { { TColor __Result = FBtnSelectedColor; return __Result; } }
        set { FBtnSelectedColor = value; }
      }

      //* property TCustomActionBarColorMap.BtnSelectedFont
      [Browsable(false)]
      public TColor BtnSelectedFont
      {
        get { { TColor __Result = FBtnSelectedFont; return __Result; } }
        set { FBtnSelectedFont = value; }
      }

      //* property TCustomActionBarColorMap.Color
      [Browsable(false)]
      public TColor Color
      {
        get { { TColor __Result = FColor; return __Result; } }
        [param: In]
        set
        {
          // Routes through SetColor, so assigning Color repaints the bars and raises
          // OnColorChange.
          SetColor( value );
        }
      }

      //* property TCustomActionBarColorMap.DesignFocus
      [Browsable(false)]
      public TColor DesignFocus
      {
        get { { TColor __Result = FDesignFocus; return __Result; } }
        set { FDesignFocus = value; }
      }

      //* property TCustomActionBarColorMap.DisabledColor
      [Browsable(false)]
      public TColor DisabledColor
      {
        // Reads go through GetDisabledColor, while writes store the raw value, markers included.
        get { return this.GetDisabledColor(); }
        set { FDisabledColor = value; }
      }

      //* property TCustomActionBarColorMap.DisabledFontColor
      [Browsable(false)]
      public TColor DisabledFontColor
      {
        get { { TColor __Result = FDisabledFontColor; return __Result; } }
        set { FDisabledFontColor = value; }
      }

      //* property TCustomActionBarColorMap.DisabledFontShadow
      [Browsable(false)]
      public TColor DisabledFontShadow
      {
        get { { TColor __Result = FDisabledFontShadow; return __Result; } }
        set { FDisabledFontShadow = value; }
      }

      //* property TCustomActionBarColorMap.FontColor
      [Browsable(false)]
      public TColor FontColor
      {
        get { { TColor __Result = FFontColor; return __Result; } }
        [param: In]
        set
        {
          // Routes through SetFontColor, so every registered bar gets the new font color.
          SetFontColor( value );
        }
      }

      //* property TCustomActionBarColorMap.FrameTopLeftInner
      [Browsable(false)]
      public TColor FrameTopLeftInner
      {
        get { { TColor __Result = FFrameTopLeftInner; return __Result; } }
        set { FFrameTopLeftInner = value; }
      }

      //* property TCustomActionBarColorMap.FrameTopLeftOuter
      [Browsable(false)]
      public TColor FrameTopLeftOuter
      {
        get { { TColor __Result = FFrameTopLeftOuter; return __Result; } }
        set { FFrameTopLeftOuter = value; }
      }

      //* property TCustomActionBarColorMap.FrameBottomRightInner
      [Browsable(false)]
      public TColor FrameBottomRightInner
      {
        get { { TColor __Result = FFrameBottomRightInner; return __Result; } }
        set { FFrameBottomRightInner = value; }
      }

      //* property TCustomActionBarColorMap.FrameBottomRightOuter
      [Browsable(false)]
      public TColor FrameBottomRightOuter
      {
        get { { TColor __Result = FFrameBottomRightOuter; return __Result; } }
        set { FFrameBottomRightOuter = value; }
      }

      //* property TCustomActionBarColorMap.HighlightColor
      [Browsable(false)]
      public TColor HighlightColor
      {
        get { { TColor __Result = FHighlightColor; return __Result; } }
        set { FHighlightColor = value; }
      }

      //* property TCustomActionBarColorMap.HotColor
      [Browsable(false)]
      public TColor HotColor
      {
        get { { TColor __Result = FHotColor; return __Result; } }
        set { FHotColor = value; }
      }

      //* property TCustomActionBarColorMap.HotFontColor
      [Browsable(false)]
      public TColor HotFontColor
      {
        get { { TColor __Result = FHotFontColor; return __Result; } }
        set { FHotFontColor = value; }
      }

      //* property TCustomActionBarColorMap.MenuColor
      [Browsable(false)]
      public TColor MenuColor
      {
        get { { TColor __Result = FMenuColor; return __Result; } }
        set { FMenuColor = value; }
      }

      //* property TCustomActionBarColorMap.SelectedColor
      [Browsable(false)]
      public TColor SelectedColor
      {
        get { { TColor __Result = FSelectedColor; return __Result; } }
        set { FSelectedColor = value; }
      }

      //* property TCustomActionBarColorMap.SelectedFontColor
      [Browsable(false)]
      public TColor SelectedFontColor
      {
        get { { TColor __Result = FSelectedFontColor; return __Result; } }
        set { FSelectedFontColor = value; }
      }

      //* property TCustomActionBarColorMap.ShadowColor
      [Browsable(false)]
      public TColor ShadowColor
      {
        get { { TColor __Result = FShadowColor; return __Result; } }
        set { FShadowColor = value; }
      }

      //* property TCustomActionBarColorMap.UnusedColor
      [Browsable(false)]
      public TColor UnusedColor
      {
        // Reads resolve the 0x20000000 marker through GetUnusedColor, while writes store the value
        // unchanged.
        get { return this.GetUnusedColor(); }
        set { FUnusedColor = value; }
      }

      /// <summary>
      /// Synchronized locks on this instance, so getting and setting the handler cannot interleave
      /// between threads.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TNotifyEvent get_OnColorChange() { { TNotifyEvent __Result = FOnColorChange; return __Result; } }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnColorChange(TNotifyEvent Value) { FOnColorChange = Value; }

      //* property TCustomActionBarColorMap.OnColorChange
      [Browsable(false)]
      public event TNotifyEvent OnColorChange
      {
        // Only one handler is held: adding a second one replaces the first instead of chaining it.
        [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnColorChange( value ); }
        // The handler is cleared only when the same delegate is passed, and any other delegate is
        // ignored.
        remove { if ( FOnColorChange == value ) set_OnColorChange( null ); }
      }

      /// <summary>
      /// Name and its storage check are kept by TComponentHelper rather than by a field of this
      /// class.
      /// </summary>
      [return:TComponentName]
      protected internal string GetName() { return TComponentHelper.GetName( this ); }
      [SpecialName]
      [return:TComponentName]
      public string get_Name() { { string __Result = GetName(); return __Result; } }

      protected internal virtual void SetName([In][TComponentName] string NewName)
       { TComponentHelper.SetName( this, NewName ); }
      /// <summary>
      /// Forwards to the virtual SetName, so a subclass override also applies to renames made
      /// through the interface.
      /// </summary>
      void __n540d45434920155a96117943.SetName( string NewName )
      {
        SetName(NewName);
      }

      [SpecialName]
      public void set_Name([In][TComponentName] string NewName)
      {
        SetName( NewName );
      }

      /// <summary>
      /// Reports whether Name should be written when the component is streamed, as decided by
      /// TComponentHelper.
      /// </summary>
      public bool stored_Name()
      {
        return TComponentHelper.stored_Name( this );
      }

      /// <summary>
      /// Tag is held by TComponentHelper as a Variant-marked object, not by a field here.
      /// </summary>
      [return:Variant]
      protected internal object GetTag() { return TComponentHelper.GetTag(this); }
      [Browsable(true)]
      [Variant]
      public object Tag
      {
        [return:Variant]
        get{ return this.GetTag(); }
        [param:Variant]
        set{ this.SetTag( value ); }
      }
      protected internal void SetTag([Variant] object Value) { TComponentHelper.SetTag( this, Value ); }

      /// <summary>
      /// Streaming and child-enumeration hooks forward to TComponentHelper. Each virtual one has an
      /// explicit interface member beside it, so callers using the interface still reach the
      /// override.
      /// </summary>
      protected internal void ChangeName([In][TComponentName] string NewName) {  TComponentHelper.ChangeName( this, NewName ); }
      protected internal virtual void DefineProperties(TFiler Filer) {  TComponentHelper.DefineProperties( this, Filer ); }
      void __n55dcf512b8b3d981086a5e3e.DefineProperties( TFiler Filer )
      {
        DefineProperties(Filer);
      }

      protected internal virtual void GetChildren(TGetChildProc Proc, Component Root){  TComponentHelper.GetChildren( this, Proc, Root ); }
      void __n540d45434920155a96117943.GetChildren( TGetChildProc Proc, Component Root )
      {
        GetChildren(Proc, Root);
      }

      protected internal virtual Component GetChildOwner() {  return TComponentHelper.GetChildOwner( this ); }
      Component __n540d45434920155a96117943.GetChildOwner()
      {
        return GetChildOwner();
      }

      protected internal virtual Component GetChildParent() {  return TComponentHelper.GetChildParent( this ); }
      Component __n540d45434920155a96117943.GetChildParent()
      {
        return GetChildParent();
      }

      /// <summary>
      /// The helper's result is cast to MarshalByRefObject, and that type is what the persistence
      /// interface expects.
      /// </summary>
      protected internal virtual MarshalByRefObject GetOwner(){  return (MarshalByRefObject)TComponentHelper.GetOwner( this ); }
      MarshalByRefObject __n55dcf512b8b3d981086a5e3e.GetOwner()
      {
        return GetOwner();
      
      }

      protected internal TComponentSite GetSiteObject() {  return TComponentHelper.GetSiteObject( this ); }
      protected internal void HandleDisposed(object Sender, EventArgs Args) {  TComponentHelper.HandleDisposed( this, Sender, Args ); }
      protected internal virtual void Loaded() {  TComponentHelper.Loaded( this ); }
      void __n540d45434920155a96117943.Loaded()
      {
        Loaded();
      }

      protected internal virtual void PaletteCreated() {  TComponentHelper.PaletteCreated( this ); }
      void __n540d45434920155a96117943.PaletteCreated()
      {
        PaletteCreated();
      }

      protected internal virtual void ReadState(TReader Reader){  TComponentHelper.ReadState( this, Reader ); }
      void __n540d45434920155a96117943.ReadState( TReader Reader )
      {
        ReadState(Reader);
      }

      protected internal void SetAncestor(bool Value) {  TComponentHelper.SetAncestor( this, Value ); }
      protected internal void SetDesigning(bool Value, [DefaultParameterValue( true )] bool SetChildren) {  TComponentHelper.SetDesigning( this, Value, SetChildren ); }
      protected internal void SetInline(bool Value) {  TComponentHelper.SetInline( this, Value ); }
      protected internal void SetDesignInstance(bool Value) {  TComponentHelper.SetDesignInstance( this, Value ); }
      protected internal virtual void SetChildOrder(Component Child, int Order) {  TComponentHelper.SetChildOrder( this, Child, Order ); }
      void __n540d45434920155a96117943.SetChildOrder( Component Child, int Order )
      {
        SetChildOrder(Child, Order);
      }

      protected internal virtual void Updating() {  TComponentHelper.Updating( this ); }
      void __n540d45434920155a96117943.Updating()
      {
        Updating();
      }

      protected internal virtual void Updated() {  TComponentHelper.Updated( this ); }
      void __n540d45434920155a96117943.Updated()
      {
        Updated();
      }

      protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
      {  TComponentHelper.ValidateRename( this, AComponent, CurName, NewName ); }
      void __n540d45434920155a96117943.ValidateRename( Component AComponent, string CurName, string NewName )
      {
        ValidateRename(AComponent, CurName, NewName);
      }

      protected internal virtual void ValidateContainer(Component AComponent) {  TComponentHelper.ValidateContainer( this, AComponent ); }
      void __n540d45434920155a96117943.ValidateContainer( Component AComponent )
      {
        ValidateContainer(AComponent);
      }

      protected internal virtual void ValidateInsert(Component AComponent) {  TComponentHelper.ValidateInsert( this, AComponent ); }
      void __n540d45434920155a96117943.ValidateInsert( Component AComponent )
      {
        ValidateInsert(AComponent);
      }

      protected internal virtual void WriteState(TWriter Writer) {  TComponentHelper.WriteState( this, Writer ); }
      void __n540d45434920155a96117943.WriteState( TWriter Writer )
      {
        WriteState(Writer);
      }

      /// <summary>
      /// Public component services are plain pass-throughs. FreeNotification and
      /// RemoveFreeNotification are the ones Add, Remove and Notification rely on.
      /// </summary>
      public void DestroyComponents() {  TComponentHelper.DestroyComponents( this ); }
      public void Destroying() {  TComponentHelper.Destroying( this ); }
      public virtual bool ExecuteAction(TBasicAction Action){  return TComponentHelper.ExecuteAction( this, Action ); }
      public Component FindComponent([In] string AName) {  return TComponentHelper.FindComponent( this, AName ); }
      public void FreeNotification(Component AComponent) {  TComponentHelper.FreeNotification( this, AComponent ); }
      public void RemoveFreeNotification(Component AComponent) {  TComponentHelper.RemoveFreeNotification( this, AComponent ); }
      public TComponentEnumerator GetEnumerator() {  return TComponentHelper.GetEnumerator( this ); }
      public virtual Component GetParentComponent() {  return TComponentHelper.GetParentComponent( this ); }
      public virtual string GetNamePath() {  return TComponentHelper.GetNamePath( this ); }
      public virtual bool HasParent() {  return TComponentHelper.HasParent( this ); }
      public void InsertComponent(Component AComponent) {  TComponentHelper.InsertComponent( this, AComponent ); }
      public void RemoveComponent(Component AComponent) {  TComponentHelper.RemoveComponent( this, AComponent ); }
      public virtual void SetParentComponent(Component Value){  TComponentHelper.SetParentComponent( this, Value ); }
      public void SetSubComponent(bool IsSubComponent) {  TComponentHelper.SetSubComponent( this, IsSubComponent ); }
      public virtual bool UpdateAction(TBasicAction Action){  return TComponentHelper.UpdateAction( this, Action ); }

      /// <summary>
      /// Interface reference checks pass this instance and the given object straight to
      /// TComponentHelper.
      /// </summary>
      public bool IsImplementorOf( [In][IInterface] object I ) {  return TComponentHelper.IsImplementorOf( this, I ); }
      public bool ReferenceInterface([In][IInterface] object I, TOperation Operation) {  return TComponentHelper.ReferenceInterface( this, I, Operation ); }

      /// <summary>
      /// These statics act on the instance they are given, not on this object.
      /// </summary>
      public static void ChangeComponentName(Component Instance, [In] string NewName){  TComponentHelper.ChangeComponentName( Instance, NewName ); }
      public static void SetComponentParent(Component Instance, Component Parent) {  TComponentHelper.SetComponentParent( Instance, Parent ); }

      /// <summary>
      /// The default AssignTo is TPersistentHelper's. Assign above handles only color map sources.
      /// </summary>
      protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo( this, Dest ); }
      void __n55dcf512b8b3d981086a5e3e.AssignTo(MarshalByRefObject Dest){
        AssignTo(Dest);
      }

      public virtual IDesignerNotify GetRootDesigner() {  return TPersistentHelper.GetRootDesigner( this ); }
	        /// <summary>
	        /// Free and ClassType go to TObjectHelper with this instance.
	        /// </summary>
	        public void Free(){ TObjectHelper.Free( this ); }

		[return:TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType( this ); }

		/// <summary>
		/// Class-level queries take an instance of the nested s class in place of an object, so
		/// they work without a TCustomActionBarColorMap instance.
		/// </summary>
		[TMethod(4u)] public static string ClassName(s Self) { return TObjectHelper.ClassName( Self ); }

		[TMethod(4u)] public static bool ClassNameIs(s Self, [In] string Name) { return TObjectHelper.ClassNameIs( Self, Name ); }

		[TMethod(4u)][return:TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(s Self) { return TObjectHelper.ClassParent( Self ); }

		[TMethod(4u)] public static Type ClassInfo(s Self) { return TObjectHelper.ClassInfo( Self ); }

		[TMethod(4u)] public static bool InheritsFrom(s Self, Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom( Self ,AClass ); }

		[TMethod(4u)] public static MemberInfo MethodAddress(s Self, [In] string AName) { return TObjectHelper.MethodAddress( Self, AName ); }

		[TMethod(4u)] public static string MethodName(s Self, MemberInfo ACode) { return TObjectHelper.MethodName( Self, ACode ); }

        public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress( this, AName ); }
        public void Dispatch(ref object Message) { TObjectHelper.Dispatch( this, ref Message ); }


        /// <summary>
        /// Class reference for TCustomActionBarColorMap that records its type handle and can create
        /// new instances through a virtual factory method.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class s
          : Elrevia.Delphi.ClassReference
        {
          /// <summary>
          /// Each instance points at TCustomActionBarColorMap's type handle, so the ClassReference
          /// base works with this exact type.
          /// </summary>
          public s() : base() { FInstanceTypeHandle = typeof(TCustomActionBarColorMap).TypeHandle; }
          static s()
          {
            // The static ey field holds one shared instance, created when s is first used.
            ey = new s();
            // Forces TCustomActionBarColorMap's static constructor to run, so ActnMan is
            // initialized before the reference is used.
            RuntimeHelpers.RunClassConstructor( typeof(TCustomActionBarColorMap).TypeHandle );
          }

          /// <summary>
          /// Factory method that builds a new color map with the given owner through the public
          /// constructor.
          /// </summary>
          public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
          {
            return new TCustomActionBarColorMap(AOwner);
          }

          /// <summary>
          /// Registry updates use the same TComponentHelper routine as the component, passing this
          /// class reference.
          /// </summary>
          protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) { TComponentHelper.UpdateRegistry( this, Register, ClassID, ProgID ); }
        }

        /// <summary>
        /// Runs ActnMan's class constructor before this type is first used, since Add and both
        /// color setters call ColorProc or FontColorProc from it.
        /// </summary>
        static TCustomActionBarColorMap()
        {
          RuntimeHelpers.RunClassConstructor( typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle );
        }
        }
    }
