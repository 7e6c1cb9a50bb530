using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
namespace Elrevia.Vcl.Grids{
  /// <summary>Provides the basic features of a grid component and allows you to write event handlers to determine the grid's content and appearance.</summary>
  /// <remarks>TCustomDrawGrid is an abstract type that serves as the base for building data aware grid controls. TCustomDrawGrid allows you to specify the content and appearance of the cells of a grid by writing event hadlers for its OnGetEditText, OnDrawCell and OnSetEditText events. These event handlers are automatically called by the grid's editor when a cell needs to be drawn, changed or needs to transfer its content to an edit buffer.</remarks>
  [System.CLSCompliantAttribute(false)]
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public partial class TCustomDrawGrid : TCustomGrid{
    static TCustomDrawGrid() {
      // This forces the Unit type's static constructor to run before any TCustomDrawGrid is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    /// <summary>
    /// The owner is handed to the base grid. This class adds no state of its own at construction,
    /// since every handler field starts as null.
    /// </summary>
    public TCustomDrawGrid(System.ComponentModel.Component AOwner) : base(AOwner) {
    }
    /// <summary>Indicates the index of the first visible scrollable column in the grid.</summary>
    [BrowsableAttribute(false)]
    new public int LeftCol {
      // LeftCol, TopRow, RowHeights, TabStops, EditorMode and the other members that re-declare
      // base members only pass the call through. They are marked not browsable so they stay out of
      // design-time property lists.
      get {
        return base.LeftCol;
      }
      set {
        base.LeftCol = value;
      }
    }
    /// <summary>Indicates the index of the first visible scrollable row in the grid.</summary>
    [BrowsableAttribute(false)]
    new public int TopRow {
      get {
        return base.TopRow;
      }
      set {
        base.TopRow = value;
      }
    }
    /// <summary>Indicates the height of a row, based on its index value, where the first row has an index of 0.</summary>
    new public int get_RowHeights(int Index) {
      return base.get_RowHeights(Index);
    }
    /// <summary>Indicates the height of a row, based on its index value, where the first row has an index of 0.</summary>
    new public void set_RowHeights(int Index, int Value) {
      base.set_RowHeights(Index, Value);
    }
    /// <summary>Indicates whether each column can receive input focus.</summary>
    new public bool get_TabStops(int Index) {
      return base.get_TabStops(Index);
    }
    /// <summary>Indicates whether each column can receive input focus.</summary>
    new public void set_TabStops(int Index, bool Value) {
      base.set_TabStops(Index, Value);
    }
    /// <summary>Determines whether the current cell can be edited.</summary>
    [BrowsableAttribute(false)]
    new public bool EditorMode {
      get {
        return base.EditorMode;
      }
      set {
        base.EditorMode = value;
      }
    }
    /// <summary>Indicates the height of the grid including any subdividers, all of the grid cells, and the left and top edges of the grid.</summary>
    [BrowsableAttribute(false)]
    new public int GridHeight {
      get {
        return base.GridHeight;
      }
    }
    /// <summary>Indicates the width of the grid including any subdividers, all of the grid cells, and the left and top edges of the grid.</summary>
    [BrowsableAttribute(false)]
    new public int GridWidth {
      get {
        return base.GridWidth;
      }
    }
    /// <summary>Selection is a TRect that defines the coordinates of the opposite corners of the selction rectangle.</summary>
    /// <example>
    /// <code>
    /// with StringGrid1 do
    /// begin
    ///   Selection.Right := 2;
    ///   Selection.Bottom := 4;
    /// end;
    /// </code>
    /// </example>
    [BrowsableAttribute(false)]
    new public Elrevia.Vcl.Types.TRect Selection {
      get {
        return base.Selection;
      }
      set {
        base.Selection = value;
      }
    }
    /// <summary>Indicates the row of the grid that has the focus and is highlighted so it can be clearly seen.</summary>
    [BrowsableAttribute(false)]
    new public int Row {
      get {
        return base.Row;
      }
      set {
        base.Row = value;
      }
    }
    /// <summary>Indicates the column of the cell that has the focus.</summary>
    [BrowsableAttribute(false)]
    new public int Col {
      get {
        return base.Col;
      }
      set {
        base.Col = value;
      }
    }
    /// <summary>Indicates the width of each column in the grid, based on its index value.</summary>
    [System.Runtime.CompilerServices.IndexerName("ColWidths")]
    [BrowsableAttribute(false)]
    new public int this[int Index] {
      get {
        return base[ Index];
      }
      set {
        base[ Index] = value;
      }
    }
    /// <summary>Canvas is the surface on the grid available for drawing.</summary>
    [BrowsableAttribute(false)]
    new public Elrevia.Vcl.Graphics.TCanvas Canvas {
      // Canvas is read-only here. Handlers draw on it during OnDrawCell, while the orientation set
      // in DrawCell is in effect.
      get {
        return base.Canvas;
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event TMovedEvent OnColumnMoved {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        // Each event keeps a single handler. Adding one replaces any handler already assigned
        // instead of chaining to it.
        set_OnColumnMoved(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        // The handler is cleared only if it is the one currently assigned. Removing any other
        // delegate leaves the event unchanged.
        if (get_OnColumnMoved() == value)
          set_OnColumnMoved (null);
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event TDrawCellEvent OnDrawCell {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        // Assigning a second OnDrawCell handler replaces the first, so only the most recent one
        // draws cells.
        set_OnDrawCell(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnDrawCell() == value)
          set_OnDrawCell (null);
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event TGetEditEvent OnGetEditMask {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnGetEditMask(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnGetEditMask() == value)
          set_OnGetEditMask (null);
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event TGetEditEvent OnGetEditText {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnGetEditText(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnGetEditText() == value)
          set_OnGetEditText (null);
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event TMovedEvent OnRowMoved {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnRowMoved(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnRowMoved() == value)
          set_OnRowMoved (null);
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event TSelectCellEvent OnSelectCell {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        // Like the other events, OnSelectCell holds one handler at a time. A new subscription
        // replaces the earlier one.
        set_OnSelectCell(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        // Removing a handler that is not the assigned one does nothing.
        if (get_OnSelectCell() == value)
          set_OnSelectCell (null);
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event TSetEditEvent OnSetEditText {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnSetEditText(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnSetEditText() == value)
          set_OnSetEditText (null);
      }
    }
    /// <exclude></exclude>
    [BrowsableAttribute(false)]
    protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnTopLeftChanged {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnTopLeftChanged(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnTopLeftChanged() == value)
          set_OnTopLeftChanged (null);
      }
    }
    /// <exclude></exclude>
    protected internal TMovedEvent FOnColumnMoved;
    /// <exclude></exclude>
    protected internal TGetEditEvent FOnGetEditText;
    /// <exclude></exclude>
    protected internal TDrawCellEvent FOnDrawCell;
    /// <exclude></exclude>
    protected internal TGetEditEvent FOnGetEditMask;
    /// <exclude></exclude>
    protected internal TMovedEvent FOnRowMoved;
    /// <exclude></exclude>
    protected internal TSelectCellEvent FOnSelectCell;
    /// <exclude></exclude>
    protected internal TSetEditEvent FOnSetEditText;
    /// <exclude></exclude>
    protected internal Elrevia.Vcl.Classes.TNotifyEvent FOnTopLeftChanged;
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TMovedEvent get_OnColumnMoved() {
      // The accessors are synchronized on the instance, so a read never overlaps a write to the
      // same field. The dispatch methods below read the fields directly without that lock.
      return FOnColumnMoved;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnColumnMoved(TMovedEvent Value) {
      FOnColumnMoved = Value;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TDrawCellEvent get_OnDrawCell() {
      return FOnDrawCell;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnDrawCell(TDrawCellEvent Value) {
      FOnDrawCell = Value;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TGetEditEvent get_OnGetEditMask() {
      return FOnGetEditMask;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnGetEditMask(TGetEditEvent Value) {
      FOnGetEditMask = Value;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TGetEditEvent get_OnGetEditText() {
      return FOnGetEditText;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnGetEditText(TGetEditEvent Value) {
      FOnGetEditText = Value;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TMovedEvent get_OnRowMoved() {
      return FOnRowMoved;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnRowMoved(TMovedEvent Value) {
      FOnRowMoved = Value;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TSelectCellEvent get_OnSelectCell() {
      return FOnSelectCell;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnSelectCell(TSelectCellEvent Value) {
      FOnSelectCell = Value;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TSetEditEvent get_OnSetEditText() {
      return FOnSetEditText;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnSetEditText(TSetEditEvent Value) {
      FOnSetEditText = Value;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnTopLeftChanged() {
      return FOnTopLeftChanged;
    }
    /// <exclude></exclude>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnTopLeftChanged(Elrevia.Vcl.Classes.TNotifyEvent Value) {
      FOnTopLeftChanged = Value;
    }
    /// <exclude></exclude>
    protected internal override void ColumnMoved(int FromIndex, int ToIndex) {
      // The moved notification goes only to an assigned handler. With none, the move happens
      // without any callback from this class.
      if (FOnColumnMoved != null)
        FOnColumnMoved(this, FromIndex, ToIndex);
    }
    /// <exclude></exclude>
    protected internal override void DrawCell(int ACol, int ARow, Elrevia.Vcl.Types.TRect ARect, TGridDrawState AState) {
      // With no OnDrawCell handler this class draws nothing for the cell, and the right-to-left
      // mirroring and orientation changes below are skipped.
      if (FOnDrawCell != null) {
        if (UseRightToLeftAlignment()) {
          // With a right-to-left layout the rectangle is mirrored about the client width, so the
          // handler gets coordinates matching where the cell actually appears. For example, with
          // ClientWidth 300, Left 10 and Right 60 become 290 and 240.
          ARect.Left = ClientWidth - ARect.Left;
          ARect.Right = ClientWidth - ARect.Right;
          // Mirroring reverses the edges, so they are swapped to keep Left no greater than Right.
          // In the example the rectangle becomes Left 240, Right 290.
          int Temp = ARect.Left;
          ARect.Left = ARect.Right;
          ARect.Right = Temp;
          // The grid orientation is turned off while the handler draws, so its canvas calls use
          // the mirrored rectangle as plain left-to-right coordinates.
          ChangeGridOrientation(false);
        }
        FOnDrawCell(this, ACol, ARow, ARect, AState);
        // This undoes the orientation change made before the handler ran. It tests the alignment
        // again rather than reusing the earlier result. If the handler throws, this line is
        // skipped and the orientation is not restored.
        if (UseRightToLeftAlignment())
          ChangeGridOrientation(true);
      }
    }
    /// <exclude></exclude>
    protected internal override string GetEditMask(int ACol, int ARow) {
      // The mask starts as an empty string and is returned unchanged when no OnGetEditMask handler
      // is assigned, or when the handler leaves it alone.
      string Value = "";
      if (FOnGetEditMask != null)
        FOnGetEditMask(this, ACol, ARow, ref Value);
      return Value;
    }
    /// <exclude></exclude>
    protected internal override string GetEditText(int ACol, int ARow) {
      // The edit text starts empty. The OnGetEditText handler may replace it through the ref
      // parameter; otherwise the editor receives an empty string.
      string Value = "";
      if (FOnGetEditText != null)
        FOnGetEditText(this, ACol, ARow, ref Value);
      return Value;
    }
    /// <exclude></exclude>
    protected internal override void RowMoved(int FromIndex, int ToIndex) {
      // FromIndex and ToIndex are passed on exactly as the base grid supplies them.
      if (FOnRowMoved != null)
        FOnRowMoved(this, FromIndex, ToIndex);
    }
    /// <exclude></exclude>
    protected internal override bool SelectCell(int ACol, int ARow) {
      // A cell stays selectable unless an OnSelectCell handler sets CanSelect to false. With no
      // handler, every cell can be selected.
      bool CanSelect = true;
      if (FOnSelectCell != null)
        FOnSelectCell(this, ACol, ARow, ref CanSelect);
      return CanSelect;
    }
    /// <exclude></exclude>
    protected internal override void SetEditText(int ACol, int ARow, [ In ] string Value) {
      // With no OnSetEditText handler the edited text is passed to nothing and is dropped.
      if (FOnSetEditText != null)
        FOnSetEditText(this, ACol, ARow, Value);
    }
    /// <exclude></exclude>
    protected internal override void TopLeftChanged() {
      // The base grid updates its own state first, so OnTopLeftChanged sees the new LeftCol and
      // TopRow values.
      base.TopLeftChanged();
      if (FOnTopLeftChanged != null)
        FOnTopLeftChanged(this);
    }
    /// <summary>This method returns the coordinates of the cell located in a certain position in the grid.</summary>
    /// <param name="ACol">An output parameter indicating the column of the cell at the position that was mouse-clicked.</param>
    /// <param name="ARow">An output parameter indicating the row of the cell at the position that was mouse-clicked.</param>
    /// <param name="X">The X coordinate, expressed in pixels, from the upper left-hand corner of the grid.</param>
    /// <param name="Y">The Y coordinate, expressed in pixels, from the upper left-hand corner of the grid.</param>
    public void MouseToCell(int X, int Y, ref int ACol, ref int ARow) {
      // The point is converted to grid coordinates by MouseCoord. The column and row are copied
      // out through the ref parameters, and any values they held before are overwritten.
      Elrevia.Vcl.Grids.TGridCoord Coord = MouseCoord(X, Y);
      ACol = Coord.X;
      ARow = Coord.Y;
    }
    /// <summary>Returns the bounding rectangle of the cell at the specified column and row coordinates within the grid.</summary>
    /// <example>
    /// <code>
    /// procedure TFIndex.StringGridTabTintDrawCell(Sender: TObject;
    ///   ACol, ARow: Integer; Rect: TRect; State: TGridDrawState);
    /// begin
    ///   with Sender as TStringGrid do
    ///   begin
    ///     { If the loop index is 0, paint the cells brown. }
    ///     if FPTabTint.FPause = 0 then
    ///       Canvas.Brush.Color := clMaroon
    ///     else
    ///       { As the pause interval increases, make the cells
    ///         darker and darker.}
    ///       case FPTabTint.FColor of
    ///         clSilver, clWhite, clRed, clYellow, clLime :
    ///           Canvas.Brush.Color := TColor(clMaroon - Ord(FPTabTint.FPause)*1052);
    ///         else Canvas.Brush.Color := TColor
    ///               (clSilver - Ord(FPTabTint.FPause)*4200);
    ///       end;
    ///     { Change the text color around a little. }
    ///     if ((ACol = 1) and (ARow = 1))
    ///       or ((ACol = 2) and (ARow = 2))
    ///       or ((ACol = 3) and (ARow = 3))
    ///       or ((ACol = 5) and (ARow = 1))
    ///       or ((ACol = 6) and (ARow = 2))
    ///       or ((ACol = 7) and (ARow = 3))
    ///       or ((ACol = 1) and (ARow = 5))
    ///       or ((ACol = 2) and (ARow = 6))
    ///       or ((ACol = 3) and (ARow = 7)) then
    ///         Canvas.Font.Color := FPTabTint.FColor;
    ///     { Run the cell painter and draw the text in every cell
    ///       in the string grid using the current canvas settings
    ///       above. }
    ///     Canvas.FillRect(Rect);
    ///     Canvas.TextRect(
    ///       Rect,
    ///       Rect.Left+(Rect.Right-Rect.Left-Cols[ACol].TextWidth['5'])div
    ///           2,
    ///       Rect.Top+(Rect.Bottom-Rect.Top-Cols[ACol].TextHeight('5')) div 2,
    ///          Cells[ACol, ARow]);
    ///   end;
    /// end;
    /// </code>
    /// </example>
    public Elrevia.Vcl.Types.TRect CellRect(int ACol, int ARow) {
      // The result comes unchanged from the base grid. The right-to-left mirroring applied in
      // DrawCell does not happen here.
      return base.CellRect(ACol, ARow);
    }
    /// <exclude></exclude>
[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class rp : TCustomGrid.ro {
      static rp(){
        // The static instance is created before the TCustomDrawGrid class constructor is forced to
        // run, so it already exists by the time that constructor runs.
        cwh = new TCustomDrawGrid.rp();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDrawGrid).TypeHandle);
      }
      /// <exclude></exclude>
      public rp() {
        // Each rp instance records TCustomDrawGrid as its instance type and TCustomGrid.ro.cwg as
        // its parent.
        FInstanceTypeHandle = typeof(TCustomDrawGrid).TypeHandle;
        FClassParent = TCustomGrid.ro.cwg;
      }
      /// <exclude></exclude>
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
        // This builds a new TCustomDrawGrid with the given owner.
        return new TCustomDrawGrid(AOwner);
      }
    }
  }
}
