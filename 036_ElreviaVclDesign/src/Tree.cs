/*
 * Adapts tree sprigs and menu items to the interfaces of the IDE structure view.
 * TSprigStructureNode answers node queries by forwarding them to its bound sprig, and it returns
 * empty, zero, false, -1 or null defaults when no sprig is bound. It finds child and parent nodes
 * by asking the related sprigs for their own structure nodes, so the node tree follows the sprig
 * tree. Focus, selection and the data value are stored on the node itself. TStructureMenuItem
 * wraps an IMenuItem in the same way and clicks it inside a structure-view update.
 * RootSprigStructureNode changes only how the parent is found, and the nested metaclasses act as
 * factories for these types.
 */
#pragma warning disable 109
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414
#pragma warning disable 649
namespace Elrevia.Vcl.Design {
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Delphi;
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  [Elrevia.Delphi.TUnitNameAttribute(@"Elrevia.Vcl.Design.TreeIntf")]
  public partial class TSprigStructureNode : IOTAStructureNode, IOTASortableStructureNode, ISprig {
    
    /// <summary>
    /// Nothing is stored here and the result is -1 for every call; the children a viewer sees come
    /// from the bound sprig through get_Child.
    /// </summary>
    protected internal int AddChildNode(IOTAStructureNode ANode, int Index = -1) {
      int result = -1;
      return result;
    }
    
    /// <summary>
    /// This explicit interface member, like the others in these classes, only forwards to the
    /// protected method of the same name.
    /// </summary>
    int IOTAStructureNode.AddChildNode(IOTAStructureNode ANode, int Index) {
      return this.AddChildNode(ANode, Index);
    }
    
    /// <summary>
    /// The caption is read live from the sprig each time, and it is an empty string once ClearSprig
    /// has detached it.
    /// </summary>
    protected internal string get_Caption() {
      string result;
      if (boundSprig != null) {
        result = boundSprig.Caption();
      }
      else {
        result = "";
      }
      return result;
    }
    
    /// <summary>
    /// Returns 0 when no sprig is bound, so a viewer that walks the children finds none after
    /// ClearSprig.
    /// </summary>
    protected internal virtual int get_ChildCount() {
      int result;
      if (boundSprig != null) {
        result = boundSprig.Count();
      }
      else {
        result = 0;
      }
      return result;
    }
    
    /// <summary>
    /// Takes the sprig's Index-th item and asks it for its structure node. Index is passed to
    /// get_Items unchecked, so the valid range is whatever the sprig accepts, normally 0 to
    /// get_ChildCount - 1.
    /// </summary>
    protected internal virtual IOTAStructureNode get_Child(int Index) {
      IOTAStructureNode result;
      if (boundSprig != null) {
        result = boundSprig.get_Items(Index).StructureNodeFor();
      }
      else {
        result = null;
      }
      return result;
    }
    
    IOTAStructureNode IOTAStructureNode.Get_Child(int Index) {
      return this.get_Child(Index);
    }
    
    /// <summary>
    /// nodeData belongs to the node rather than the sprig, and it keeps its value through
    /// ClearSprig.
    /// </summary>
    protected internal int get_Data() {
      int result = nodeData;
      return result;
    }
    
    /// <summary>
    /// The edit caption is the same text as the display caption.
    /// </summary>
    protected internal string get_EditCaption() {
      string result = this.get_Caption();
      return result;
    }
    
    /// <summary>
    /// The expanded state is read from the sprig, and set_Expanded writes it back there.
    /// </summary>
    protected internal bool get_Expanded() {
      bool result;
      if (boundSprig != null) {
        result = boundSprig.Expanded;
      }
      else {
        result = false;
      }
      return result;
    }
    
    protected internal bool get_Focused() {
      bool result = isFocused;
      return result;
    }
    
    protected internal string get_Hint() {
      string result;
      if (boundSprig != null) {
        result = boundSprig.Hint();
      }
      else {
        result = "";
      }
      return result;
    }
    
    /// <summary>
    /// Shifts the sprig's image index by the shared GImageOffset. Any offset of -1 or lower, or an
    /// unbound node, gives -1. For example, ImageIndex 3 with offset 10 gives 13.
    /// </summary>
    protected internal int get_ImageIndex() {
      int result;
      if ((boundSprig != null) && (Elrevia.Vcl.Design.Units.TreeIntf.GImageOffset > -(1))) {
        result = (boundSprig.ImageIndex + Elrevia.Vcl.Design.Units.TreeIntf.GImageOffset);
      }
      else {
        result = -(1);
      }
      return result;
    }
    
    protected internal string get_Name() {
      string result;
      if (boundSprig != null) {
        result = boundSprig.Name();
      }
      else {
        result = "";
      }
      return result;
    }
    
    /// <summary>
    /// Virtual so that RootSprigStructureNode can replace it. A sprig with no parent gives null,
    /// and so does an unbound node.
    /// </summary>
    protected internal virtual IOTAStructureNode get_Parent() {
      IOTAStructureNode result;
      if ((boundSprig != null) && (boundSprig.Parent != null)) {
        result = boundSprig.Parent.StructureNodeFor();
      }
      else {
        result = null;
      }
      return result;
    }
    
    protected internal bool get_Selected() {
      bool result = isSelected;
      return result;
    }
    
    /// <summary>
    /// A sprig state index of 0 means no state image and gives -1, and so does a GStateImageOffset
    /// of exactly -1. Otherwise the offset is added: StateIndex 2 with offset 20 gives 22.
    /// </summary>
    protected internal int get_StateIndex() {
      int result;
      if (boundSprig != null) {
        result = boundSprig.StateIndex;
      }
      else {
        result = -(1);
      }
      if (((result == 0)) || (Elrevia.Vcl.Design.Units.TreeIntf.GStateImageOffset == -(1))) {
        result = -(1);
      }
      else {
        result = (result + Elrevia.Vcl.Design.Units.TreeIntf.GStateImageOffset);
      }
      return result;
    }
    
    protected internal void RemoveChildNode(int Index) {
      
    }
    
    void IOTAStructureNode.RemoveChildNode(int Index) {
      this.RemoveChildNode(Index);
    }
    
    protected internal void set_Data(int Value) {
      nodeData = Value;
    }
    
    /// <summary>
    /// While no sprig is bound the value is dropped, and get_Expanded keeps returning false.
    /// </summary>
    protected internal void set_Expanded(bool Value) {
      if (boundSprig != null) {
        boundSprig.Expanded = Value;
      }
    }
    
    protected internal void set_Focused(bool Value) {
      isFocused = Value;
    }
    
    protected internal void set_Selected(bool Value) {
      isSelected = Value;
    }
    
    /// <summary>
    /// Both sortable-node properties are answered by the bound sprig.
    /// </summary>
    bool IOTASortableStructureNode.SortByIndex {
      get {
        bool result = boundSprig.SortByIndex();
        return result;
      }
    }
    
    int IOTASortableStructureNode.ItemIndex {
      get {
        int result = boundSprig.ItemIndex();
        return result;
      }
    }
    
    /// <summary>
    /// Returns null after ClearSprig.
    /// </summary>
    protected internal TSprig GetSprig() {
      TSprig result = boundSprig;
      return result;
    }
    
    TSprig ISprig.GetSprig() {
      return this.GetSprig();
    }
    
    /// <summary>
    /// The sprig is stored as given, and it can be null.
    /// </summary>
    public TSprigStructureNode(TSprig ASprig) {
      boundSprig = ASprig;
    }
    
    /// <summary>
    /// Detaches the sprig so that the forwarding getters fall back to their defaults. Focus,
    /// selection and nodeData stay as they were.
    /// </summary>
    public void ClearSprig() {
      boundSprig = null;
    }
    
    [Browsable(false)]
    public TSprig Sprig {
      get {
        TSprig result = boundSprig;
        return result;
      }
    }
    
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Running the TreeIntf type initializer first ensures that its offsets, such as GImageOffset,
    /// are set up before any node reads them.
    /// </summary>
    static TSprigStructureNode() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.TreeIntf).TypeHandle);
    }
    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class SprigStructureNodeClass : ClassReference {
      
      /// <summary>
      /// The metaclass records which instance type it stands for through FInstanceTypeHandle.
      /// </summary>
      public SprigStructureNodeClass() {
        FInstanceTypeHandle = typeof(TSprigStructureNode).TypeHandle;
      }
      
      /// <summary>
      /// prototype is set before the node type is initialized, and RootSprigNodeClass links to it
      /// as its class parent.
      /// </summary>
      static SprigStructureNodeClass() {
        prototype = new TSprigStructureNode.SprigStructureNodeClass();
        RuntimeHelpers.RunClassConstructor(typeof(TSprigStructureNode).TypeHandle);
      }
      
      /// <summary>
      /// This factory is virtual, so a metaclass subclass can make nodes of another type for the
      /// same sprig.
      /// </summary>
      public virtual object CreateNode(TSprig ASprig) {
        object result = new TSprigStructureNode(ASprig);
        return result;
      }
    }
    /// <summary>
    /// These class-level helpers take the metaclass as Self and forward it to TObjectHelper, as the
    /// instance methods do with this.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(SprigStructureNodeClass Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    [TMethod(4u)]
    public static bool ClassNameIs(SprigStructureNodeClass Self, [In()] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(SprigStructureNodeClass Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    [TMethod(4u)]
    public static Type ClassInfo(SprigStructureNodeClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethod(4u)]
    public static bool InheritsFrom(SprigStructureNodeClass Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethod(4u)]
    public static MemberInfo MethodAddress(SprigStructureNodeClass Self, [In()] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethod(4u)]
    public static string MethodName(SprigStructureNodeClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    /// <summary>
    /// FieldAddress and Dispatch pass the instance itself to TObjectHelper.
    /// </summary>
    public Object FieldAddress([In()] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute(@"Elrevia.Vcl.Design.TreeIntf")]
  public partial class TStructureMenuItem : IOTAStructureNodeMenuItem {
    
    protected internal void DeleteItem(int Index) {
      
    }
    
    void IOTAStructureNodeMenuItem.DeleteItem(int Index) {
      this.DeleteItem(Index);
    }
    
    /// <summary>
    /// Every property is read from the wrapped IMenuItem at call time, so nothing here is cached.
    /// </summary>
    protected internal string get_Caption() {
      string result = menuItem.Caption;
      return result;
    }
    
    protected internal bool get_Checked() {
      bool result = menuItem.Checked;
      return result;
    }
    
    protected internal int get_Count() {
      int result = menuItem.Count();
      return result;
    }
    
    protected internal bool get_Enabled() {
      bool result = menuItem.Enabled;
      return result;
    }
    
    protected internal int get_GroupIndex() {
      int result = menuItem.GroupIndex;
      return result;
    }
    
    /// <summary>
    /// Menu items from this wrapper never report an image, whatever the wrapped item holds.
    /// </summary>
    protected internal int get_ImageIndex() {
      int result = -(1);
      return result;
    }
    
    /// <summary>
    /// Each call builds a new wrapper around the sub-item, so two calls with the same Index give
    /// different objects over that item.
    /// </summary>
    protected internal IOTAStructureNodeMenuItem get_Item(int Index) {
      IOTAStructureNodeMenuItem result = new TStructureMenuItem(menuItem[Index]);
      return result;
    }
    
    IOTAStructureNodeMenuItem IOTAStructureNodeMenuItem.Get_Item(int Index) {
      return this.get_Item(Index);
    }
    
    protected internal string get_Name() {
      string result = menuItem.Name();
      return result;
    }
    
    protected internal bool get_RadioItem() {
      bool result = menuItem.RadioItem;
      return result;
    }
    
    /// <summary>
    /// Casting through ushort keeps the low 16 bits and widens them without a sign, so the result
    /// lies between 0 and 65535.
    /// </summary>
    protected internal int get_ShortCut() {
      int result = (ushort)(menuItem.ShortCut);
      return result;
    }
    
    protected internal bool get_Visible() {
      bool result = menuItem.Visible;
      return result;
    }
    
    protected internal void InsertItem(int Index, IOTAStructureNodeMenuItem Item) {
      
    }
    
    void IOTAStructureNodeMenuItem.InsertItem(int Index, IOTAStructureNodeMenuItem Item) {
      this.InsertItem(Index, Item);
    }
    
    /// <summary>
    /// The click happens only when the item supports IMenuItem2 and the IDE supplies a structure
    /// view. Otherwise the call does nothing.
    /// </summary>
    protected internal void Invoke() {
      bool somePredicate;
      IMenuItem2 MenuItemService;
      IOTAStructureView tree = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
      IMenuItem sourceItem = menuItem;
      object supportedItem;
      // Supports reports success and hands back the item as an object, which is then cast to
      // IMenuItem2.
      somePredicate = Elrevia.Vcl.Units.SysUtils.Supports(sourceItem, typeof(IMenuItem2).TypeHandle, out supportedItem);
      MenuItemService = supportedItem as IMenuItem2;
      if ((somePredicate && (tree != null))) {
        // The try/finally pairs BeginUpdate with EndUpdate, so the view leaves its update state
        // even if Click throws.
        tree.BeginUpdate();
        try {
          MenuItemService.Click();
        }
        finally {
          tree.EndUpdate();
        }
      }
    }
    
    void IOTAStructureNodeMenuItem.Invoke() {
      this.Invoke();
    }
    
    /// <summary>
    /// The wrapper keeps a reference to the item and does not copy its properties.
    /// </summary>
    public TStructureMenuItem([In()] IMenuItem AItem) {
      menuItem = AItem;
    }
    
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// As with the node class, the TreeIntf initializer is run before this type is first used.
    /// </summary>
    static TStructureMenuItem() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.TreeIntf).TypeHandle);
    }
    
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class StructureMenuItemClass : ClassReference {
      
      /// <summary>
      /// Like SprigStructureNodeClass, this metaclass records its instance type and has a factory
      /// that builds a wrapper around an item.
      /// </summary>
      public StructureMenuItemClass() {
        FInstanceTypeHandle = typeof(TStructureMenuItem).TypeHandle;
      }
      
      static StructureMenuItemClass() {
        prototype = new TStructureMenuItem.StructureMenuItemClass();
        RuntimeHelpers.RunClassConstructor(typeof(TStructureMenuItem).TypeHandle);
      }
      
      public virtual object CreateMenuItem([In()] IMenuItem AItem) {
        object result = new TStructureMenuItem(AItem);
        return result;
      }
    }
    [TMethod(4u)]
    public static string ClassName(StructureMenuItemClass Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    [TMethod(4u)]
    public static bool ClassNameIs(StructureMenuItemClass Self, [In()] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(StructureMenuItemClass Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    [TMethod(4u)]
    public static Type ClassInfo(StructureMenuItemClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethod(4u)]
    public static bool InheritsFrom(StructureMenuItemClass Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethod(4u)]
    public static MemberInfo MethodAddress(StructureMenuItemClass Self, [In()] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethod(4u)]
    public static string MethodName(StructureMenuItemClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public Object FieldAddress([In()] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
  
  internal partial class RootSprigStructureNode : TSprigStructureNode {
    
    /// <summary>
    /// A root node's parent is root node 0 of its sprig's structure context, not a parent sprig. A
    /// sprig that is not a TRootSprig, or a null one, gives null.
    /// </summary>
    protected internal override IOTAStructureNode get_Parent() {
      IOTAStructureNode result;
      if ((boundSprig is TRootSprig)) {
        result = (boundSprig as TRootSprig).StructureContextFor().GetRootStructureNode(0);
      }
      else {
        result = null;
      }
      return result;
    }
    
    static RootSprigStructureNode() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.TreeIntf).TypeHandle);
    }
    
    /// <summary>
    /// All state is set up by the base constructor, and only the parent rule differs.
    /// </summary>
    public RootSprigStructureNode(TSprig ASprig) : base(ASprig) {
      
    }
    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class RootSprigNodeClass : TSprigStructureNode.SprigStructureNodeClass {
      
      /// <summary>
      /// Setting FClassParent to the base prototype lets ClassParent and InheritsFrom walk from
      /// this metaclass to SprigStructureNodeClass.
      /// </summary>
      public RootSprigNodeClass() {
        FInstanceTypeHandle = typeof(RootSprigStructureNode).TypeHandle;
        FClassParent = TSprigStructureNode.SprigStructureNodeClass.prototype;
      }
      
      /// <summary>
      /// This prototype replaces the inherited static slot with the root metaclass instance.
      /// </summary>
      static RootSprigNodeClass() {
        prototype = new RootSprigStructureNode.RootSprigNodeClass();
        RuntimeHelpers.RunClassConstructor(typeof(RootSprigStructureNode).TypeHandle);
      }
      
      /// <summary>
      /// Overrides the base factory, so a root metaclass always builds root nodes with their own parent
      /// rule.
      /// </summary>
      public override object CreateNode(TSprig ASprig) {
        object result = new RootSprigStructureNode(ASprig);
        return result;
      }
    }
  }
}
