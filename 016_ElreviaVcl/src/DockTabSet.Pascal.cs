/*
 * Binds one docked client control to a dock tab set and keeps three pieces of state in step with
 * it: the client's tab index in the tab set's Tabs, its image index in the tab set's internal
 * image list, and a TTabDockPanel that hosts it. The constructor creates a tab only if the client
 * is visible. It builds the panel through the metaclass, sizes and anchors it for the tab set's
 * alignment, hides and unparents the client, then adds the client's icon. Removing a tab, or
 * freeing this object, shifts the tab and image indices of every other client in FDockClients so
 * they still match the lists. The remaining members forward to the shared component, persistent
 * and object helpers.
 */
namespace Elrevia.Vcl {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[TUnitName("Elrevia.Vcl.DockTabSet")]
	[RootDesignerSerializer("", "", false)]
	public partial class TDockClientInfo : Component, IDisposable, IComponentContainer, IPersistentContainer
	{
		/// <summary>
		/// Runs the DockTabSet unit's class constructor so unit-level initialisation has happened
		/// before this type is first used.
		/// </summary>
		static TDockClientInfo() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DockTabSet).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class _ClassImpl : TMetaClass
		{
			/// <summary>
			/// Stores TDockClientInfo's type handle so this metaclass instance describes that type.
			/// </summary>
			public   _ClassImpl()
			{
				FInstanceTypeHandle = typeof(TDockClientInfo).TypeHandle;
			}
			
			#region _ClassImpl Factory
			/// <summary>
			/// Creates the singleton metaclass Instance, then forces TDockClientInfo's static
			/// constructor, so touching the metaclass alone still triggers the unit initialisation.
			/// </summary>
			static _ClassImpl()
			{
				Instance = new TDockClientInfo._ClassImpl();
				RuntimeHelpers.RunClassConstructor(typeof(TDockClientInfo).TypeHandle);
			}
			
			/// <summary>
			/// Virtual factory that builds the object from the two constructor arguments; it
			/// returns object, so callers cast the result.
			/// </summary>
			public virtual Object NewInstance([In] TDockTabSet ADockTabSet, [In] TWinControl ADockClient)
			{
				Object result = new TDockClientInfo(ADockTabSet, ADockClient);
				return result;
			}

			/// <summary>
			/// The constructor asks the instance's own metaclass for this value and calls
			/// NewInstance on it, so a metaclass that overrides it changes which panel type hosts
			/// the client.
			/// </summary>
			public virtual TTabDockPanel._ClassImpl GetTabDockPanelClass()
			{
				TTabDockPanel._ClassImpl result = TTabDockPanel._ClassImpl.Instance;
				return result;
			}

			#endregion _ClassImpl Factory
			#region _ClassImpl Protected, Internal
			
			/// <summary>
			/// Forwards registry registration for this class to the shared component helper.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			
			#endregion _ClassImpl Protected, Internal
			
		}
		
		#region Friend members and properties
		
		/// <summary>
		/// Does nothing when Value equals the current index. For any index other than -1 it makes
		/// sure a tab exists and then moves it there. For -1 it deletes the tab and closes the gap
		/// left in other clients' indices.
		/// </summary>
		internal void SetTabIndex([In] int Value)
		{
			if (Value != this.FTabIndex) {
				if (Value != -1) {
					// With AlwaysCreate set, a tab is appended even for a hidden client, so
					// FTabIndex is a real index before Move runs.
					this.CreateTab(true);
					// Pads Tabs with empty entries until Value is a valid index. For example, with
					// Count 2 and Value 4, three empty tabs are added (Count becomes 5), and Move
					// then takes the tab from its index to 4.
					while (this.FDockTabSet.Tabs.Count <= Value) {
						this.FDockTabSet.Tabs.Add((string)"");
					}
					this.FDockTabSet.Tabs.Move(this.FTabIndex, Value);
				} else {
					// Visits every client in FDockClients from 0 to Count-1 and is skipped when
					// the list is empty. Clients whose tab sits after this one move down by one,
					// to match the shift that Delete causes in Tabs. With tabs at 0, 1 and 2,
					// removing 1 turns 2 into 1.
					int i = 0;
					int Fin_val = ((TList)this.FDockTabSet.FDockClients).Count - 1;
					int _i = i;
					if(Fin_val >= _i) {
						Fin_val++;
						do {
							TDockClientInfo v = ((TList)this.FDockTabSet.FDockClients).get_Items(_i) as TDockClientInfo;
							if (v.FTabIndex > this.FTabIndex) {
								v.FTabIndex--;
							}
							_i++;
						} while (_i != Fin_val);
					}
					// Clears the tab set's selection before the selected tab is deleted, so the
					// selection never points at a removed or shifted tab.
					if (this.FDockTabSet.TabIndex == this.FTabIndex) {
						this.FDockTabSet.TabIndex = -1;
					}
					this.FDockTabSet.Tabs.Delete(this.FTabIndex);
					// OnTabRemoved fires only after the tab has been deleted and the other indices
					// adjusted.
					if (this.FDockTabSet.get_OnTabRemoved() != null) {
						this.FDockTabSet.get_OnTabRemoved()((object)(this.FDockTabSet));
					}
				}
				// Stored last: the removal branch above still needs the old index for comparisons
				// and for Delete.
				this.FTabIndex = Value;
			}
		}
		
		/// <summary>
		/// Adds a tile for a TForm client whose icon has an allocated handle; other clients keep
		/// ImageIndex -1.
		/// </summary>
		internal void AddIconToImageList()
		{
			if (this.DockClient is TForm && ((TForm)((TForm)this.DockClient)).Icon.HandleAllocated()) {
				TBitmap StretchImage = null;
				// The backdrop has the image list's size and is filled with fuchsia. The icon is
				// drawn at its own size onto StretchImage and then scaled onto the backdrop.
				TBitmap BackDrop = new TBitmap();
				try {
					StretchImage = new TBitmap();
					BackDrop.Width = this.FDockTabSet.FInternalImages.Width;
					BackDrop.Height = this.FDockTabSet.FInternalImages.Height;
					BackDrop.Canvas.Brush.Color = TColor.clFuchsia;
					BackDrop.Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, BackDrop.Width, BackDrop.Height));
					StretchImage.Width = ((TForm)((TForm)this.DockClient)).Icon.Width;
					StretchImage.Height = ((TForm)((TForm)this.DockClient)).Icon.Height;
					StretchImage.Canvas.Draw(0, 0, ((TGraphic)(((TForm)((TForm)this.DockClient)).Icon)));
					// The scale factor is backdrop width over icon width; for example a 16-wide
					// list and a 32-wide icon give 0.5. A zero icon width makes the quotient
					// infinite or NaN, and an OverflowException is raised instead of scaling.
					Double val = ((Double)((Double)BackDrop.Width) / (Double)((Double)StretchImage.Width));
					if (double.IsInfinity(val) || double.IsNaN(val)) {
						throw new OverflowException();
					}
					Elrevia.Vcl.Units.GraphUtil.ScaleImage(StretchImage, BackDrop, val);
					// The pixel at column 0 of the backdrop's last row is used as the mask colour,
					// so backdrop fill the icon leaves uncovered at that corner becomes
					// transparent. The index that AddMasked returns becomes this client's
					// ImageIndex.
					this.ImageIndex = this.FDockTabSet.FInternalImages.AddMasked(BackDrop, BackDrop.Canvas[0, (BackDrop.Height - 1)]);
				} finally {
					// Both bitmaps are freed whether scaling succeeds or throws; only their
					// content lives on in the image list.
					StretchImage.Free();
					BackDrop.Free();
				}
			}
		}
		
		#endregion Friend members and properties
		
		#region TComponent Support

		/// <summary>
		/// The explicit interface members in this class forward to the protected virtual members,
		/// so overrides are also reached through the interface.
		/// </summary>
		void IComponentContainer.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// When the client or the panel is removed, the matching field is set to null. Dispose
		/// checks both fields for null, so it never unregisters from or frees an object that is
		/// already gone.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if ((Operation == TOperation.opRemove) && object.Equals(AComponent, this.FDockClient)) {
				this.FDockClient = null;
			} else if ((Operation == TOperation.opRemove) && object.Equals(AComponent, this.FParentPanel)) {
				this.FParentPanel = null;
			}
		}
		
		#endregion TComponent Support
		
		#region Constructors and Destructors

		//'constructor'
		public   TDockClientInfo([In] TDockTabSet ADockTabSet, [In] TWinControl ADockClient) : base()
		{
			// Registers with the component helper with a null owner, so the tab set's client list
			// and Dispose manage this object's lifetime.
			TComponentHelper.Create(this, null);
			this.FDockTabSet = ADockTabSet;
			this.FDockClient = ADockClient;
			// FListIndex is the number of entries in FDockClients at construction time and is not
			// changed by anything in this class afterwards.
			this.FListIndex = ((TList)this.FDockTabSet.FDockClients).Count;
			// -1 means "no tab" and "no image"; CreateTab, SetTabIndex and Dispose all test for
			// it.
			this.FTabIndex = (int) - (1);
			this.FImageIndex = (int) - (1);
			// Passing false means a tab is added now only if the client is visible; SetTabIndex
			// can force one later.
			this.CreateTab(false);
			// The panel class comes from the instance's metaclass and is created with a null first
			// argument and this object as the second.
			this.FParentPanel = (this.ClassType() as TDockClientInfo._ClassImpl).GetTabDockPanelClass().NewInstance(null, this) as TTabDockPanel;
			// The panel hugs the tab set's edge. It is sized from the client's stored dock width
			// or height, anchored to that edge and its two neighbours, and its splitter sits on
			// the opposite side. For alLeft the width is LRDockWidth, the splitter is on the
			// right, and the cursor is the horizontal-split cursor.
			switch (this.FDockTabSet.Align) {
				case TAlign.alLeft:
					this.FParentPanel.Width = this.FDockClient.LRDockWidth;
					this.FParentPanel.Anchors = ((TAnchors)TAnchors.akLeft | TAnchors.akTop | TAnchors.akBottom);
					this.FParentPanel.SplitterPanel.Align = TAlign.alRight;
					this.FParentPanel.SplitterPanel.Cursor = TCursor.crHSplit;
					break;
				case TAlign.alTop:
					this.FParentPanel.Height = this.FDockClient.TBDockHeight;
					this.FParentPanel.Anchors = ((TAnchors)TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight);
					this.FParentPanel.SplitterPanel.Align = TAlign.alBottom;
					this.FParentPanel.SplitterPanel.Cursor = TCursor.crVSplit;
					break;
				
				
				case TAlign.alBottom:
					this.FParentPanel.Height = this.FDockClient.TBDockHeight;
					this.FParentPanel.Anchors = ((TAnchors)TAnchors.akLeft | TAnchors.akRight | TAnchors.akBottom);
					this.FParentPanel.SplitterPanel.Align = TAlign.alTop;
					this.FParentPanel.SplitterPanel.Cursor = TCursor.crVSplit;
					break;
				
				case TAlign.alRight:
					this.FParentPanel.Width = this.FDockClient.LRDockWidth;
					this.FParentPanel.Anchors = ((TAnchors)TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom);
					this.FParentPanel.SplitterPanel.Align = TAlign.alLeft;
					this.FParentPanel.SplitterPanel.Cursor = TCursor.crHSplit;
					break;

				// Any other alignment gives the panel the client's full size, anchors it on all
				// four sides and hides the splitter, because there is no edge to resize from.
				default:
					this.FParentPanel.BoundsRect = Elrevia.Vcl.Units.Types.Rect(0, 0, this.FDockClient.Width, this.FDockClient.Height);
					this.FParentPanel.Anchors = ((TAnchors)TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom);
					this.FParentPanel.SplitterPanel.Visible = false;
					break;
			}
			this.FParentPanel.FDockCaptionPanel.Align = TAlign.alTop;
			// The client is hidden and detached from its parent until the panel shows it.
			this.FDockClient.Visible = false;
			this.FDockClient.Parent = null;
			// These free notifications let Notification null the fields when the client or panel
			// is destroyed first.
			this.FDockClient.FreeNotification(this);
			this.FParentPanel.FreeNotification(this);
			// Runs last because it reads DockClient and the tab set's image list and writes
			// ImageIndex.
			this.AddIconToImageList();
		}
		
		#endregion Constructors and Destructors
		
		#region Destructors

		/// <summary>
		/// Disposed_ makes repeated calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_) {
				// The tab, selection and image bookkeeping runs only while the tab set itself is
				// not being destroyed.
				if ((TComponentHelper.get_ComponentState(this.FDockTabSet) & TComponentState.csDestroying) == 0) {
					if (object.Equals(this.FDockTabSet.FCurrentClient, this)) {
						// If this client is currently shown, it is hidden before its tab is
						// removed.
						this.FDockTabSet.HideCurrentDockClient(100);
					}
					// Going through the property runs SetTabIndex, which deletes the tab and
					// renumbers the other clients.
					this.TabIndex = (int) - (1);
					// Works like tab removal: images after this one shift down by one before
					// Delete. With images 0, 1 and 2, freeing 1 turns the owner of 2 into 1.
					if (this.FImageIndex > -1) {
						int i = 0;
						int Fin_val = ((TList)this.FDockTabSet.FDockClients).Count - 1;
						int _i = i;
						if(Fin_val >= _i) {
							Fin_val++;
							do {
								TDockClientInfo v = ((TList)this.FDockTabSet.FDockClients).get_Items(_i) as TDockClientInfo;
								if (v.FImageIndex > this.FImageIndex) {
									v.FImageIndex--;
								}
								_i++;
							} while (_i != Fin_val);
						}
						this.FDockTabSet.FInternalImages.Delete(this.FImageIndex);
					}
				}
				// Both fields may already be null if Notification saw the client or panel
				// destroyed first.
				if (this.FDockClient != null) {
					this.FDockClient.RemoveFreeNotification(this);
				}
				if (this.FParentPanel != null) {
					this.FParentPanel.Free();
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		#endregion Destructors
		
		#region Methods and/or properties

		/// <summary>
		/// Creates a tab only when none exists and either AlwaysCreate is set or the client is
		/// visible. The tab is appended with the tab set's name for the client, its index is
		/// stored, and OnTabAdded is raised.
		/// </summary>
		public void CreateTab([DefaultParameterValue(false)] bool AlwaysCreate)
		{
			if (this.FTabIndex == -1) {
				if ((AlwaysCreate || this.FDockClient.Visible)) {
					this.FTabIndex = this.FDockTabSet.Tabs.Add((string)(this.FDockTabSet.GetTabName(this.FDockClient)));
					if (this.FDockTabSet.get_OnTabAdded() != null) {
						this.FDockTabSet.get_OnTabAdded()((object)(this.FDockTabSet));
					}
				}
			}
		}
		
		[Browsable(false)]
		public TWinControl DockClient
		{
			get
			{
				TWinControl result = this.FDockClient;
				return result;
			}
		}
		
		[Browsable(false)]
		public TDockTabSet DockTabSet
		{
			get
			{
				TDockTabSet result = this.FDockTabSet;
				return result;
			}
		}
		
		/// <summary>
		/// The setter only stores the number; the image list is not changed.
		/// </summary>
		[Browsable(false)]
		public int ImageIndex
		{
			get
			{
				int result = this.FImageIndex;
				return result;
			}
			set
			{
				this.FImageIndex = value;
			}
		}
		
		[Browsable(false)]
		public int ListIndex
		{
			get
			{
				int result = this.FListIndex;
				return result;
			}
		}
		
		[Browsable(false)]
		public TTabDockPanel ParentPanel
		{
			get
			{
				TTabDockPanel result = this.FParentPanel;
				return result;
			}
		}
		
		/// <summary>
		/// Setting this creates, moves or removes the tab through SetTabIndex rather than just
		/// storing the value.
		/// </summary>
		[Browsable(false)]
		public int TabIndex
		{
			get
			{
				int result = this.FTabIndex;
				return result;
			}
			[param: In]
			set
			{
				this.SetTabIndex(value);
			}
		}
		
		[return: TComponentName]
		protected internal string GetName()
		{
			string result = TComponentHelper.GetName(this);
			return result;
		}
		
		[SpecialName]
		[return: TComponentName]
		public string get_Name()
		{
			string result = this.GetName();
			return result;
		}
		
		/// <summary>
		/// Naming, tag, streaming, child and validation members from here on delegate to the
		/// component helper with this object.
		/// </summary>
		protected internal virtual void SetName([In][TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IComponentContainer.SetName(string NewName)
		{
			SetName(NewName);
		}      

		[SpecialName]
		public void set_Name([In][TComponentName] string NewName)
		{
			this.SetName(NewName);
		}
		
		/// <summary>
		/// Tells the streaming system whether Name should be written, as decided by the helper.
		/// </summary>
		public bool stored_Name()
		{
			bool result = TComponentHelper.stored_Name(this);
			return result;
		}
		
		[return: Variant]
		protected internal object GetTag()
		{
			object result = TComponentHelper.GetTag(this);
			return result;
		}
		
		[Variant]
		[Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object result = this.GetTag();
				return result;
			}
			[param: Variant]
			set
			{
				this.SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In][TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentContainer.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentContainer.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			Component result = TComponentHelper.GetChildOwner(this);
			return result;
		}
		
		Component IComponentContainer.GetChildOwner()
		{
			Component result = this.GetChildOwner();
			return result;
		}

		protected internal virtual Component GetChildParent()
		{
			Component result = TComponentHelper.GetChildParent(this);
			return result;
		}
		
		Component IComponentContainer.GetChildParent()
		{
			Component result = this.GetChildParent();
			return result;
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			MarshalByRefObject result = TComponentHelper.GetOwner(this);
			return result;
		}

		MarshalByRefObject IPersistentContainer.GetOwner()
		{
			MarshalByRefObject result = GetOwner();
			return result;
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			TComponentSite result = TComponentHelper.GetSiteObject(this);
			return result;
		}
		
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentContainer.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentContainer.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentContainer.ReadState(TReader Reader)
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
		
		void IComponentContainer.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentContainer.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentContainer.Updated()
		{
			this.Updated();
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentContainer.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentContainer.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentContainer.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentContainer.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// Frees the components this object owns, through the helper.
		/// </summary>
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
			bool result = TComponentHelper.ExecuteAction(this, Action);
			return result;
		}
		
		public Component FindComponent([In] string AName)
		{
			Component result = TComponentHelper.FindComponent(this, AName);
			return result;
		}
		
		/// <summary>
		/// Used by the constructor on the client and panel, and by Dispose to undo the client's
		/// registration.
		/// </summary>
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			TComponentEnumerator result = TComponentHelper.GetEnumerator(this);
			return result;
		}
		
		public virtual Component GetParentComponent()
		{
			Component result = TComponentHelper.GetParentComponent(this);
			return result;
		}
		
		public virtual string GetNamePath()
		{
			string result = TComponentHelper.GetNamePath(this);
			return result;
		}
		
		public virtual bool HasParent()
		{
			bool result = TComponentHelper.HasParent(this);
			return result;
		}
		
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
			bool result = TComponentHelper.UpdateAction(this, Action);
			return result;
		}
		
		public bool IsImplementorOf([In][IInterface] object I)
		{
			bool result = TComponentHelper.IsImplementorOf(this, I);
			return result;
		}
		
		public bool ReferenceInterface([In][IInterface] object I, TOperation Operation)
		{
			bool result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return result;
		}
		
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		#endregion Methods and/or properties
		
		#region TPersistent Support

		/// <summary>
		/// Assignment between persistent objects is handled by the persistent helper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentContainer.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner() 
		{
			IDesignerNotify result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		
		#endregion TPersistent Support
		
		#region TObject Support

		/// <summary>
		/// Helper-level free, as used on the panel in Dispose.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// The constructor casts this result to TDockClientInfo._ClassImpl to reach
		/// GetTabDockPanelClass.
		/// </summary>
		[return: TAliasType(typeof(TMetaClass))]
		public TMetaClass ClassType()
		{
			TMetaClass result = TObjectHelper.ClassType(this);
			return result;
		}
		
		#region _ClassImpl methods

		/// <summary>
		/// Class-level queries take the metaclass as Self and forward it to the object helper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TDockClientInfo._ClassImpl Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TDockClientInfo._ClassImpl Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(TMetaClass))]
		public static TMetaClass ClassParent(TDockClientInfo._ClassImpl Self)
		{
			TMetaClass result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(TDockClientInfo._ClassImpl Self)
		{
			System.Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TDockClientInfo._ClassImpl Self, TMetaClass AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDockClientInfo._ClassImpl Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethod(4u)]
		public static string MethodName(TDockClientInfo._ClassImpl Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		#endregion _ClassImpl methods
		
		/// <summary>
		/// Looks up a published field by name through the object helper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		#endregion TObject Support
		
		#region TMessaging Support
		
		/// <summary>
		/// Message dispatch is routed through the object helper; Message is passed by reference so
		/// the handler's changes reach the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion TMessaging Support
		
	}
}
