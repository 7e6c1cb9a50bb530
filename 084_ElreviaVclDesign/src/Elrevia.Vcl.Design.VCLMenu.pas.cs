/*
 * Declares the contract between a menu designer and its host. A framework handles naming,
 * selection and clipboard work, a manager builds designers, items and lists, and a container
 * control dispatches registered callbacks by message type; Win32 extensions add TMenuItem
 * creation. It also holds TMenuTemplateManager, a component whose owned components are the saved
 * menu templates. Notification sets Modified when an owned component changes, and
 * StreamTemplatesOut writes the whole manager to the template file only while Modified is set.
 * TemplateSaveAs replaces a template that has the same description. Most other members forward to
 * shared component, persistent and object helpers.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.VCLMenuDesigner;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.Design
{
	namespace VCLMenu
	{
		/// <summary>
		/// Extends IFramework with creation of the concrete TMenuItem that a VCL menu is built
		/// from.
		/// </summary>
		public interface IVCLWin32Framework : IFramework
		{
			TMenuItem CreateMenuItem();
		}

		public interface IVCLWin32MenuDesigner : IMenuDesigner, ISize
		{
			void Select(TMenuItem MenuItem);
		}

		/// <summary>
		/// Offers the same TMenuItem factory as IVCLWin32Framework, but on the manager side.
		/// </summary>
		public interface IVCLWin32MenuManager : IMenuManager
		{
			TMenuItem CreateMenuItem();
		}

		public interface IVCLWin32WindowsProc
		{
			/// <summary>
			/// Message is passed by reference, so an implementer can change it in place.
			/// </summary>
			bool WindowProc(TControl Sender, ref TMessage Message);
		}
	}

	namespace VCLMenuDesigner
	{
		[StructLayout(LayoutKind.Auto)]
		internal struct DesignerEventHolder
		{
			public TDesignerEvent Event;
		}

		/// <summary>
		/// Pairs a handle being looked for with a flag recording whether it was found.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct HandleSearch
		{
			public int Handle;
			public bool Found;
		}

		/// <summary>
		/// A callback that receives a message with LParam and WParam parameters.
		/// </summary>
		public interface ICallback
		{
			/// <summary>
			/// ID and Designer can be set after construction. MessageType is read-only and is the
			/// value the container matches callbacks against.
			/// </summary>
			int ID { get; set; }
			TCallbackMessage MessageType { get; }
			ISiteDesigner Designer { get; set; }
			void Invoke(object LParam, object WParam);
		}

		/// <summary>
		/// This is the key used by FindCallback, FindCallbacks and InvokeCallbacks of
		/// IContainerControl.
		/// </summary>
		public enum TCallbackMessage : byte
		{
			cmParentActivate = 0,
			cmResize = 1,
			cmParentMove = 2,
			cmRepaint = 3
		}

		/// <summary>
		/// Holds registered callbacks and invokes them by message type.
		/// </summary>
		public interface IContainerControl : ISize
		{
			void Refresh();
			void RegisterCallback(ICallback Callback);
			void UnRegisterCallback(ICallback Callback);
			int Count();
			/// <summary>
			/// Returns a single callback for the message type, whereas FindCallbacks returns all of
			/// them as a list.
			/// </summary>
			ICallback FindCallback(TCallbackMessage MessageType);
			ICallbackList FindCallbacks(TCallbackMessage MessageType);
			/// <summary>
			/// Takes MessageType followed by LParam and WParam, in the same order as
			/// ICallback.Invoke.
			/// </summary>
			void InvokeCallbacks(TCallbackMessage MessageType, object LParam, object WParam);
			void Foreward(TKeyState State, TShiftState Shift, TKey Key);
		}

		public interface ICallbackList
		{
			ICallback this[int Index] { get; }
			void Add(ICallback Item);
			void Insert(int Index, ICallback Item);
			void Delete(int Index);
			void Clear();
			int IndexOf(ICallback Item);
			int Count();
		}

		/// <summary>
		/// SubMenuDesigner is shown and hidden through ShowSubMenuDesigner and HideSubMenuDesigner,
		/// and CanHaveSubMenu tells whether an item may have one at all.
		/// </summary>
		public interface IDesignerItem : ISize
		{
			string Caption { get; set; }
			TDesignerState State { get; set; }
			IMenuDesigner Designer { get; set; }
			IMenuDesigner SubMenuDesigner { get; set; }
			void ShowSubMenuDesigner();

			void HideSubMenuDesigner();

			bool CanHaveSubMenu();
		}

		public interface IDesignerItemList
		{
			IDesignerItem this[int Index] { get; }
			IMenuDesigner Designer { get; set; }
			void Add(IDesignerItem Item);
			void Insert(int Index, IDesignerItem Item);
			/// <summary>
			/// Unlike ICallbackList.Delete, this returns a bool result.
			/// </summary>
			bool Delete(int Index);
			void Clear();
			int IndexOf(IDesignerItem Item);
			int Count();
		}

		/// <summary>
		/// Each bit is 1 shifted left by the matching TItemState ordinal, so isSeparator with
		/// ordinal 4 gives 16. isHover at 128 has no TItemState counterpart.
		/// </summary>
		[Serializable]
		[TSetElementType(typeof(TItemState))]
		[Flags]
		public enum TDesignerState : byte
		{
			isSelected = 1,
			isEditing = 2,
			isDragging = 4,
			isDropPoint = 8,
			isSeparator = 16,
			isEmpty = 32,
			isUpdate = 64,
			isHover = 128
		}

		/// <summary>
		/// Interface to the host development environment.
		/// </summary>
		public interface IFramework
		{
			string CreateName(string Caption);

			void Select(IDesignerItemList Items);
			void Select(IDesignerItem Item);
			bool IsReadOnly();

			void Cut(IDesignerItem Item);
			void Copy(IDesignerItem Item);
			bool CanPaste();

			void Paste(IDesignerItemList Items, IDesignerItem SelectedItem);
			void Delete(IDesignerItem Item);
			void ViewCode(IDesignerItem Item);
		}

		public interface IMenuDesigner : ISize
		{
			bool Visible { get; set; }
			bool Active { get; set; }
			IDesignerItem Parent { get; set; }
			IDesignerItemList Items { get; }
			IDesignerItem SelectedItem { get; set; }
			IDesignerItem EditedItem { get; set; }
			IDesignerItem DragItem { get; set; }
			IMenuManager Manager { get; set; }
			void Activate(IMenuDesigner Designer, bool Active);
			void Redraw();
			/// <summary>
			/// Accept is passed by reference so the designer can refuse a drag start. OnDragOver
			/// uses the same pattern to decide whether OverItem may take the drop.
			/// </summary>
			void OnBeginDrag(IDesignerItem DragItem, ref bool Accept);
			void OnDragOver(IDesignerItem DragItem, IDesignerItem OverItem, ref bool Accept);
			void OnDragDrop(IDesignerItem DragItem, IDesignerItem OverItem);
			void OnKeyPress(TKey Key, TShiftState Shift);
			void OnDoubleClick(IDesignerItem Item);

			void OnClick(IDesignerItem Item);
		}

		/// <summary>
		/// Builds designers, items, item lists and site designers, and offers cut, copy, paste and
		/// delete on single items. Control and Framework expose the container and the host it works
		/// with.
		/// </summary>
		public interface IMenuManager
		{
			IContainerControl Control { get; }
			IFramework Framework { get; }
			IDesignerItem CreateDesignerItem(IMenuDesigner Designer);
			IDesignerItemList CreateDesignerItemList(IMenuDesigner Designer);
			ISiteDesigner CreateSiteDesigner();
			IMenuDesigner CreateMenuDesigner(IDesignerItem Parent);

			void Write(string Value);
			void Cut(IDesignerItem Value);
			void Copy(IDesignerItem Value);
			void Paste(IDesignerItem SelectedItem);
			void Delete(IDesignerItem Value);
		}

		/// <summary>
		/// A list of menu designers.
		/// </summary>
		public interface IMenuDesignerList
		{
			void Add(IMenuDesigner Item);
			void Delete(int Index);
			void Clear();
			int Count();
		}

		/// <summary>
		/// Combines a menu designer with the container control and exposes the currently active
		/// designer. ForEachSubMenuDesigner runs a TDesignerEvent once per sub-menu designer.
		/// </summary>
		public interface ISiteDesigner : IMenuDesigner, ISize
		{
			IMenuDesigner ActiveDesigner { get; }
			IContainerControl Control { get; set; }
			void Select(IDesignerItem Item);
			void HideAll();
			void ForEachSubMenuDesigner(TDesignerEvent Event);
		}

		public enum TKeyState : byte
		{
			ksUp = 0,
			ksDown = 1
		}

		// Used during Key Press
		public enum TKey : byte
		{
			kShift = 16,
			kCTRL = 17,
			kAlt = 18,
			kEnter = 13,
			kUp = 38,
			kDown = 40,
			kLeft = 37,
			kRight = 39,
			kTab = 9,
			kHome = 36,
			kEnd = 35,
			kDelete = 46,
			kInsert = 45,
			kEscape = 27,
			kF1 = 112,
			kF2 = 113,
			kF3 = 114,
			kF4 = 115,
			kF5 = 116,
			kF6 = 117,
			kF7 = 118,
			kF8 = 119,
			kF9 = 120,
			kF10 = 121,
			kF11 = 122,
			kF12 = 123,
			kF13 = 124,
			kF14 = 125,
			kF15 = 126,
			kF16 = 127,
			kF17 = 128,
			kF18 = 129,
			kF19 = 130,
			kF20 = 131,
			kF21 = 132,
			kF22 = 133,
			kF23 = 134,
			kF24 = 135
		}

		/// <summary>
		/// Direction for Moving Items during Edit
		/// </summary>
		public enum TItemDirection : byte
		{
			idUp = 38,
			idDown = 40,
			idLeft = 37,
			idRight = 39,
			idFirst = 36,
			idLast = 35
		}

		/// <summary>
		/// Ordinals 0 to 6 define the bit positions used by TDesignerState.
		/// </summary>
		public enum TItemState : byte
		{
			isSelected = 0,
			isEditing = 1,
			isDragging = 2,
			isDropPoint = 3,
			isSeparator = 4,
			isEmpty = 5,
			isUpdate = 6
		}

		public enum TClipboard : byte
		{
			cbNone = 0,
			cbCut = 1,
			cbCopy = 2,
			cbPaste = 3
		}

		/// <summary>
		/// This is the callback shape that ISiteDesigner.ForEachSubMenuDesigner receives.
		/// </summary>
		public delegate void TDesignerEvent(IMenuDesigner Designer);

		public delegate void TKillFocusEvent(int ActiveHandle);

		public enum TMenuLayout : byte
		{
			mlHorizontal = 0,
			mlVertical = 1
		}

		public enum TMenuType : byte
		{
			mtMainMenu = 0,
			mtPopupMenu = 1
		}

		public interface ISize
		{
			int Left { get; set; }
			int Top { get; set; }
			int Width { get; set; }
			int Height { get; set; }
			void Assign(ISize Size);
		}

		/// <summary>
		/// ToString   Streams out as String format
		/// FromString Reads the value from a String
		/// </summary>
		public interface IStringStream
		{
			/// <summary>
			/// Any class's ToString override satisfies this member.
			/// </summary>
			string ToString();

			bool FromString(string Value);
		}
	}

	namespace MenuTmpl
	{
		public partial class TMenuTemplateManager : Component, IDisposable, IVclComponent, IPersistentHelper
		{
			/// <summary>
			/// Passed as the mode argument to TFileStream in StreamTemplatesOut.
			/// </summary>
			private const ushort fmCreate = 0xFFFF;

			/// <summary>
			/// Counts every owned component, whether or not it is a TMenuTemplate.
			/// </summary>
			protected internal int GetTemplatesSize()
			{
				return TComponentHelper.get_ComponentCount(this);
			}

			/// <summary>
			/// Returns null when the index is outside 0 to count-1, which also covers an empty
			/// manager; with 3 components, an index of 3 or -1 gives null. For an in-range index,
			/// the explicit cast throws InvalidCastException if the component there is not a
			/// TMenuTemplate.
			/// </summary>
			protected internal TMenuTemplate GetTemplate(int Index)
			{
				if (TComponentHelper.get_ComponentCount(this) == 0 || Index < 0 || Index >= TComponentHelper.get_ComponentCount(this))
				{
					return null;
				}
				else
				{
					return (TMenuTemplate)TComponentHelper.get_Components(this, Index);
				}
			}

			/// <summary>
			/// Marks the manager as modified when one of its own components changes.
			/// </summary>
			protected internal virtual void Notification(Component AComponent, TOperation Operation)
			{
				TComponentHelper.Notification(this, AComponent, Operation);
				if (object.Equals(TComponentHelper.get_Owner(AComponent), this)) { Modified = true; }
			}

			/// <summary>
			/// Interface calls go through the virtual method, so subclass overrides also receive
			/// them.
			/// </summary>
			void IVclComponent.Notification(Component AComponent, TOperation Operation)
			{
				this.Notification(AComponent, Operation);
			}

			/// <summary>
			/// Index the Templates
			/// </summary>
			[System.Runtime.CompilerServices.IndexerName("Template")]
			[Browsable(false)]
			public TMenuTemplate this[int Index]
			{
				get { return GetTemplate(Index); }
			}

			[Browsable(false)]
			public int TemplatesSize
			{
				get { return GetTemplatesSize(); }
			}

			/// <summary>
			/// Set by Notification, and cleared by the constructor and after a successful write in
			/// StreamTemplatesOut.
			/// </summary>
			[Browsable(false)]
			public bool Modified
			{
				get { return modifiedFlag; }
				set { modifiedFlag = value; }
			}

			/// <summary>
			/// Creates the manager with Modified set to False.
			/// </summary>
			public TMenuTemplateManager(Component AOwner)
			{
				// Modified is reset after the helper's creation step, so the new manager starts
				// with nothing to write regardless of what that step did.
				TComponentHelper.Create(this, AOwner);
				Modified = false;
			}

			public new virtual void Dispose()
			{
				// The Disposed_ guard makes a second Dispose call do nothing, so base.Dispose runs
				// at most once.
				if (!Disposed_)
				{
					base.Dispose();
					Disposed_ = true;
				}
			}

			/// <summary>
			/// Calls Proc for each template child.
			/// </summary>
			public virtual void GetChildren(TGetChildProc Proc, Component Root)
			{
				int Index;
				int Limit;

				Limit = (TComponentHelper.get_ComponentCount(this) - 1);
				Index = 0;

				if (Limit >= Index)
				{
					Limit += 1;
					do {
						if (TComponentHelper.get_Components(this, Index) is TMenuTemplate)
						{
							Proc.Invoke(TComponentHelper.get_Components(this, Index));
						}
						Index += 1;
					} while (!(Index == Limit));
				}
			}

			/// <summary>
			/// Scans from the last component down to index 0 and stops at the first TMenuTemplate
			/// whose Description makes CompareStr return 0. Components of other types are skipped,
			/// and an empty manager returns false.
			/// </summary>
			public bool DoesTemplateExist(string Description)
			{
				int Index;
				bool Result = false; // Returned value
				Index = (TComponentHelper.get_ComponentCount(this) - 1);
				if (Index >= 0)
				{
					do {
						if (TComponentHelper.get_Components(this, Index) is TMenuTemplate && (Elrevia.Vcl.Units.SysUtils.CompareStr((TComponentHelper.get_Components(this, Index) as TMenuTemplate).Description, Description) == 0))
						{
							Result = true;
							break;
						}
						Index -= 1;
					} while (!(Index == (-1)));
				}
				return Result;
			}

			/// <summary>
			/// IsSpaceAvailable Description.
			/// Returns True if Space is Available
			/// </summary>
			public bool IsSpaceAvailable()
			{
				return GetTemplatesSize() < 4096;
			}

			/// <summary>
			/// Frees another template with the same description and inserts Template.
			/// </summary>
			public void TemplateSaveAs(TMenuTemplate Template)
			{
				int Index;
				Index = (TComponentHelper.get_ComponentCount(this) - 1);
				if (Index >= 0)
				{
					do {
						if (!object.Equals(Template, TComponentHelper.get_Components(this, Index)) && (Elrevia.Vcl.Units.SysUtils.CompareStr(((TMenuTemplate)TComponentHelper.get_Components(this, Index)).Description, Template.Description) == 0))
						{
							TObjectHelper.Free(TComponentHelper.get_Components(this, Index));
							break;
						}
						Index -= 1;
					} while (!(Index == (-1)));
				}
				InsertComponent(Template);
			}

			/// <summary>
			/// StreamTemplatesOut.
			/// Writes the templates to the template file when modified.
			/// </summary>
			public void StreamTemplatesOut()
			{
				TFileStream FilersStream;
				// Nothing is written unless Modified is set and Unit.TemplateFilePath is
				// non-empty.
				if ((Modified) && (Elrevia.Vcl.Units.SysUtils.CompareStr(Unit.TemplateFilePath, "") != 0)) {
					FilersStream = new TFileStream(Unit.TemplateFilePath, fmCreate);
					try {
						// Modified is cleared only after WriteComponent returns. If writing
						// throws, it stays set and a later call writes again; the stream is freed
						// in either case.
						FilersStream.WriteComponent(this);
						Modified = false;
					} finally {
						FilersStream.Free();
					}
				}
			}

			/// <summary>
			/// Each protected virtual member forwards to TComponentHelper, and the matching
			/// explicit IVclComponent or IPersistentHelper member calls that virtual. This way,
			/// subclass overrides reach callers that go through the interface.
			/// </summary>
			[return: TComponentName]
			protected internal string GetName() {
				return TComponentHelper.GetName(this);
			}

			protected internal virtual void SetName([In] [TComponentName] string NewName) {
				TComponentHelper.SetName(this, NewName);
			}

			void IVclComponent.SetName(string NewName)
			{
				this.SetName(NewName);
			}

			/// <summary>
			/// Both interface setters, SetName and set_Name, route to the same virtual SetName.
			/// </summary>
			void IVclComponent.set_Name(string NewName)
			{
				this.SetName(NewName);
			}

			public string Name
			{
				[return: TComponentName]
				get { return GetName(); }
				[param: TComponentName]
				set { SetName(value); }
			}

			/// <summary>
			/// Delegates to the helper the decision of whether Name is written when streaming.
			/// </summary>
			public bool stored_Name()
			{
				return TComponentHelper.stored_Name(this);
			}

			[return: Variant]
			protected internal object GetTag()
			{
				return TComponentHelper.GetTag(this);
			}

			[Browsable(true)]
			[Variant]
			public object Tag
			{
				[return: Variant]
				get { return GetTag(); }
				[param: Variant]
				set { SetTag(value); }
			}

			protected internal void SetTag([Variant] object Value)
			{
				TComponentHelper.SetTag(this, Value);
			}

			protected internal void ChangeName([In] [TComponentName] string NewName)
			{
				TComponentHelper.ChangeName(this, NewName);
			}

			protected internal virtual void DefineProperties(TFiler Filer)
			{
				TComponentHelper.DefineProperties(this, Filer);
			}

			void IPersistentHelper.DefineProperties(TFiler Filer)
			{
				this.DefineProperties(Filer);
			}

			protected internal virtual Component GetChildOwner()
			{
				return TComponentHelper.GetChildOwner(this);
			}

			Component IVclComponent.GetChildOwner()
			{
				return this.GetChildOwner();
			}

			protected internal virtual Component GetChildParent()
			{
				return TComponentHelper.GetChildParent(this);
			}

			Component IVclComponent.GetChildParent()
			{
				return this.GetChildParent();
			}

			protected internal virtual MarshalByRefObject GetOwner()
			{
				return TComponentHelper.GetOwner(this);
			}

			MarshalByRefObject IPersistentHelper.GetOwner()
			{
				return this.GetOwner();
			}

			protected internal TComponentSite GetSiteObject()
			{
				return TComponentHelper.GetSiteObject(this);
			}

			protected internal void HandleDisposed(object Sender, EventArgs Args)
			{
				TComponentHelper.HandleDisposed(this, Sender, Args);
			}

			/// <summary>
			/// Invoked after component fully streamed in.
			/// </summary>
			protected internal virtual void Loaded()
			{
				TComponentHelper.Loaded(this);
			}

			void IVclComponent.Loaded()
			{
				this.Loaded();
			}

			protected internal virtual void PaletteCreated()
			{
				TComponentHelper.PaletteCreated(this);
			}

			void IVclComponent.PaletteCreated()
			{
				this.PaletteCreated();
			}

			/// <summary>
			/// Invoked to load streamable properties during streaming
			/// </summary>
			protected internal virtual void ReadState(TReader Reader)
			{
				TComponentHelper.ReadState(this, Reader);
			}

			void IVclComponent.ReadState(TReader Reader)
			{
				this.ReadState(Reader);
			}

			protected internal void SetAncestor(bool Value)
			{
				TComponentHelper.SetAncestor(this, Value);
			}

			protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
			{
				TComponentHelper.SetDesigning(this, Value, SetChildren);
			}

			protected internal void SetInline(bool Value)
			{
				TComponentHelper.SetInline(this, Value);
			}

			protected internal void SetDesignInstance(bool Value)
			{
				TComponentHelper.SetDesignInstance(this, Value);
			}

			protected internal virtual void SetChildOrder(Component Child, int Order)
			{
				TComponentHelper.SetChildOrder(this, Child, Order);
			}

			void IVclComponent.SetChildOrder(Component Child, int Order)
			{
				this.SetChildOrder(Child, Order);
			}

			protected internal virtual void Updating()
			{
				TComponentHelper.Updating(this);
			}

			void IVclComponent.Updating()
			{
				this.Updating();
			}

			protected internal virtual void Updated()
			{
				TComponentHelper.Updated(this);
			}

			void IVclComponent.Updated()
			{
				this.Updated();
			}

			protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
			{
				TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
			}

			void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName)
			{
				this.ValidateRename(AComponent, CurName, NewName);
			}

			protected internal virtual void ValidateContainer(Component AComponent)
			{
				TComponentHelper.ValidateContainer(this, AComponent);
			}

			void IVclComponent.ValidateContainer(Component AComponent)
			{
				this.ValidateContainer(AComponent);
			}

			protected internal virtual void ValidateInsert(Component AComponent)
			{
				TComponentHelper.ValidateInsert(this, AComponent);
			}

			void IVclComponent.ValidateInsert(Component AComponent)
			{
				this.ValidateInsert(AComponent);
			}

			/// <summary>
			/// Invoked to store streamable properties during streaming
			/// </summary>
			protected internal virtual void WriteState(TWriter Writer)
			{
				TComponentHelper.WriteState(this, Writer);
			}

			void IVclComponent.WriteState(TWriter Writer)
			{
				this.WriteState(Writer);
			}

			public void DestroyComponents()
			{
				TComponentHelper.DestroyComponents(this);
			}

			public void Destroying()
			{
				TComponentHelper.Destroying(this);
			}

			public virtual bool ExecuteAction(TBasicAction Action)
			{
				return TComponentHelper.ExecuteAction(this, Action);
			}

      /**
       * Return the component that has the Name == AName
       */
      public Component FindComponent([In] string AName) {
      return TComponentHelper.FindComponent(this, AName);
      }

			public void FreeNotification(Component AComponent)
			{
				TComponentHelper.FreeNotification(this, AComponent);
			}

			public void RemoveFreeNotification(Component AComponent)
			{
				TComponentHelper.RemoveFreeNotification(this, AComponent);
			}

			public virtual Component GetParentComponent() {
        return TComponentHelper.GetParentComponent(this); }

			public virtual string GetNamePath()
			{
				return TComponentHelper.GetNamePath(this);
			}

			public virtual bool HasParent()
			{
				return TComponentHelper.HasParent(this);
			}

			/// <summary>
			/// TemplateSaveAs adds each saved template to the manager through this method.
			/// </summary>
			public void InsertComponent(Component AComponent)
			{
				TComponentHelper.InsertComponent(this, AComponent);
			}

			public void RemoveComponent(Component AComponent)
			{
				TComponentHelper.RemoveComponent(this, AComponent);
			}

			public virtual void SetParentComponent(Component Value)
			{
				TComponentHelper.SetParentComponent(this, Value);
			}

			public void SetSubComponent(bool IsSubComponent)
			{
				TComponentHelper.SetSubComponent(this, IsSubComponent);
			}

			public virtual bool UpdateAction(TBasicAction Action)
			{
				return TComponentHelper.UpdateAction(this, Action);
			}

			public bool IsImplementorOf([In] object I)
			{
				return TComponentHelper.IsImplementorOf(this, I);
			}

			public bool ReferenceInterface([In] object I, TOperation Operation)
			{
				return TComponentHelper.ReferenceInterface(this, I, Operation);
			}

			public static void ChangeComponentName(Component Instance, [In] string NewName)
			{
				TComponentHelper.ChangeComponentName(Instance, NewName);
			}

			public static void SetComponentParent(Component Instance, Component Parent)
			{
				TComponentHelper.SetComponentParent(Instance, Parent);
			}

			protected internal virtual void AssignTo(MarshalByRefObject Dest)
			{
				TPersistentHelper.AssignTo(this, Dest);
			}

			void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
			{
				this.AssignTo(Dest);
			}

			public virtual void Assign(MarshalByRefObject Source)
			{
				TPersistentHelper.Assign(this, Source);
			}

			public virtual IDesignerNotify GetRootDesigner()
			{
				return TPersistentHelper.GetRootDesigner(this);
			}

			/// <summary>
			/// Free and the static class-reference methods below forward to TObjectHelper; the
			/// static ones take a MetaClass wherever a class reference is needed.
			/// </summary>
			public void Free()
			{
				TObjectHelper.Free(this);
			}

			[return: TAliasType(typeof(TClass))]
			public ClassReference ClassType()
			{
				return TObjectHelper.ClassType(this);
			}

			public static string ClassName(MetaClass Self)
			{
				return TObjectHelper.ClassName(Self);
			}

			public static bool ClassNameIs(MetaClass Self, [In] string Name)
			{
				return TObjectHelper.ClassNameIs(Self, Name);
			}

			[return: TAliasType(typeof(TClass))]
			public static ClassReference ClassParent(MetaClass Self)
			{
				return TObjectHelper.ClassParent(Self);
			}

			public static Type ClassInfo(MetaClass Self)
			{
				return TObjectHelper.ClassInfo(Self);
			}

			public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
			{
				return TObjectHelper.InheritsFrom(Self, AClass);
			}

			public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
			{
				return TObjectHelper.MethodAddress(Self, AName);
			}

			public static string MethodName(MetaClass Self, MemberInfo ACode)
			{
				return TObjectHelper.MethodName(Self, ACode);
			}

			public object FieldAddress([In] string AName)
			{
				return TObjectHelper.FieldAddress(this, AName);
			}

			public void Dispatch(ref object Message)
			{
				TObjectHelper.Dispatch(this, ref Message);
			}

			/// <summary>
			/// Forces Unit's static constructor to run before the manager type is first used. This
			/// initializes Unit state such as the TemplateFilePath that StreamTemplatesOut reads.
			/// </summary>
			static TMenuTemplateManager()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
			}

			[ComVisible(false)]
			[CLSCompliant(false)]
			public partial class MetaClass : ClassReference
			{
				public MetaClass()
				{
					FInstanceTypeHandle = typeof(TMenuTemplateManager).TypeHandle;
				}

				static MetaClass()
				{
					classInstance = new MetaClass();
					RuntimeHelpers.RunClassConstructor(typeof(TMenuTemplateManager).TypeHandle);
				}

				// Instance register method
				public virtual object CreateInstance(Component AOwner)
				{
					// Builds the manager through the public constructor, so the new instance is
					// owned by AOwner and starts with Modified false.
					return new TMenuTemplateManager(AOwner);
				}

				protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
				{
					TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
				}
			}
		}
  }
}
