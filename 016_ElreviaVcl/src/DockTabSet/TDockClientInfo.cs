/*
 * Tracks one control docked into a TDockTabSet: the control's tab in the tab set's Tabs list, its
 * image in the tab set's internal image list, and a TTabDockPanel built to host it. The
 * constructor records the control, adds a tab only if the control is visible, sizes and anchors
 * the panel from the tab set's Align, detaches and hides the control, subscribes to free
 * notifications and copies a form's icon into the image list. Setting TabIndex either creates and
 * moves the tab or deletes it, renumbering the tab positions held by the other entries in the tab
 * set's FDockClients list. Dispose undoes this bookkeeping and frees the panel, while Notification
 * clears references to the control or panel once they are freed. The remaining members forward
 * component, persistence and class-reference behaviour to shared helper classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnList;

namespace Elrevia.Vcl.DockTabSet
{
	public partial class TDockClientInfo : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper
	{
		/// <summary>
		/// Owning tab set, whose Tabs, FDockClients and FInternalImages lists this object reads and
		/// edits.
		/// </summary>
		protected internal TDockTabSet FOwnerDockTabSet;
		protected internal Elrevia.Vcl.Controls.TWinControl FDockClient;
		/// <summary>
		/// Position of this client's tab in the owner's Tabs list; -1 means the client has no tab.
		/// </summary>
		protected internal int FTabIndex;
		protected internal TTabDockPanel FParentPanel;
		/// <summary>
		/// Set once to the number of entries in the owner's FDockClients at construction and never
		/// changed here.
		/// </summary>
		protected internal int FListIndex;
		/// <summary>
		/// Index into the owner's FInternalImages; -1 means no image was added.
		/// </summary>
		protected internal int FImageIndex;
		private bool FDisposed_;

		/// <summary>
		/// A value other than -1 makes sure a tab exists and moves it to Value. A value of -1
		/// deletes the tab and keeps every other client's FTabIndex in step with the shortened
		/// list.
		/// </summary>
		protected internal void Set_TabIndex([In]int Value)
		{
			{
				if (Value != FTabIndex)
				{
					if (Value != -1)
					{
						// Appends a tab even for a hidden client when this one has none yet, so
						// that Move below has a source index.
						CreateTab(true);
						// Pads with empty tabs until Value is a valid index. Example: 2 tabs, this
						// one at 1, Value 4 adds tabs 2, 3 and 4, then moves tab 1 to position 4.
						while (FOwnerDockTabSet.Tabs.Count <= Value)
						    FOwnerDockTabSet.Tabs.Add("");
                           FOwnerDockTabSet.Tabs.Move(FTabIndex, Value);
					}
					else
					{
						
						int i, stop;
						// Delete below closes the gap, so every tab after this one shifts down by
						// one. Example: with tabs 0, 1 and 2, removing tab 1 turns the client at 2
						// into 1. This client's own index is not greater than itself, so it is
						// left as is.
						for (stop = ((Elrevia.Vcl.Classes.TList)FOwnerDockTabSet.FDockClients).Count-1, i = 0; i <= stop; i++)
						{
							TDockClientInfo Info = ((Elrevia.Vcl.Classes.TList)FOwnerDockTabSet.FDockClients)[i] as TDockClientInfo;
							if (Info.FTabIndex > FTabIndex)
								Info.FTabIndex--;
						}
						// Clears the selection before the selected tab is deleted.
						if (FOwnerDockTabSet.TabIndex == FTabIndex)
							FOwnerDockTabSet.TabIndex = -1;
						// FTabIndex still holds the old position here and is only overwritten once
						// the delete and the event are done.
						FOwnerDockTabSet.Tabs.Delete(FTabIndex);
						if (FOwnerDockTabSet.get_OnTabRemoved() != null)
							FOwnerDockTabSet.get_OnTabRemoved().Invoke(FOwnerDockTabSet);
					}
					FTabIndex = Value;
				}
			}
		}
		
		/// <summary>
		/// Applies only to a TForm whose icon handle is allocated. The icon is drawn at its own
		/// size, scaled down or up into a bitmap of the image list's size, and added as a masked
		/// image whose index becomes ImageIndex.
		/// </summary>
		protected internal void UpdateIcon()
		{
			double D = default(double);
			if (FDockClient is TForm && (FDockClient as Elrevia.Vcl.Forms.TForm).Icon.HandleAllocated())
			{
				TBitmap Bitmap = null;
				TBitmap MaskBitmap = null;
				
				Bitmap = new TBitmap();
				try
				{
					MaskBitmap = new TBitmap();
					Bitmap.Width = FOwnerDockTabSet.FInternalImages.Width;
					Bitmap.Height = FOwnerDockTabSet.FInternalImages.Height;
					// Fills the background with a solid colour so that unpainted pixels share one
					// colour, which AddMasked below reads back as the transparent colour.
					Bitmap.Canvas.Brush.Color = Elrevia.Vcl.Graphics.TColor.clFuchsia;
					Bitmap.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, Bitmap.Width, Bitmap.Height));
					MaskBitmap.Width = (FDockClient as Elrevia.Vcl.Forms.TForm).Icon.Width;
					MaskBitmap.Height = (FDockClient as Elrevia.Vcl.Forms.TForm).Icon.Height;
					MaskBitmap.Canvas.Draw(0, 0, (FDockClient as Elrevia.Vcl.Forms.TForm).Icon);
					{
						// Scale factor from icon width to image-list width. Example: 16-pixel
						// images and a 32-pixel icon give D = 0.5.
						D = (double)(Bitmap.Width) / (double)(MaskBitmap.Width);
						// An icon width of 0 makes D infinite, and this is raised as an overflow.
						// The finally block still frees the bitmaps.
						if (double.IsInfinity(D) || double.IsNaN(D))
							throw new System.OverflowException();
						Elrevia.Vcl.GraphUtil.Unit.ScaleImage(MaskBitmap, Bitmap, D);
					};
					// Uses the bottom-left pixel's colour as the mask colour and stores the new
					// image-list index.
					ImageIndex = FOwnerDockTabSet.FInternalImages.AddMasked(Bitmap, Bitmap.Canvas[0, Bitmap.Height-1]);
				}
				finally
				{
					MaskBitmap.Free();
					Bitmap.Free();
				}
			}
		}
		
		/// <summary>
		/// Runs the base notification first, then drops whichever reference is being removed so
		/// later calls do not touch a freed object. A component matches at most one of the two
		/// fields.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
			if ((Operation == Elrevia.Vcl.Classes.TOperation.opRemove) && object.Equals(AComponent, FDockClient))
				FDockClient = null;
			else
				if ((Operation == Elrevia.Vcl.Classes.TOperation.opRemove) && object.Equals(AComponent, FParentPanel))
				FParentPanel = null;
		}
		/// <summary>
		/// Routes interface calls to the overridable method so that subclasses see both paths.
		/// </summary>
		void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// Creates the info for ADockClient inside ADockTabSet and builds its TTabDockPanel.
		/// </summary>
		public TDockClientInfo([In] TDockTabSet ADockTabSet, [In] Elrevia.Vcl.Controls.TWinControl ADockClient)
		{
			// Initialises the component base with no owner.
			Elrevia.Vcl.Classes.TComponentHelper.Create(this, null);
			FOwnerDockTabSet = ADockTabSet;
			FDockClient = ADockClient;
			FListIndex = ((Elrevia.Vcl.Classes.TList)FOwnerDockTabSet.FDockClients).Count;
			FTabIndex = -1;
			FImageIndex = -1;
			// Must run before the client is hidden below: with AlwaysCreate false, a tab is added
			// only if the client is visible at this moment.
			CreateTab(false);
			
			// The panel gets no owner and is handed this info.
			FParentPanel = new TTabDockPanel(null, this);
			// For an edge alignment, the panel takes the client's stored dock width or height. It
			// is anchored along the three edges shared with the tab set, and its splitter sits on
			// the opposite edge with the matching resize cursor.
			switch (FOwnerDockTabSet.Align)
			{
				case Elrevia.Vcl.Controls.TAlign.alLeft: 
					FParentPanel.Width = FDockClient.LRDockWidth;
					FParentPanel.Anchors = (Elrevia.Vcl.Controls.TAnchors)((Elrevia.Vcl.Controls.TAnchors.akLeft) | (Elrevia.Vcl.Controls.TAnchors.akTop) | (Elrevia.Vcl.Controls.TAnchors.akBottom));
					FParentPanel.SplitterPanel.Align = Elrevia.Vcl.Controls.TAlign.alRight;
					FParentPanel.SplitterPanel.Cursor = Elrevia.Vcl.Controls.TCursor.crHSplit;
					break;
				
				case Elrevia.Vcl.Controls.TAlign.alTop: 
					FParentPanel.Height = FDockClient.TBDockHeight;
					FParentPanel.Anchors = (Elrevia.Vcl.Controls.TAnchors)((Elrevia.Vcl.Controls.TAnchors.akLeft) | (Elrevia.Vcl.Controls.TAnchors.akTop) | (Elrevia.Vcl.Controls.TAnchors.akRight));
					FParentPanel.SplitterPanel.Align = Elrevia.Vcl.Controls.TAlign.alBottom;
					FParentPanel.SplitterPanel.Cursor = Elrevia.Vcl.Controls.TCursor.crVSplit;
					break;
				
				case Elrevia.Vcl.Controls.TAlign.alBottom: 
					FParentPanel.Height = FDockClient.TBDockHeight;
					FParentPanel.Anchors = (Elrevia.Vcl.Controls.TAnchors)((Elrevia.Vcl.Controls.TAnchors.akLeft) | (Elrevia.Vcl.Controls.TAnchors.akRight) | (Elrevia.Vcl.Controls.TAnchors.akBottom));
					FParentPanel.SplitterPanel.Align = Elrevia.Vcl.Controls.TAlign.alTop;
					FParentPanel.SplitterPanel.Cursor = Elrevia.Vcl.Controls.TCursor.crVSplit;
					break;
				
				case Elrevia.Vcl.Controls.TAlign.alRight: 
					FParentPanel.Width = FDockClient.LRDockWidth;
					FParentPanel.Anchors = (Elrevia.Vcl.Controls.TAnchors)((Elrevia.Vcl.Controls.TAnchors.akTop) | (Elrevia.Vcl.Controls.TAnchors.akRight) | (Elrevia.Vcl.Controls.TAnchors.akBottom));
					FParentPanel.SplitterPanel.Align = Elrevia.Vcl.Controls.TAlign.alLeft;
					FParentPanel.SplitterPanel.Cursor = Elrevia.Vcl.Controls.TCursor.crHSplit;
					break;
				
				// With any other alignment, the panel copies the client's current size, anchors on
				// all four sides and hides the splitter.
				default: 
					FParentPanel.BoundsRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, FDockClient.Width, FDockClient.Height);
					FParentPanel.Anchors = (Elrevia.Vcl.Controls.TAnchors)((Elrevia.Vcl.Controls.TAnchors.akLeft) | (Elrevia.Vcl.Controls.TAnchors.akTop) | (Elrevia.Vcl.Controls.TAnchors.akRight) | (Elrevia.Vcl.Controls.TAnchors.akBottom));
					FParentPanel.SplitterPanel.Visible = false;
					break;
                }
			FParentPanel.FDockCaptionPanel.Align = Elrevia.Vcl.Controls.TAlign.alTop;
			
			// Hides and detaches the client and sets it to fill whatever parent it is given next.
			FDockClient.Visible = false;
			FDockClient.Parent = null;
			FDockClient.Align = Elrevia.Vcl.Controls.TAlign.alClient;
			// Registering with both the client and the panel makes Notification fire when either
			// is freed.
			FDockClient.FreeNotification(this);
			FParentPanel.FreeNotification(this);
			// Runs last, after FImageIndex has been set to -1, so a control that is not a form
			// keeps no image.
			UpdateIcon();
		}
		
		/// <summary>
		/// FDisposed_ makes repeated calls no-ops.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!FDisposed_)
			{
				// The tab and image bookkeeping is skipped while the owning tab set is itself
				// being destroyed.
				if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(FOwnerDockTabSet) & Elrevia.Vcl.Classes.TComponentState.csDestroying) == 0)
				{
					if (object.Equals(FOwnerDockTabSet.FCurrentClient, this))
						FOwnerDockTabSet.HideCurrentDockClient(100);
					// Goes through Set_TabIndex, which deletes the tab and renumbers the other
					// clients.
					TabIndex = -1;
					// Mirrors the tab renumbering for images. Every client whose image comes after
					// this one moves down by one before the image is deleted from the shared list.
					if (FImageIndex > -1)
					{
						
						int i, stop;
						for (stop = ((Elrevia.Vcl.Classes.TList)FOwnerDockTabSet.FDockClients).Count-1, i = 0; i <= stop; i++)
						{
							TDockClientInfo ClientInfo = ((Elrevia.Vcl.Classes.TList)FOwnerDockTabSet.FDockClients)[i] as TDockClientInfo;
							if (ClientInfo.FImageIndex > FImageIndex)
								ClientInfo.FImageIndex--;
						}
						FOwnerDockTabSet.FInternalImages.Delete(FImageIndex);
					}
				}
				
				// FDockClient may already be null if Notification reported the client as freed.
				if (FDockClient != null)
					FDockClient.RemoveFreeNotification(this);
				TObjectHelper.Free(FParentPanel);
				
				base.Dispose();
				// The flag is set only after base.Dispose returns, so an exception there leaves
				// the object open to another Dispose attempt.
				FDisposed_ = true;
			}
		}
		
		/// <summary>
		/// Does nothing when a tab already exists. Otherwise it appends a tab named by the owner's
		/// GetTabName when forced or when the client is visible, stores the index returned by Add,
		/// and raises OnTabAdded with the tab set as sender.
		/// </summary>
		public void CreateTab(bool AlwaysCreate = false)
		{
			if (FTabIndex == -1)
				if (AlwaysCreate || FDockClient.Visible)
				{
					FTabIndex = FOwnerDockTabSet.Tabs.Add(FOwnerDockTabSet.GetTabName(FDockClient));
					if (FOwnerDockTabSet.get_OnTabAdded() != null)
						FOwnerDockTabSet.get_OnTabAdded().Invoke(FOwnerDockTabSet);
				}
		}
		
		[Browsable(false)]
		public Elrevia.Vcl.Controls.TWinControl DockClient
		{
			get {return FDockClient;}
		}
		[Browsable(false)]
		public TDockTabSet DockTabSet
		{
			get {return FOwnerDockTabSet;}
		}
		/// <summary>
		/// The setter only stores the index and does not add or remove anything in the image list.
		/// </summary>
		[Browsable(false)]
		public int ImageIndex
		{
			get {return FImageIndex;}
			set {FImageIndex = value;}
		}
		[Browsable(false)]
		public int ListIndex
		{
			get {return FListIndex;}
		}
		[Browsable(false)]
		public TTabDockPanel ParentPanel
		{
			get {return FParentPanel;}
		}
		/// <summary>
		/// Assigning calls Set_TabIndex, so -1 removes the tab and any other value creates or moves
		/// it.
		/// </summary>
		[Browsable(false)]
		public int TabIndex
		{
			get {return FTabIndex;}
			set {Set_TabIndex(value);}
		}
		
		/// <summary>
		/// This and the following members hand component behaviour (names, tags, streaming,
		/// ownership, free notifications, actions) to TComponentHelper. The explicit interface
		/// implementations route IVclComponent and IPersistentHelper calls to the protected virtual
		/// methods.
		/// </summary>
		[return: Elrevia.Vcl.Classes.TComponentName]
		protected internal string GetName()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
		}
		[System.Runtime.CompilerServices.SpecialName]
		[return: Elrevia.Vcl.Classes.TComponentName]
		public string get_Name()
		{
			return this.GetName();
		}
		protected internal virtual void SetName([In, Elrevia.Vcl.Classes.TComponentName]string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetName(this,NewName);
		}
		void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In, Elrevia.Vcl.Classes.TComponentName]string NewName)
		{
			SetName(NewName);
		}
		public bool stored_Name()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.stored_Name(this);
		}
		
		[return: Elrevia.Vcl.Variant]
		protected internal object GetTag()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetTag(this);
		}
		/// <summary>
		/// Tag is stored and read through TComponentHelper rather than in a field of this class.
		/// </summary>
		[Elrevia.Vcl.Variant, Browsable(true)]
		public object Tag
		{
			[return: Elrevia.Vcl.Variant]
			get {return this.GetTag();}
			[param: Elrevia.Vcl.Variant]
			set {this.SetTag(value);}
		}
		protected internal void SetTag([Elrevia.Vcl.Variant]object Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetTag(this,Value);
		}
		
		protected internal void ChangeName([In, Elrevia.Vcl.Classes.TComponentName]string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this,NewName);
		}
		protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			Elrevia.Vcl.Classes.TComponentHelper.DefineProperties(this,Filer);
		}
		void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.Classes.TComponentHelper.GetChildren(this,Proc,Root);
		}
		void Elrevia.Vcl.Classes.IVclComponent.GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner(this);
		}
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetChildParent(this);
		}
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetOwner(this);
		}
		System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed(this,Sender,Args);
		}
		protected internal virtual void Loaded()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Loaded(this);
		}
		void Elrevia.Vcl.Classes.IVclComponent.Loaded()
		{
			this.Loaded();
		}
		protected internal virtual void PaletteCreated()
		{
			Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated(this);
		}
		void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}
		protected internal virtual void ReadState(Elrevia.Vcl.Classes.TReader Reader)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ReadState(this,Reader);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader)
		{
			this.ReadState(Reader);
		}
		protected internal void SetAncestor(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(this,Value);
		}
		protected internal void SetDesigning(bool Value, bool SetChildren = true)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this,Value,SetChildren);
		}
		protected internal void SetInline(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetInline(this,Value);
		}
		protected internal void SetDesignInstance(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(this,Value);
		}
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(this,Child,Order);
		}
		void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updating(this);
		}
		void Elrevia.Vcl.Classes.IVclComponent.Updating()
		{
			this.Updating();
		}
		protected internal virtual void Updated()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updated(this);
		}		
		void Elrevia.Vcl.Classes.IVclComponent.Updated()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this,AComponent,CurName,NewName);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(this,AComponent);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(this,AComponent);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer)
		{
			Elrevia.Vcl.Classes.TComponentHelper.WriteState(this,Writer);
		}
		void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer)
		{
			this.WriteState(Writer);
		}
		public void DestroyComponents()
		{
			Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(Elrevia.Vcl.Classes.TBasicAction Action)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this,Action);
		}
		public System.ComponentModel.Component FindComponent([In]string AName)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this,AName);
		}
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this,AComponent);
		}
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this,AComponent);
		}
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent(this);
		}
		public virtual string GetNamePath()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetNamePath(this);
		}
		public virtual bool HasParent()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.HasParent(this);
		}
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this,AComponent);
		}
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(this,AComponent);
		}
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(this,Value);
		}
		public void SetSubComponent(bool IsSubComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(this,IsSubComponent);
		}
		public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction(this,Action);
		}
		public bool IsImplementorOf([In]object I)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this,I);
		}
		public bool ReferenceInterface([In]object I, Elrevia.Vcl.Classes.TOperation Operation)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this,I,Operation);
		}		
		
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In]string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance,NewName);
		}
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance,Parent);
		}
		
		/// <summary>
		/// Assignment and designer lookup are forwarded to TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this,Dest);
		}
		void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.Classes.TPersistentHelper.Assign(this,Source);
		}
		public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Free and the class-information members below forward to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level queries take a uo class reference as Self instead of an instance.
		/// </summary>
		public static string ClassName(TDockClientInfo.uo Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TDockClientInfo.uo Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TDockClientInfo.uo Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TDockClientInfo.uo Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TDockClientInfo.uo Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TDockClientInfo.uo Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TDockClientInfo.uo Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Makes sure Unit's type initializer has run before this type is used.
		/// </summary>
		static TDockClientInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class uo : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Creates the shared uo instance in oc, then forces TDockClientInfo's own type
			/// initializer to run.
			/// </summary>
			static uo()
			{
				TDockClientInfo.uo.oc = new TDockClientInfo.uo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DockTabSet.TDockClientInfo).TypeHandle);
			}
			public uo() : base()
			{
				// Ties this class reference to TDockClientInfo so generic class-reference code can
				// resolve the instance type.
				this.FInstanceTypeHandle = typeof(Elrevia.Vcl.DockTabSet.TDockClientInfo).TypeHandle;
			}

			/// <summary>
			/// Virtual constructor: builds a TDockClientInfo through the class reference with the
			/// same arguments as the public constructor.
			/// </summary>
			public virtual object Create([In]Elrevia.Vcl.DockTabSet.TDockTabSet ADockTabSet, [In]Elrevia.Vcl.Controls.TWinControl ADockClient)
			{
				return new Elrevia.Vcl.DockTabSet.TDockClientInfo(ADockTabSet, ADockClient);
			}

			/// <summary>
			/// Forwards registry registration for this class reference to TComponentHelper.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
			{
				Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
