/*
 * Implements a client component that holds a service and topic pair, a connect mode and a list of
 * per-item client links. Callers set the pair, and SetLink, ChangeLink, PasteLink or a switch to
 * automatic mode try to open it. When an attempt through ChangeLink fails, the stored pair is
 * cleared again. Attached item controls each get a DdeClientLink in FItems, created and removed
 * through OnSetItem, OnAttach and OnDetach. The pair is streamed as a "LinkInfo" list of "Service
 * …" and "Topic …" strings. Most of the remaining members forward component, persistence and
 * class-reference plumbing to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.DdeMan")]
	[RootDesignerSerializer("", "", false)]
	[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
	public partial class TDdeClientConv : Component, IDisposable, IComponentLifecycle, IPersistent
	{
		internal void SetDdeService([In] string Value)
		{
		}
		
		internal void SetDdeTopic([In] string Value)
		{
		}
		
		/// <summary>
		/// Writes the backing field directly and opens or closes nothing; streaming, ChangeLink and
		/// SetLink use this and SetTopic to store the pair.
		/// </summary>
		internal void SetService([In] string Value)
		{
			FDdeService = Value;
		}
		
		internal void SetTopic([In] string Value)
		{
			FDdeTopic = Value;
		}
		
		/// <summary>
		/// Does nothing when the mode is unchanged. Moving to ddeAutomatic with both service and
		/// topic non-empty calls OpenLink first; if either is empty, the mode changes without any
		/// open attempt. Any other target mode is just stored.
		/// </summary>
		internal void SetConnectMode(TDataMode NewMode)
		{
			if (FConnectMode != NewMode)
			{
				if (NewMode == TDataMode.ddeAutomatic)
				{
					string Service = DdeService;
					if (Service != null && Service.Length != 0)
					{
						string Topic = DdeTopic;
						if (Topic != null && Topic.Length != 0 && !OpenLink())
						{
							// Thrown before FConnectMode is assigned, so a failed switch to
							// automatic leaves the previous mode in place.
							throw ExceptionHelper.CreateRes(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.GetResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SDdeNoConnect"));
						}
					}
				}
				FConnectMode = NewMode;
			}
		}
		
		/// <summary>
		/// Clears the flag that the public WaitStat property reports.
		/// </summary>
		internal void XactComplete()
		{
			FWaitStat = false;
		}
		
		/// <summary>
		/// The handle is kept as an object in FConvObj and unboxed here; when no object is stored
		/// the result is IntPtr.Zero.
		/// </summary>
		[THandle]
		internal IntPtr FConv
		{
			[return: THandle]
			get
			{
				IntPtr Result;
				if (FConvObj != null)
				{
					Result = (IntPtr) FConvObj;
				}
				else
				{
					Result = IntPtr.Zero;
				}
				return Result;
			}
		}
		
		/// <summary>
		/// Same pattern as FConv, reading FHszAppObj.
		/// </summary>
		[THandle]
		internal IntPtr FHszApp
		{
			[return: THandle]
			get
			{
				IntPtr Result;
				if (FHszAppObj != null)
				{
					Result = (IntPtr) FHszAppObj;
				}
				else
				{
					Result = IntPtr.Zero;
				}
				return Result;
			}
		}
		
		/// <summary>
		/// Same pattern as FConv, reading FHszTopicObj.
		/// </summary>
		[THandle]
		internal IntPtr FHszTopic
		{
			[return: THandle]
			get
			{
				IntPtr Result;
				if (FHszTopicObj != null)
				{
					Result = (IntPtr) FHszTopicObj;
				}
				else
				{
					Result = IntPtr.Zero;
				}
				return Result;
			}
		}
		
		/// <summary>
		/// Linear search of FItems that returns the first link whose Item compares equal
		/// (CompareStrings result 0) to ItemName, or null when none matches or the list is empty.
		/// </summary>
		protected internal MarshalByRefObject GetCliItemByName([In] string ItemName)
		{
			MarshalByRefObject Result;
			MarshalByRefObject R = null;
			for (ushort I = 0; I < FItems.Count; I ++)
			{
				DdeClientLink Item = FItems[I] as DdeClientLink;
				if (Elrevia.Delphi.Units.System.CompareStrings(Item.Item, ItemName) == 0)
				{
					R = Item;
					break;
				}
			}
			Result = R;
			return Result;
		}
		
		/// <summary>
		/// Linear search of FItems for the link whose Control equals ACtrl under object.Equals.
		/// Returns the first match, or null when the control is not attached.
		/// </summary>
		protected internal MarshalByRefObject GetCliItemByCtrl(TDdeClientItem ACtrl)
		{
			MarshalByRefObject Result;
			MarshalByRefObject R = null;
			for (ushort I = 0; I < FItems.Count; I ++)
			{
				DdeClientLink Item = FItems[I] as DdeClientLink;
				if (object.Equals(Item.Control, ACtrl))
				{
					R = Item;
					break;
				}
			}
			Result = R;
			return Result;
		}
		
		/// <summary>
		/// Runs after streaming has restored the properties. If a service name was loaded and the
		/// mode is not manual, the link is reopened through ChangeLink with an empty item. A
		/// failure there clears the loaded service and topic rather than throwing.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			string Service = DdeService;
			string Topic = DdeTopic;
			if (Service != null && Service.Length != 0 && ConnectMode != TDataMode.ddeManual)
			{
				ChangeLink(Service, Topic, "");
			}
		}
		
		/// <summary>
		/// Each explicit interface member below forwards to the protected virtual method of the
		/// same name, so overrides in subclasses are reached through the interface too.
		/// </summary>
		void IComponentLifecycle.Loaded()
		{
			this.Loaded();
		}
		
		/// <summary>
		/// Registers the custom "LinkInfo" property. The last argument makes it written only when
		/// the service or the topic differs from the empty string.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
			Filer.DefineProperty("LinkInfo", new TReaderProc(ReadLinkInfo), new TWriterProc(WriteLinkInfo), Elrevia.Delphi.Units.System.CompareStrings(DdeService, "") != 0 || Elrevia.Delphi.Units.System.CompareStrings(DdeTopic, "") != 0);
		}
		
		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		/// <summary>
		/// Reads the list written by WriteLinkInfo. Example: S = "Service Srv" gives Pos = 8 and
		/// Copy(S, 9, 11 - 8), which is "Srv". "Topic T1" gives Pos = 6 and Copy(S, 7, 2), which is
		/// "T1".
		/// </summary>
		protected internal void ReadLinkInfo(TReader Reader)
		{
			Reader.ReadListBegin();
			while (!Reader.EndOfList())
			{
				int I;
				string S = Reader.ReadString();
				I = Elrevia.Delphi.Units.System.Pos(" ", S);
				string Value = Elrevia.Delphi.Units.System.Copy(S, I + 1, (S != null ? S.Length : 0) - I);
				// Only the first character picks the target, so "Service …" and "Topic …" map by
				// 'S' and 'T'. Entries starting with any other character are read and ignored.
				switch (S[0])
				{
				case 'S':
					SetService(Value);
					break;
				case 'T':
					SetTopic(Value);
					break;
				default:
					break;
				}
			}
			Reader.ReadListEnd();
		}
		
		/// <summary>
		/// Writes exactly two strings, service first and topic second, with the prefixes
		/// ReadLinkInfo dispatches on.
		/// </summary>
		protected internal void WriteLinkInfo(TWriter Writer)
		{
			Writer.WriteListBegin();
			string Value = DdeService;
			Writer.WriteString(SysUtils.Format("Service %s", new object[] { Value }));
			Value = DdeTopic;
			Writer.WriteString(SysUtils.Format("Topic %s", new object[] { Value }));
			Writer.WriteListEnd();
		}
		
		/// <summary>
		/// Attaches, updates or detaches the link for an item control. If the control is unattached
		/// and S is non-empty, a link is created and then given S. If it is attached and S is
		/// empty, it is detached. An unattached control with empty S changes nothing and returns
		/// true. The result is false only when the link's SetItem reports failure.
		/// </summary>
		protected internal bool OnSetItem(TDdeClientItem aCtrl, [In] string S)
		{
			bool Result;
			DdeClientLink Ci;
			bool B = true;
			int Length = S != null ? S.Length : 0;
			Ci = GetCliItemByCtrl(aCtrl) as DdeClientLink;
			if (Ci == null && Length > 0)
			{
				OnAttach(aCtrl);
				Ci = GetCliItemByCtrl(aCtrl) as DdeClientLink;
			}
			if ((Ci != null) && Length == 0)
			{
				OnDetach(aCtrl);
			}
			else
			{
				if (Ci != null)
				{
					B = Ci.SetItem(S);
					// A rejected item detaches the control only while the lowest ComponentState
					// bit is clear; with that bit set the link stays in FItems.
					if (!B && (((int) TComponentHelper.get_ComponentState(this) & 1) == 0))
					{
						OnDetach(aCtrl);
					}
				}
			}
			Result = B;
			return Result;
		}
		
		/// <summary>
		/// Appends the new link at the end of FItems, binds it to the control, then calls SetItem
		/// with an empty item name.
		/// </summary>
		protected internal void OnAttach(TDdeClientItem aCtrl)
		{
			DdeClientLink CliItem = new DdeClientLink(this);
			FItems.Insert(FItems.Count, CliItem);
			CliItem.Control = aCtrl;
			CliItem.SetItem("");
		}
		
		/// <summary>
		/// No-op for an unattached control. Otherwise the item is set to empty before the link
		/// leaves FItems and is freed.
		/// </summary>
		protected internal void OnDetach(TDdeClientItem aCtrl)
		{
			DdeClientLink CliItem = GetCliItemByCtrl(aCtrl) as DdeClientLink;
			if (CliItem != null)
			{
				CliItem.SetItem("");
				FItems.Remove(CliItem);
				CliItem.Free();
			}
		}
		
		/// <summary>
		/// Close and Open only raise the single stored OnClose or OnOpen handler, when one is
		/// assigned.
		/// </summary>
		protected internal virtual void Close()
		{
			if (FOnClose != null)
			{
				FOnClose(this);
			}
		}
		
		protected internal virtual void Open()
		{
			if (FOnOpen != null)
			{
				FOnOpen(this);
			}
		}
		
		/// <summary>
		/// Always closes the current link first. The new pair is stored before OpenLink runs. On
		/// failure both names are reset to empty, so a failed pair is not kept or streamed by
		/// DefineProperties.
		/// </summary>
		protected internal bool ChangeLink([In] string App, [In] string Topic, [In] string Item)
		{
			bool Result;
			CloseLink();
			SetService(App);
			SetTopic(Topic);
			bool R = OpenLink();
			if (!R)
			{
				SetService("");
				SetTopic("");
			}
			Result = R;
			return Result;
		}
		
		/// <summary>
		/// The count is captured once and every pass reads index 0, so the loop runs exactly the
		/// starting count of times whatever happens to FItems during the assignments.
		/// </summary>
		protected internal void ClearItems()
		{
			if (FItems.Count > 0)
			{
				ushort Remaining = (ushort) FItems.Count;
				do
				{
					DdeClientLink CliItem = FItems[0] as DdeClientLink;
					CliItem.Control.DdeItem = SysUtils.EmptyStr;
					Remaining --;
				}
				while (Remaining != 0);
			}
		}
		
		/// <summary>
		/// On removal of any component, clears DdeItem on each link whose Control is that
		/// component. The FItems null check covers notifications that arrive after Dispose has
		/// released the list.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (FItems != null)
				{
					for (ushort J = 0; J < FItems.Count; J ++)
					{
						DdeClientLink CliItem = FItems[J] as DdeClientLink;
						if (object.Equals(AComponent, CliItem.Control))
						{
							CliItem.Control.DdeItem = SysUtils.EmptyStr;
						}
						// Stops the scan if the list has shrunk to or below the current index
						// during the assignment above.
						if (J >= FItems.Count)
						{
							break;
						}
					}
				}
			}
		}
		
		void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// FItems must exist before any attach, lookup or notification touches it.
		/// </summary>
		public TDdeClientConv(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FItems = new TList();
		}
		
		/// <summary>
		/// Guarded by Disposed_, so repeated calls do nothing. The link is closed before base
		/// disposal, and FItems is nulled afterwards, which the check in Notification relies on.
		/// </summary>
		public new virtual void Dispose()
		{
			if (Disposed_ == false)
			{
				CloseLink();
				base.Dispose();
				FItems.Free();
				FItems = null;
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Only when GetPasteLinkInfo returns true are the application, topic and item it filled
		/// passed to ChangeLink; otherwise nothing changes and false is returned.
		/// </summary>
		public bool PasteLink()
		{
			bool Result;
			bool B = true;
			string App = default, Topic = default, Item = default;
			if (Elrevia.Vcl.Units.DdeMan.GetPasteLinkInfo(ref App, ref Topic, ref Item) == B)
			{
				Result = ChangeLink(App, Topic, Item);
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		
		/// <summary>
		/// Closes the current link in every mode. In automatic mode the result is ChangeLink's; in
		/// other modes the pair is only stored, DataChange is called with zero handles, and the
		/// result is always true.
		/// </summary>
		public bool SetLink([In] string Service, [In] string Topic)
		{
			bool Result;
			CloseLink();
			if (FConnectMode == TDataMode.ddeAutomatic)
			{
				Result = ChangeLink(Service, Topic, "");
			}
			else
			{
				SetService(Service);
				SetTopic(Topic);
				DataChange(IntPtr.Zero, IntPtr.Zero);
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Read-only view of FConv; IntPtr.Zero when no conversation object is held.
		/// </summary>
		[THandle]
		[Browsable(false)]
		public IntPtr Conv
		{
			[return: THandle]
			get
			{
				IntPtr Result;
				IntPtr Self = FConv;
				Result = Self;
				return Result;
			}
		}
		
		[Browsable(false)]
		public int DdeFmt
		{
			get
			{
				int Result;
				int Self = FDdeFmt;
				Result = Self;
				return Result;
			}
		}
		
		[Browsable(false)]
		public bool WaitStat
		{
			get
			{
				bool Result;
				bool Self = FWaitStat;
				Result = Self;
				return Result;
			}
		}
		
		[Browsable(false)]
		public TDataMode DataMode
		{
			get
			{
				TDataMode Result;
				TDataMode Self = FDataMode;
				Result = Self;
				return Result;
			}
			set
			{
				TDataMode Self = value;
				FDataMode = Self;
			}
		}
		
		[Browsable(true)]
		public string ServiceApplication
		{
			get
			{
				string Result;
				string Self = FAppName;
				Result = Self;
				return Result;
			}
			set
			{
				string Self = value;
				FAppName = Self;
			}
		}
		
		[Browsable(true)]
		public string DdeService
		{
			get
			{
				string Result;
				string Self = FDdeService;
				Result = Self;
				return Result;
			}
			[param: In]
			set
			{
				string Value = value;
				SetDdeService(Value);
			}
		}
		
		[Browsable(true)]
		public string DdeTopic
		{
			get
			{
				string Result;
				string Self = FDdeTopic;
				Result = Self;
				return Result;
			}
			[param: In]
			set
			{
				string Value = value;
				SetDdeTopic(Value);
			}
		}
		
		/// <summary>
		/// Assignment goes through SetConnectMode, so setting ddeAutomatic can throw when the link
		/// cannot be opened.
		/// </summary>
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public TDataMode ConnectMode
		{
			get
			{
				TDataMode Result;
				TDataMode Self = FConnectMode;
				Result = Self;
				return Result;
			}
			set
			{
				TDataMode Value = value;
				SetConnectMode(Value);
			}
		}
		
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool FormatChars
		{
			get
			{
				bool Result;
				bool Self = FFormatChars;
				Result = Self;
				return Result;
			}
			set
			{
				bool Value = value;
				SetFormatChars(Value);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClose()
		{
			TNotifyEvent Result;
			TNotifyEvent Self = FOnClose;
			Result = Self;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClose(TNotifyEvent Value)
		{
			TNotifyEvent Self = Value;
			FOnClose = Self;
		}
		
		/// <summary>
		/// Holds a single handler: add replaces any earlier one instead of combining, and remove
		/// clears it only when the same delegate is passed. OnOpen below behaves the same way.
		/// </summary>
		public event TNotifyEvent OnClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnClose(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnClose() == value) set_OnClose(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnOpen()
		{
			TNotifyEvent Result;
			TNotifyEvent Self = FOnOpen;
			Result = Self;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnOpen(TNotifyEvent Value)
		{
			TNotifyEvent Self = Value;
			FOnOpen = Self;
		}
		
		public event TNotifyEvent OnOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnOpen(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnOpen() == value) set_OnOpen(null); }
		}
		
		/// <summary>
		/// The name and tag members below delegate storage and validation to TComponentHelper.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		public string Name
		{
			[return: TComponentName]
			get
			{
				string Result;
				string Self = GetName();
				Result = Self;
				return Result;
			}
			[param: TComponentName]
			[param: In]
			set
			{
				string NewName = value;
				SetName(NewName);
			}
		}
		
		protected internal virtual void SetName([In, TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		void IComponentLifecycle.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		[Variant]
		[Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object Result;
				object Self = GetTag();
				Result = Self;
				return Result;
			}
			[param: Variant]
			set
			{
				object Value = value;
				SetTag(Value);
			}
		}
		
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In, TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		Component IComponentLifecycle.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		Component IComponentLifecycle.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentLifecycle.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentLifecycle.ReadState(TReader Reader)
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
		
		void IComponentLifecycle.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentLifecycle.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentLifecycle.Updated()
		{
			this.Updated();
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentLifecycle.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentLifecycle.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentLifecycle.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// These public component operations hold no state of their own and forward to
		/// TComponentHelper, or to TPersistentHelper and TObjectHelper further down.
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
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public Component FindComponent([In] string AName)
		{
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
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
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
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In, IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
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
		
		void IPersistent.AssignTo(MarshalByRefObject Dest)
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
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level methods take the metaclass as Self and cast it to ClassReference for
		/// TObjectHelper.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(TDdeClientConv.DdeClientConvMetaclass Self)
		{
			return TObjectHelper.ClassName((ClassReference) Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(TDdeClientConv.DdeClientConvMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference) Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDdeClientConv.DdeClientConvMetaclass Self)
		{
			return TObjectHelper.ClassParent((ClassReference) Self);
		}
		
		[TMethod(4)]
		public static System.Type ClassInfo(TDdeClientConv.DdeClientConvMetaclass Self)
		{
			return TObjectHelper.ClassInfo((ClassReference) Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(TDdeClientConv.DdeClientConvMetaclass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TDdeClientConv.DdeClientConvMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference) Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(TDdeClientConv.DdeClientConvMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference) Self, ACode);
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
		/// Forces the DdeMan unit's class constructor to run before this type is first used.
		/// </summary>
		static TDdeClientConv()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DdeMan).TypeHandle);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DdeClientConvMetaclass : ClassReference
		{
			/// <summary>
			/// Points the metaclass at TDdeClientConv's type handle so class-level calls resolve to
			/// this type.
			/// </summary>
			public DdeClientConvMetaclass()
			{
				FInstanceTypeHandle = typeof(TDdeClientConv).TypeHandle;
			}
			
			/// <summary>
			/// Creates the single cv instance and makes sure TDdeClientConv's own static
			/// constructor has run as well.
			/// </summary>
			static DdeClientConvMetaclass()
			{
				cv = new TDdeClientConv.DdeClientConvMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TDdeClientConv).TypeHandle);
			}
			
			/// <summary>
			/// Lets code holding only the metaclass construct a component with the given owner.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				object Result;
				object Instance = new TDdeClientConv(AOwner);
				Result = Instance;
				return Result;
			}
			
			/// <summary>
			/// Forwards registry registration or removal for the given class and program IDs to
			/// TComponentHelper.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
