/*
 * Wraps a TPanel, created with the header's owner, in a component whose Caption and Height pass
 * through to that panel. Every other component, persistence and object operation is forwarded to
 * TComponentHelper, TPersistentHelper or TObjectHelper with this header as the first argument. The
 * caption is kept in the panel with one leading space that SetCaption adds and GetCaption strips,
 * so the two must change together. HeaderPanelClass is the class reference for the type, with one
 * shared instance and a factory method. Interface members are implemented explicitly and forward
 * to protected virtual methods, so an override in a subclass is also what IVclComponent and
 * IPersistentHelper callers reach.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using DelphiClassRef = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl {
	[TUnitName("Elrevia.Vcl.CollPanel")]
	public partial class THeaderPanel : System.ComponentModel.Component, IVclComponent, IPersistentHelper {
		/// <summary>
		/// Copies from index 2 for the caption's length minus one characters; with Copy's one-based
		/// indexing this drops the space that SetCaption put in front. For example, a panel caption
		/// of " Header" (7 characters) gives Copy(" Header", 2, 6) = "Header". The length comes
		/// from a second read of the same panel caption.
		/// </summary>
		[return:TCaption]
		internal string GetCaption() {
            string caption = this.FPanel.Caption;
			int startIndex = 2;
			string result;
			string text = FPanel.Caption;
			result = Elrevia.Delphi.Units.System.Copy(caption, startIndex, (text?.Length ?? 0) - 1);
			return result;
		}
		/// <summary>
		/// Prefixes the space before comparing, so the check matches what is actually stored. For
		/// example, Value "Tools" becomes " Tools", and the panel caption is assigned only when
		/// CompareStr reports a difference, which leaves an unchanged caption untouched.
		/// </summary>
		internal void SetCaption([System.Runtime.InteropServices.In] [TCaption]string Value) { 
			string caption = " " + Value;
			if (Elrevia.Delphi.Units.System.CompareStr(caption, FPanel.Caption) != 0) {
				FPanel.Caption = caption;
			}
		}
		internal int GetHeight() { 
            return FPanel.Height;
		}
		/// <summary>
		/// Assigns and invalidates only when the height differs, so setting the current height
		/// causes no repaint request.
		/// </summary>
		internal void SetHeight([System.Runtime.InteropServices.In] int Value) { 
			if (Value != FPanel.Height) {
				FPanel.Height = Value;
				FPanel.Invalidate();
			}
		}
		#region Nested class: HeaderPanelClass
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class HeaderPanelClass : DelphiClassRef {
			/// <summary>
			/// Each instance describes THeaderPanel by its type handle; no parent class reference
			/// is set here.
			/// </summary>
			public HeaderPanelClass()
			{
				FInstanceTypeHandle = typeof (THeaderPanel).TypeHandle;
			}
			static HeaderPanelClass()
			{
				// The shared class reference is created and stored in Instance2 before
				// THeaderPanel's own static constructor is forced, and that constructor in turn
				// forces the CollPanel unit's start.
				global::Elrevia.Vcl.THeaderPanel.HeaderPanelClass.Instance2 = new global::Elrevia.Vcl.THeaderPanel.HeaderPanelClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (THeaderPanel).TypeHandle);
			}
			/// <summary>
			/// Returns a new header owned by AOwner, so creation can go through the class
			/// reference.
			/// </summary>
			public virtual object CreateInstance(Component AOwner) { 
				return new THeaderPanel(AOwner);
			}
			/// <summary>
			/// Passes this class reference on to TComponentHelper.UpdateRegistry, with the register
			/// flag and both identifiers unchanged.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In]string ClassID, [System.Runtime.InteropServices.In]string ProgID) { 
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		#endregion
		/// <summary>
		/// Registers this header with its owner through TComponentHelper first, then creates the
		/// panel with the same AOwner. The panel therefore belongs to the header's owner rather
		/// than to the header itself.
		/// </summary>
		public THeaderPanel(Component AOwner) {
			TComponentHelper.Create(this, AOwner);
			FPanel = new TPanel(AOwner);
			TPanel panel = FPanel;
			// The defaults give a strip 17 high docked to the top, with left-aligned white text
			// and a lowered outer bevel but no inner bevel.
			panel.Height = 17;
			panel.Align = TAlign.alTop;
			panel.Alignment = Elrevia.Vcl.Classes.TAlignment.taLeftJustify;
			panel.Font.Color = Elrevia.Vcl.Graphics.TColor.clWhite;
			panel.BevelInner = TBevelCut.bvNone;
			panel.BevelOuter = TBevelCut.bvLowered;
			// The default caption already starts with the space that GetCaption strips, so Caption
			// reads back as "Header".
			panel.Caption = " Header";
			// With ParentBackground false, the panel does not take its background from its parent
			// control.
			panel.ParentBackground = false;
		}
		
		#region THeaderPanel Properties

		/// <summary>
		/// Both accessors go through GetCaption and SetCaption, so reading returns the text without
		/// the leading space and writing adds the space back.
		/// </summary>
		[Browsable(true)]
		[TCaption]
		public string Caption
		{
			[return:TCaption]
			get
			{
				string result = GetCaption();
			
				return result;
			}
			[param:System.Runtime.InteropServices.In]
			[param:TCaption]
			set
			{
				SetCaption(value);
			}
		}
		/// <summary>
		/// Height reads the panel's height directly and writes through SetHeight, which skips equal
		/// values.
		/// </summary>
		[Browsable(true)]
		public int Height
		{
			get
			{
				int result = GetHeight();
			
				return result;
			}
			[param:System.Runtime.InteropServices.In]
			set
			{
				SetHeight(value);
			}
		}
		#endregion
	
		#region THeaderPanel Methods
	
		/// <summary>
		/// From here on, each component member hands this header to TComponentHelper. Name, tag,
		/// ownership, streaming and notification behaviour therefore all live in that helper and
		/// not in this class.
		/// </summary>
		[return:TComponentName]
		protected internal string GetName() { 
            return TComponentHelper.GetName(this);
		}
	
		/// <summary>
		/// Marked SpecialName, this method follows the get_ accessor naming and returns what
		/// GetName obtains from TComponentHelper; set_Name below routes to SetName in the same way.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[return:TComponentName]
		public string get_Name() {	
			string result = GetName();		
			return result;
		}
	
		protected internal virtual void SetName([System.Runtime.InteropServices.In] [TComponentName]string NewName) { 
			TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// Explicit interface implementations like this one call the protected virtual method, so a
		/// subclass override of SetName is also reached through IVclComponent.
		/// </summary>
		void IVclComponent.SetName(string NewName) { 
			this.SetName(NewName);
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([System.Runtime.InteropServices.In] [TComponentName]string NewName)	{	
			SetName(NewName);
		}
		/// <summary>
		/// Whether Name is stored is decided by TComponentHelper.stored_Name for this header.
		/// </summary>
		public bool stored_Name() { 
            return TComponentHelper.stored_Name(this);
		}
		
		[return:Variant]
		protected internal object GetTag() { 
            return TComponentHelper.GetTag(this);
		}
		/// <summary>
		/// Tag holds any object, is marked Variant, and its accessors pass through GetTag and
		/// SetTag to TComponentHelper.
		/// </summary>
		[Browsable(true)]
		[Variant]
		public object Tag
		{
			[return:Variant]
			get 
			{				
				object result = GetTag();
			
				return result;
			}
			[param:Variant]
			set
			{
				SetTag(value);
			}
		}
	
		protected internal void SetTag([Variant]object Value) { 
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([System.Runtime.InteropServices.In] [TComponentName]string NewName) { 
			TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(TFiler Filer) { 
			TComponentHelper.DefineProperties(this, Filer);
		}
		void IPersistentHelper.DefineProperties(TFiler Filer) { 
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { 
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		void IVclComponent.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { 
			this.GetChildren(Proc, Root);
		}
		protected internal virtual System.ComponentModel.Component GetChildOwner() { 
            return TComponentHelper.GetChildOwner(this);
		}
		System.ComponentModel.Component IVclComponent.GetChildOwner() { 
			return this.GetChildOwner();
		}
		protected internal virtual System.ComponentModel.Component GetChildParent() { 
            return TComponentHelper.GetChildParent(this);
		}
		System.ComponentModel.Component IVclComponent.GetChildParent() { 
			return this.GetChildParent();
		}
		protected internal virtual System.MarshalByRefObject GetOwner() { 
            return TComponentHelper.GetOwner(this);
		}
		System.MarshalByRefObject IPersistentHelper.GetOwner() { 
			return this.GetOwner();
		}
		protected internal TComponentSite GetSiteObject() { 
            return TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, EventArgs Args) { 
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded() { 
			TComponentHelper.Loaded(this);
		}
		void IVclComponent.Loaded() { 
			this.Loaded();
		}
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) { 
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		void IVclComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation) { 
			this.Notification(AComponent, Operation);
		}
		protected internal virtual void PaletteCreated() { 
			TComponentHelper.PaletteCreated(this);
		}
		void IVclComponent.PaletteCreated() { 
			this.PaletteCreated();
		}
		protected internal virtual void ReadState(TReader Reader) { 
			TComponentHelper.ReadState(this, Reader);
		}
		void IVclComponent.ReadState(TReader Reader) { 
			this.ReadState(Reader);
		}
		protected internal void SetAncestor(bool Value) { 
			TComponentHelper.SetAncestor(this, Value);
		}
		/// <summary>
		/// SetChildren carries a default value of true in its metadata, and whatever value is given
		/// is passed on to TComponentHelper.SetDesigning unchanged.
		/// </summary>
		protected internal void SetDesigning(bool Value,[System.Runtime.InteropServices.DefaultParameterValue(true)]bool SetChildren) { 
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(bool Value) { 
			TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(bool Value) { 
			TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) { 
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order) { 
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating() { 
			TComponentHelper.Updating(this);
		}
		void IVclComponent.Updating() { 
			this.Updating();
		}
		protected internal virtual void Updated() { 
			TComponentHelper.Updated(this);
		}
		void IVclComponent.Updated() { 
			this.Updated();
		}
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In]string CurName, [System.Runtime.InteropServices.In]string NewName) { 
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) { 
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) { 
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		void IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) { 
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) { 
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		void IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) { 
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(TWriter Writer) { 
			TComponentHelper.WriteState(this, Writer);
		}
		void IVclComponent.WriteState(TWriter Writer) { 
			this.WriteState(Writer);
		}
		/// <summary>
		/// The public component operations below also delegate, each passing this header first and
		/// returning the helper's result unchanged.
		/// </summary>
		public void DestroyComponents() { 
			TComponentHelper.DestroyComponents(this);
		}
		public void Destroying() { 
			TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(TBasicAction Action) { 
            return TComponentHelper.ExecuteAction(this, Action);
		}
		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In]string AName) { 
            return TComponentHelper.FindComponent(this, AName);
		}
		public void FreeNotification(System.ComponentModel.Component AComponent) { 
			TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent) { 
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public TComponentEnumerator GetEnumerator() { 
			return TComponentHelper.GetEnumerator(this);
		}
		public virtual System.ComponentModel.Component GetParentComponent() { 
            return TComponentHelper.GetParentComponent(this);
		}
		public virtual string GetNamePath() { 
            return TComponentHelper.GetNamePath(this);
		}
		public virtual bool HasParent() { 
            return TComponentHelper.HasParent(this);
		}
		public void InsertComponent(System.ComponentModel.Component AComponent) { 
			TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(System.ComponentModel.Component AComponent) { 
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		public virtual void SetParentComponent(System.ComponentModel.Component Value) { 
			TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent(bool IsSubComponent) { 
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(TBasicAction Action) { 
            return TComponentHelper.UpdateAction(this, Action);
		}
		public bool IsImplementorOf([System.Runtime.InteropServices.In] Object I) { 
            return TComponentHelper.IsImplementorOf(this, I);
		}
		public bool ReferenceInterface([System.Runtime.InteropServices.In] Object I, TOperation Operation) { 
            return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		/// <summary>
		/// These two static members act on the component passed as Instance, not on this header.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In]string NewName) { 
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) { 
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Persistence members go to TPersistentHelper, with MarshalByRefObject as the copy target
		/// for AssignTo and the copy source for Assign.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest) { 
			TPersistentHelper.AssignTo(this, Dest);
		}
		void IPersistentHelper.AssignTo(MarshalByRefObject Dest) { 
			this.AssignTo(Dest);
		}
		public virtual void Assign(MarshalByRefObject Source) { 
			TPersistentHelper.Assign(this, Source);
		}
		public virtual IDesignerNotify GetRootDesigner() { 
            return TPersistentHelper.GetRootDesigner(this);
		}
		/// <summary>
		/// Free and ClassType go to TObjectHelper with this instance.
		/// </summary>
		public void Free() { 
			TObjectHelper.Free(this);
		}
		[return:TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType() { 
            return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// The TMethod(4) members are class-level operations: they take a HeaderPanelClass as Self
		/// instead of an instance and pass it on to TObjectHelper.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(HeaderPanelClass Self) { 
            return TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(HeaderPanelClass Self, [System.Runtime.InteropServices.In]string Name) { 
            return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4)]
		[return:TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(HeaderPanelClass Self) { 
            return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static System.Type ClassInfo(HeaderPanelClass Self) { 
            return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(HeaderPanelClass Self, DelphiClassRef AClass) { 
            return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(HeaderPanelClass Self, [System.Runtime.InteropServices.In]string AName) { 
            return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4)]
		public static string MethodName(HeaderPanelClass Self, System.Reflection.MemberInfo ACode) { 
            return TObjectHelper.MethodName(Self, ACode);
		}
		/// <summary>
		/// FieldAddress and Dispatch go to TObjectHelper with this instance; Dispatch passes
		/// Message by reference, so the helper can replace it.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In]string AName) { 
            return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) { 
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the CollPanel unit's static constructor before THeaderPanel is first used, so the
		/// units it readies are prepared before any header is built.
		/// </summary>
		static THeaderPanel() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.CollPanel).TypeHandle);
		}	
		#endregion
	}
}
