/*
 * Adapts a design container to the design surface, draws its name caption, and tracks the lifetime
 * of the component it shows. ContainerItem takes its bounds, parent, coordinate conversion, drag
 * image and guidelines from the DesignContainer and root item given at construction, and forwards
 * most other queries to DesignItemBase. CaptionLabel paints the component's name and places that
 * text centred just below the container; ContainerItem.GetExtendedRect uses this position to widen
 * the container's rectangle. ComponentProxy asks to be told when the component is removed, and on
 * removal frees the container and then itself. Each class has a nested factory whose static
 * constructor publishes a single class-reference object and then forces the class's own static
 * constructor, which first runs the VCLSurface unit's static constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Units.Forms;
[assembly: Elrevia.Delphi.UnitNameAttribute("Elrevia.Vcl.Design.Units.VCLSurface")]
namespace Elrevia.Vcl.Design {
	internal partial class ContainerItem : DesignItemBase, IItem, IItemEx, IInternalItem, IItemGuidelines {
		/// <summary>
		/// Repaint requests go to the container control, because the item has no window of its own.
		/// </summary>
		protected internal override void Invalidate() {
			FContainer.Invalidate();
		}
		
		/// <summary>
		/// The bounds are the container's own BoundsRect, so the item and the container always
		/// report the same rectangle.
		/// </summary>
		protected internal TRect GetBoundsRect() {
			TRect Result = FContainer.BoundsRect;
			return Result;
		}
		
		/// <summary>
		/// Each explicit interface member in this class only calls the protected internal method of
		/// the same name. Interface callers and subclasses therefore get the same result.
		/// </summary>
		TRect IItem.GetBoundsRect() {
			return this.GetBoundsRect();
		}
		
		/// <summary>
		/// Widens the container's bounds to take in the caption when the caption is shown. The
		/// caption sits below the container, so only Left, Right and Bottom can grow and Top is
		/// kept. For example, bounds (10,10,50,40) with a caption at (5,42,55,56) become
		/// (5,10,55,56).
		/// </summary>
		protected internal TRect GetExtendedRect() {
			TRect LCaptionRect;
			TRect Result = FContainer.BoundsRect;
			if (FContainer.ShowCaption) {
				// Position measures the name text through a device context on every call, so this
				// rectangle follows renames without any caching.
				LCaptionRect = FContainer.Caption.Position();
				if (LCaptionRect.Left < Result.Left) {
					Result.Left = LCaptionRect.Left;
				}
				if (LCaptionRect.Right > Result.Right) {
					Result.Right = LCaptionRect.Right;
				}
				if (LCaptionRect.Bottom > Result.Bottom) {
					Result.Bottom = LCaptionRect.Bottom;
				}
			}
			return Result;
		}
		
		TRect IItem.GetExtendedRect() {
			return this.GetExtendedRect();
		}
		
		/// <summary>
		/// The parent is always the root item passed to the constructor, because SetParent ignores
		/// its argument.
		/// </summary>
		protected internal IItem GetParent() {
			IItem Result = FRootItem;
			return Result;
		}
		
		IItem IItem.GetParent() {
			return this.GetParent();
		}
		
		IItem IInternalItem.GetParent() {
			return this.GetParent();
		}
		
		/// <summary>
		/// ScreenToClient converts in place on the copy, using the container's window, so the
		/// result is relative to the container's client area. For example, with the client origin
		/// at screen (100,200), the point (130,250) becomes (30,50).
		/// </summary>
		protected internal TPoint GlobalToLocal([In] TPoint Point) {
			TPoint Result = Point;
			Elrevia.Vcl.Units.Windows.ScreenToClient(FContainer.Handle, ref Result);
			return Result;
		}
		
		TPoint IItem.GlobalToLocal(TPoint Point) {
			return this.GlobalToLocal(Point);
		}
		
		/// <summary>
		/// This is the inverse of GlobalToLocal. With the same origin, (30,50) maps back to
		/// (130,250).
		/// </summary>
		protected internal TPoint LocalToGlobal([In] TPoint Point) {
			TPoint Result = Point;
			Elrevia.Vcl.Units.Windows.ClientToScreen(FContainer.Handle, ref Result);
			return Result;
		}
		
		TPoint IItem.LocalToGlobal(TPoint Point) {
			return this.LocalToGlobal(Point);
		}
		
		/// <summary>
		/// Assigning BoundsRect moves and resizes the container control itself. GetBoundsRect then
		/// reads the new value straight back.
		/// </summary>
		protected internal void SetBoundsRect([In] TRect Value) {
			FContainer.BoundsRect = Value;
		}
		
		void IItem.SetBoundsRect(TRect Value) {
			this.SetBoundsRect(Value);
		}
		
		/// <summary>
		/// This does nothing, so the parent cannot change after construction.
		/// </summary>
		protected internal void SetParent([In] IItem Item) {
		}
		
		void IInternalItem.SetParent(IItem Item) {
			this.SetParent(Item);
		}
		
		/// <summary>
		/// Show does nothing, and GetShowing below always answers true, so the surface treats this
		/// item as visible at all times.
		/// </summary>
		protected internal void Show() {
		}
		
		void IInternalItem.Show() {
			this.Show();
		}
		
		/// <summary>
		/// A new DragImage2 over the container and surface is built on each call. Nothing is cached
		/// between drags.
		/// </summary>
		protected internal IDragImage GetDragImage() {
			IDragImage Result = new DragImage2(FContainer, FSurface);
			return Result;
		}
		
		IDragImage IItemEx.GetDragImage() {
			return this.GetDragImage();
		}
		
		/// <summary>
		/// The guidelines are looked up once and kept in FGuidelines. The method still returns this
		/// item, so IItemGuidelines calls land on GetCount, GetGuideType and GetGuideOffset below,
		/// which forward to DesignItemBase.
		/// </summary>
		protected internal IItemGuidelines GetGuidelines() {
			if (FGuidelines == null) {
				FGuidelines = Elrevia.Vcl.Design.Units.DesignEditors.GuidelinesFor(Designer, Component, FSurface.RootControl);
			}
			IItemGuidelines Result = this;
			return Result;
		}
		
		IItemGuidelines IItemEx.GetGuidelines() {
			return this.GetGuidelines();
		}
		
		/// <summary>
		/// No padding is applied, so the padded bounds equal the container's BoundsRect.
		/// </summary>
		protected internal TRect GetPaddedBoundsRect() {
			TRect Result = GetBoundsRect();
			return Result;
		}
		
		TRect IItemEx.GetPaddedBoundsRect() {
			return this.GetPaddedBoundsRect();
		}
		
		protected internal bool GetShowing() {
			bool Result = true;
			return Result;
		}
		
		bool IItemEx.GetShowing() {
			return this.GetShowing();
		}
		
		/// <summary>
		/// The base class receives the component and designer. The three stored references back the
		/// parent, the bounds, the coordinate conversion, the drag image and the guideline lookup.
		/// </summary>
		public ContainerItem(System.ComponentModel.Component Component, [In] IDesigner Designer, IItem ARootItem, DesignContainer AContainer, DesignSurface2 ASurface) : base(Component, Designer) {
			FRootItem = ARootItem;
			FContainer = AContainer;
			FSurface = ASurface;
		}
		
		/// <summary>
		/// RunClassConstructor makes the VCLSurface unit's static initialisation finish before any
		/// ContainerItem member runs.
		/// </summary>
		static ContainerItem() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
		}
		
		/// <summary>
		/// From here through Edit, each member only returns or performs the DesignItemBase
		/// behaviour, exposed through a protected internal wrapper and an explicit interface
		/// member.
		/// </summary>
		protected internal int GetCount() {
			int Result = base.GetCount();
			return Result;
		}
		
		int IItemGuidelines.GetCount() {
			return this.GetCount();
		}
		
		protected internal TGuideType GetGuideType(int Index) {
			TGuideType Result = base.GetGuideType(Index);
			return Result;
		}
		
		TGuideType IItemGuidelines.GetGuideType(int Index) {
			return this.GetGuideType(Index);
		}
		
		protected internal int GetGuideOffset(int Index) {
			int Result = base.GetGuideOffset(Index);
			return Result;
		}
		
		int IItemGuidelines.GetGuideOffset(int Index) {
			return this.GetGuideOffset(Index);
		}
		
		protected internal IItem GetChildren(int Index) {
			IItem Result = base.GetChildren(Index);
			return Result;
		}
		
		IItem IInternalItem.GetChildren(int Index) {
			return this.GetChildren(Index);
		}
		
		protected internal int GetChildCount() {
			int Result = base.GetChildCount();
			return Result;
		}
		
		int IInternalItem.GetChildCount() {
			return this.GetChildCount();
		}
		
		protected internal IComponentEditor GetEditor() {
			IComponentEditor Result = base.GetEditor();
			return Result;
		}
		
		IComponentEditor IInternalItem.GetEditor() {
			return this.GetEditor();
		}
		
		protected internal bool GetMarked() {
			bool Result = base.GetMarked();
			return Result;
		}
		
		bool IInternalItem.GetMarked() {
			return this.GetMarked();
		}
		
		protected internal void SetMarked(bool Value) {
			base.SetMarked(Value);
		}
		
		void IInternalItem.SetMarked(bool Value) {
			this.SetMarked(Value);
		}
		
		protected internal void ZOrder(bool Front) {
			base.ZOrder(Front);
		}
		
		void IInternalItem.ZOrder(bool Front) {
			this.ZOrder(Front);
		}
		
		protected internal void FlipChildren() {
			base.FlipChildren();
		}
		
		void IInternalItem.FlipChildren() {
			this.FlipChildren();
		}
		
		protected internal bool Contains([In] IItem Item) {
			bool Result = base.Contains(Item);
			return Result;
		}
		
		bool IItem.Contains(IItem Item) {
			return this.Contains(Item);
		}
		
		protected internal void Delete() {
			base.Delete();
		}
		
		void IItem.Delete() {
			this.Delete();
		}
		
		protected internal bool Equals([In] IItem Item) {
			bool Result = base.Equals(Item);
			return Result;
		}
		
		bool IItem.Equals(IItem Item) {
			return this.Equals(Item);
		}
		
		protected internal TRect GetClientRect() {
			TRect Result = base.GetClientRect();
			return Result;
		}
		
		TRect IItem.GetClientRect() {
			return this.GetClientRect();
		}
		
		protected internal bool IsContainer() {
			bool Result = base.IsContainer();
			return Result;
		}
		
		bool IItem.IsContainer() {
			return this.IsContainer();
		}
		
		protected internal bool HasSelectableChildren() {
			bool Result = base.HasSelectableChildren();
			return Result;
		}
		
		bool IItem.HasSelectableChildren() {
			return this.HasSelectableChildren();
		}
		
		protected internal bool Selectable() {
			bool Result = base.Selectable();
			return Result;
		}
		
		bool IItem.Selectable() {
			return this.Selectable();
		}
		
		protected internal void ValidateDeletable() {
			base.ValidateDeletable();
		}
		
		void IItem.ValidateDeletable() {
			this.ValidateDeletable();
		}
		
		protected internal void Edit() {
			base.Edit();
		}
		
		void IItem.Edit() {
			this.Edit();
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ContainerItemFactory : DesignItemBase.DesignItemBaseFactory {
			/// <summary>
			/// Records the instance type and links the parent class reference to DesignItemBase's
			/// factory. This forms a class chain that can be walked upward.
			/// </summary>
			public ContainerItemFactory() {
				FInstanceTypeHandle = typeof(ContainerItem).TypeHandle;
				FClassParent = DesignItemBase.DesignItemBaseFactory.DesignItemBaseClass;
			}
			
			/// <summary>
			/// ContainerItemClass is assigned before ContainerItem's static constructor is forced,
			/// so the class reference exists as soon as that initialisation runs.
			/// </summary>
			static ContainerItemFactory() {
				ContainerItemClass = new ContainerItemFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ContainerItem).TypeHandle);
			}
			
			/// <summary>
			/// The result is typed as object, so callers must cast it to ContainerItem or one of
			/// its interfaces.
			/// </summary>
			public virtual object CreateItem(System.ComponentModel.Component Component, [In] IDesigner Designer, IItem ARootItem, DesignContainer AContainer, DesignSurface2 ASurface) {
				object Result = new ContainerItem(Component, Designer, ARootItem, AContainer, ASurface);
				return Result;
			}
		}
	}
	
	internal partial class CaptionLabel : CaptionBase {
		/// <summary>
		/// This is the standard Win32 paint message identifier, compared against Message.Msg below.
		/// </summary>
		private const int WM_PAINT = 0x000F;
		
		/// <summary>
		/// Only WM_PAINT is handled here, and every other message goes to the base window
		/// procedure. For a paint, the canvas borrows the device context from BeginPaint, draws the
		/// current component name clipped to the client rectangle, and lets go of the context
		/// before EndPaint.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message) {
			int Msg;
			TRect LRect;
			IntPtr LCanvas;
			tagPAINTSTRUCT PS = default(tagPAINTSTRUCT);
			// The paint structure is initialised before BeginPaint receives it as an out
			// parameter.
			PS.__Initialize__();
			Msg = Message.Msg;
			if (Msg == WM_PAINT) {
				LCanvas = Elrevia.Vcl.Units.Windows.BeginPaint(Handle, out PS);
				try {
					FCanvas.Handle = LCanvas;
					FCanvas.Brush.Color = ((TControl)FSurface.RootControl).Color;
					// The text colour comes from the designer's form, which must be a TWinControl
					// for the cast to produce a control whose Font can be read.
					FCanvas.Font.Color = ((TControl)(FSurface.Designer.GetForm() as TWinControl)).Font.Color;
					Elrevia.Vcl.Units.Windows.GetClientRect(Handle, out LRect);
					// The drawn name is remembered so that Update can tell when a rename needs a
					// new layout.
					FCaptionText = TComponentHelper.get_Name(FComponent);
					// TextRect fills the rectangle with the brush colour and draws the text at
					// offset 0,0 within LRect, clipped to it.
					FCanvas.TextRect(LRect, 0, 0, FCaptionText);
				} finally {
					// The canvas is detached before EndPaint releases the device context, so
					// FCanvas never keeps a released handle.
					FCanvas.Handle = System.IntPtr.Zero;
					Elrevia.Vcl.Units.Windows.EndPaint(Handle, ref PS);
				}
			} else {
				base.WndProc(ref Message);
			}
		}
		
		protected internal override DesignContainer GetContainer() {
			DesignContainer Result = FContainer;
			return Result;
		}
		
		/// <summary>
		/// Disposed_ makes repeat calls do nothing. The canvas is freed only after the base
		/// disposal has run.
		/// </summary>
		public override void Dispose() {
			if (!Disposed_) {
				base.Dispose();
				FCanvas.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Measures the component name on a temporary device context of this window, then places
		/// the text under the container. Top is 2 pixels below the container's bottom, the height
		/// is the text height plus 1, and the text is centred horizontally. For example, container
		/// (10,10,110,60) with text 40 by 13 gives (40,62,80,76).
		/// </summary>
		public override TRect Position() {
			int LWidth, LHeight;
			TRect Result;
			IntPtr Prev = Elrevia.Vcl.Units.Windows.GetDC(Handle);
			try {
				FCanvas.Handle = Prev;
				LWidth = FCanvas.TextWidth(TComponentHelper.get_Name(FComponent));
				LHeight = FCanvas.TextHeight(TComponentHelper.get_Name(FComponent));
			} finally {
				// The canvas is cleared before ReleaseDC, so the measuring context is released
				// only once nothing refers to it.
				FCanvas.Handle = System.IntPtr.Zero;
				Elrevia.Vcl.Units.Windows.ReleaseDC(Handle, Prev);
			}
			Result = Container.BoundsRect;
			Result.Top = Result.Bottom + 2;
			Result.Bottom = Result.Top + LHeight + 1;
			// Integer division truncates, so when the width difference is odd the extra pixel
			// falls on the right. For example, container width 101 and text width 40 leave a left
			// margin of 30 and a right margin of 31.
			Result.Left = (Result.Left + Result.Right - LWidth) / 2;
			Result.Right = Result.Left + LWidth;
			return Result;
		}
		
		/// <summary>
		/// After the base class resynchronises, the window is invalidated so that the next WM_PAINT
		/// draws the current name.
		/// </summary>
		public override void Sync() {
			base.Sync();
			Invalidate();
		}
		
		/// <summary>
		/// EnsureHandle runs before anything else, because both the name comparison and the
		/// invalidation work against this window. A new layout and repaint happen only when the
		/// name differs from the text last painted.
		/// </summary>
		public void Update() {
			EnsureHandle();
			if (FCaptionText != TComponentHelper.get_Name(FComponent)) {
				Sync();
				Invalidate();
			}
		}
		
		/// <summary>
		/// Position and GetContainer read the same FContainer reference that this property exposes.
		/// </summary>
		[Browsable(false)]
		public DesignContainer Container {
			get {
				DesignContainer Result = FContainer;
				return Result;
			}
		}
		
		/// <summary>
		/// This forces the VCLSurface unit's static constructor to run before CaptionLabel is used.
		/// </summary>
		static CaptionLabel() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class CaptionLabelFactory : CaptionBase.CaptionBaseFactory {
			/// <summary>
			/// Records the instance type and links the parent class reference to CaptionBase's
			/// factory.
			/// </summary>
			public CaptionLabelFactory() {
				FInstanceTypeHandle = typeof(CaptionLabel).TypeHandle;
				FClassParent = CaptionBase.CaptionBaseFactory.CaptionBaseClass;
			}
			
			/// <summary>
			/// CaptionLabelClass is published before CaptionLabel's static constructor is forced to
			/// run.
			/// </summary>
			static CaptionLabelFactory() {
				CaptionLabelClass = new CaptionLabelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CaptionLabel).TypeHandle);
			}
			
			/// <summary>
			/// Builds a label for the given surface, parent control and container. The result is
			/// returned as object.
			/// </summary>
			public virtual object CreateCaptionLabel(DesignSurface2 Surface, TWinControl Parent, DesignContainer Container) {
				object Result = new CaptionLabel(Surface, Parent, Container);
				return Result;
			}
		}
	}
	
	internal partial class ComponentProxy : System.ComponentModel.Component, Elrevia.Vcl.IComponentLifecycle, Elrevia.Vcl.IPersistentObject {
		/// <summary>
		/// TComponentHelper handles the notification first. Then, only for removal of the component
		/// this proxy watches, the container's FProxy is cleared before the container is freed, so
		/// the container no longer points at this proxy. The proxy frees itself last.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove) {
				// Object.Equals compares by reference here and accepts null. Removals of any other
				// component are ignored.
				if (System.Object.Equals(FComponent, AComponent)) {
					FContainer.FProxy = null;
					FContainer.Free();
					Free();
				}
			}
		}
		
		void Elrevia.Vcl.IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
			this.Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// Registers with TComponentHelper under a null owner. It then stores the watched component
		/// and the container, which arrives in the parameter named Free. The last call asks the
		/// component for a free notification, so that Notification above runs when the component
		/// goes away.
		/// </summary>
		public ComponentProxy(System.ComponentModel.Component Component, DesignContainer Free)  {
			TComponentHelper.Create(this, null);
			FComponent = Component;
			FContainer = Free;
			TComponentHelper.FreeNotification(FComponent, this);
		}
		
		/// <summary>
		/// This member and most of those below only pass this proxy to TComponentHelper,
		/// TPersistentHelper or TObjectHelper.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName() {
			string Result = TComponentHelper.GetName((System.ComponentModel.Component)this);
			return Result;
		}
		
		[return: TComponentName]
		public string get_Name() {
			string Result = GetName();
			return Result;
		}
		
		protected internal virtual void SetName([In, TComponentName] string NewName) {
			TComponentHelper.SetName(this, NewName);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.SetName([TComponentName] string NewName) {
			this.SetName(NewName);
		}
		
		public void set_Name([In, TComponentName] string NewName) {
			SetName(NewName);
		}
		
		public bool stored_Name() {
			bool Result = TComponentHelper.stored_Name(this);
			return Result;
		}
		
		[return: Variant]
		protected internal object GetTag() {
			object Result = TComponentHelper.GetTag((System.ComponentModel.Component)this);
			return Result;
		}
		
		/// <summary>
		/// Reads and writes go through GetTag and SetTag, so the helper is the only place the value
		/// is kept.
		/// </summary>
		[Variant]
		[Browsable(true)]
		public object Tag {
			[return: Variant]
			get {
				object Result = GetTag();
				return Result;
			}
			[param: Variant]
			set {
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant] object Value) {
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In, TComponentName] string NewName) {
			TComponentHelper.ChangeName(this, NewName);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer) {
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IPersistentObject.DefineProperties(TFiler Filer) {
			this.DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner() {
			System.ComponentModel.Component Result = TComponentHelper.GetChildOwner((System.ComponentModel.Component)this);
			return Result;
		}
		
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildOwner() {
			return this.GetChildOwner();
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent() {
			System.ComponentModel.Component Result = TComponentHelper.GetChildParent((System.ComponentModel.Component)this);
			return Result;
		}
		
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildParent() {
			return this.GetChildParent();
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner() {
			System.MarshalByRefObject Result = TComponentHelper.GetOwner((System.ComponentModel.Component)this);
			return Result;
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner() {
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject() {
			TComponentSite Result = TComponentHelper.GetSiteObject(this);
			return Result;
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded() {
			TComponentHelper.Loaded((System.ComponentModel.Component)this);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.Loaded() {
			this.Loaded();
		}
		
		protected internal virtual void PaletteCreated() {
			TComponentHelper.PaletteCreated(this);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.PaletteCreated() {
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader) {
			TComponentHelper.ReadState(this, Reader);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.ReadState(TReader Reader) {
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value) {
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// The DefaultParameterValue attribute records true as the default for SetChildren.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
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
		
		void Elrevia.Vcl.IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order) {
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating() {
			TComponentHelper.Updating((System.ComponentModel.Component)this);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.Updating() {
			this.Updating();
		}
		
		protected internal virtual void Updated() {
			TComponentHelper.Updated((System.ComponentModel.Component)this);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.Updated() {
			this.Updated();
		}
		
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) {
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent) {
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent) {
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer) {
			TComponentHelper.WriteState(this, Writer);
		}
		
		void Elrevia.Vcl.IComponentLifecycle.WriteState(TWriter Writer) {
			this.WriteState(Writer);
		}
		
		public void DestroyComponents() {
			TComponentHelper.DestroyComponents((System.ComponentModel.Component)this);
		}
		
		public void Destroying() {
			TComponentHelper.Destroying((System.ComponentModel.Component)this);
		}
		
		public virtual bool ExecuteAction(TBasicAction Action) {
			bool Result = TComponentHelper.ExecuteAction(this, Action);
			return Result;
		}
		
		public System.ComponentModel.Component FindComponent([In] string AName) {
			System.ComponentModel.Component Result = TComponentHelper.FindComponent(this, AName);
			return Result;
		}
		
		public void FreeNotification(System.ComponentModel.Component AComponent) {
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator() {
			TComponentEnumerator Result = TComponentHelper.GetEnumerator(this);
			return Result;
		}
		
		public virtual System.ComponentModel.Component GetParentComponent() {
			System.ComponentModel.Component Result = TComponentHelper.GetParentComponent(this);
			return Result;
		}
		
		public virtual string GetNamePath() {
			string Result = TComponentHelper.GetNamePath((System.ComponentModel.Component)this);
			return Result;
		}
		
		public virtual bool HasParent() {
			bool Result = TComponentHelper.HasParent(this);
			return Result;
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
			bool Result = TComponentHelper.UpdateAction(this, Action);
			return Result;
		}
		
		public bool IsImplementorOf([In, IInterface] object I) {
			bool Result = TComponentHelper.IsImplementorOf(this, I);
			return Result;
		}
		
		public bool ReferenceInterface([In, IInterface] object I, TOperation Operation) {
			bool Result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return Result;
		}
		
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) {
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo((System.MarshalByRefObject)this, Dest);
		}
		
		void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest) {
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source) {
			TPersistentHelper.Assign((System.MarshalByRefObject)this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner() {
			IDesignerNotify Result = TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
			return Result;
		}
		
		/// <summary>
		/// Notification calls this on the proxy itself after the container has been freed. No
		/// member should be used after that call.
		/// </summary>
		public void Free() {
			Elrevia.Delphi.TObjectHelper.Free((object)this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			ClassReference Result = TObjectHelper.ClassType((object)this);
			return Result;
		}
		
		/// <summary>
		/// Class-level methods take a ComponentProxyFactory as Self and pass it on to
		/// TObjectHelper, so they work without an instance.
		/// </summary>
		[TMethod(TMethodKind.ClassProcedure)]
		public static string ClassName(ComponentProxyFactory Self) {
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		[TMethod(TMethodKind.ClassProcedure)]
		public static bool ClassNameIs(ComponentProxyFactory Self, [In] string Name) {
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[TMethod(TMethodKind.ClassProcedure)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ComponentProxyFactory Self) {
			ClassReference Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		[TMethod(TMethodKind.ClassProcedure)]
		public static Type ClassInfo(ComponentProxyFactory Self) {
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		[TMethod(TMethodKind.ClassProcedure)]
		public static bool InheritsFrom(ComponentProxyFactory Self, ClassReference AClass) {
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		[TMethod(TMethodKind.ClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(ComponentProxyFactory Self, [In] string AName) {
			System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		[TMethod(TMethodKind.ClassProcedure)]
		public static string MethodName(ComponentProxyFactory Self, System.Reflection.MemberInfo ACode) {
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		/// <summary>
		/// Field lookup by name is passed to TObjectHelper with this instance.
		/// </summary>
		public object FieldAddress([In] string AName) {
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// This forces the VCLSurface unit's static constructor to run before ComponentProxy is
		/// used.
		/// </summary>
		static ComponentProxy() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ComponentProxyFactory : ClassReference {
			/// <summary>
			/// Only the instance type is recorded here. No FClassParent is assigned, unlike the
			/// other factories in this file.
			/// </summary>
			public ComponentProxyFactory() {
				FInstanceTypeHandle = typeof(ComponentProxy).TypeHandle;
			}
			
			/// <summary>
			/// ComponentProxyClass is assigned before ComponentProxy's static constructor is
			/// forced, so the class methods above can receive it.
			/// </summary>
			static ComponentProxyFactory() {
				ComponentProxyClass = new ComponentProxyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentProxy).TypeHandle);
			}
			
			/// <summary>
			/// Constructing the proxy immediately subscribes it to the component's free
			/// notification.
			/// </summary>
			public virtual object CreateComponentProxy(System.ComponentModel.Component Component, DesignContainer Free) {
				object Result = new ComponentProxy(Component, Free);
				return Result;
			}
			
			/// <summary>
			/// Registry updates are passed on to TComponentHelper with this factory and the given
			/// register flag and identifiers.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
