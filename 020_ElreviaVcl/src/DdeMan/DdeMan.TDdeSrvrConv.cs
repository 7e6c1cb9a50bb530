/*
 * Serves one DDE conversation: it records the conversation handle and a topic string handle,
 * registering each in the shared ddeMgr resource lists, and answers DDEML transactions for that
 * conversation. Request, advise and poke calls turn the item string handle into a name with
 * DdeQueryStringA. They then search the component tree of the form in bw for a TDdeServerItem with
 * that name that is bound to the server conversation in bx. Each accepted advise link becomes a
 * TDdeSrvrItem kept in ca, and later calls find it again by string handle or by name. Dispose
 * releases those items, disconnects, and frees the topic handle, in that order. The remaining
 * members forward standard component, persistence and object behaviour to TComponentHelper,
 * TPersistentHelper and TObjectHelper.
 */
namespace Elrevia.Vcl.DdeMan
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Reflection;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.DDEml;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Variants;

	internal partial class TDdeSrvrConv : Component, IDisposable, IVclComponent, IPersistentHelper
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal partial class TDdeSrvrConv_INTERNAL_CLASS : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Records TDdeSrvrConv's type handle, so this class-reference object stands for
			/// TDdeSrvrConv instances.
			/// </summary>
			public TDdeSrvrConv_INTERNAL_CLASS()
			{
				this.FInstanceTypeHandle = typeof(TDdeSrvrConv).TypeHandle;
			}
			
			/// <summary>
			/// Builds the single hw class reference, then forces TDdeSrvrConv's type initializer to
			/// run, which in turn runs Unit's initializer.
			/// </summary>
			static TDdeSrvrConv_INTERNAL_CLASS()
			{
				hw = new TDdeSrvrConv_INTERNAL_CLASS();
				RuntimeHelpers.RunClassConstructor(typeof(TDdeSrvrConv).TypeHandle);
			}
			
			/// <summary>
			/// Factory used through the class reference; it builds a TDdeSrvrConv owned by AOwner.
			/// </summary>
			public virtual object Create(Component AOwner)
			{
				return new TDdeSrvrConv(AOwner);
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}


		/// <summary>
		/// The handle is kept boxed in bz; null means no conversation is set and reads as 0.
		/// </summary>
		internal int GetConv()
		{
			if (bz != null)
			{
				return (int)bz;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Removes the old boxed value from the shared FConvList before replacing it, so the list
		/// holds only this object's current value. Zero clears without adding: SetConv(5) adds a
		/// boxed 5, then SetConv(0) removes it and leaves bz null.
		/// </summary>
		internal void SetConv([In] int Value)
		{
			if (bz != null)
			{
				Unit.ddeMgr.FDdeResources.FConvList.Remove(bz);
			}
			if (Value == 0)
			{
				bz = null;
			}
			else
			{
				bz = (object)Value;
				Unit.ddeMgr.FDdeResources.FConvList.Add(bz);
			}
		}

		/// <summary>
		/// Same scheme as GetConv: a null bv reads as a topic handle of 0.
		/// </summary>
		internal int GetHszTopic()
		{
			if (bv != null)
			{
				return (int)bv;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Keeps FHszList in step with bv the way SetConv keeps FConvList: the old entry is
		/// removed, and a new one is added only for a nonzero value.
		/// </summary>
		internal void SetHszTopic([In] int Value)
		{
			if (bv != null)
			{
				Unit.ddeMgr.FDdeResources.FHszList.Remove(bv);
			}
			if (Value == 0)
			{
				bv = null;
			}
			else
			{
				bv = (object)Value;
				Unit.ddeMgr.FDdeResources.FHszList.Add(bv);
			}
		}

		/// <summary>
		/// Depth-first search for a TDdeServerItem. A match needs an exact, case-sensitive
		/// CompareStr name match and a ServerConv equal to DdeConv. With no WinCtrl it falls back
		/// to DdeConv's owner, but only when that owner is a TForm. Components are checked in index
		/// order, and each TWinControl among them is searched recursively before moving on. The
		/// first hit wins, and null means none.
		/// </summary>
		protected internal TDdeServerItem GetControl(TWinControl WinCtrl, TDdeServerConv DdeConv, [In] string ItemName)
		{
			Component c;
			int d;
			TWinControl e;
			int f;
			TDdeServerItem g = null;
			e = WinCtrl;
			if (e == null && DdeConv != null && TComponentHelper.get_Owner(DdeConv) != null && TComponentHelper.get_Owner(DdeConv) is TForm)
			{
				e = TComponentHelper.get_Owner(DdeConv) as TWinControl;
			}
			if (e != null)
			{
				{
					int i = 0;
					// d starts as the last index and is then bumped to the count, so the do-while
					// stops after index count-1. An empty list gives d = -1 < 0 and skips the
					// loop.
					d = TComponentHelper.get_ComponentCount(e) - 1;
					f = i;
					if (d >= f)
					{
						d++;
						do
						{
							c = TComponentHelper.get_Components(e, f);
							if (c is TDdeServerItem && Elrevia.Delphi.Units.System.CompareStr(TComponentHelper.get_Name(c), ItemName) == 0 && Object.Equals((c as TDdeServerItem).ServerConv, DdeConv))
							{
								g = c as TDdeServerItem;
								break;
							}
							if (c is TWinControl)
							{
								TDdeServerItem h = GetControl(c as TWinControl, DdeConv, ItemName);
								if (h != null)
								{
									g = h;
									break;
								}
							}
							f++;
						}
						while (f != d);
					}
				}
			}
			return g;
		}

		/// <summary>
		/// Linear search of the advise links in ca; DdeCmpStringHandles returns 0 for equal
		/// handles. Returns the first match, or null.
		/// </summary>
		protected internal TDdeSrvrItem GetSrvrItem(int hszItem)
		{
			TDdeSrvrItem c;
			int d, e;
			TDdeSrvrItem f = null;
			int g = 0;
			d = ca.Count - 1;
			e = g;
			if (d >= e)
			{
				d++;
				do
				{
					c = ca[e] as TDdeSrvrItem;
					if (DDEml.Unit.DdeCmpStringHandles(c.HszItem, hszItem) == 0)
					{
						f = c;
						break;
					}
					e++;
				}
				while (e != d);
			}
			return f;
		}

		/// <summary>
		/// Registers with the owner through TComponentHelper.Create and starts with an empty advise
		/// list.
		/// </summary>
		public TDdeSrvrConv(Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			ca = new TList();
		}

		/// <summary>
		/// Disposed_ makes repeated calls do nothing. Advise items are freed before the list, then
		/// the conversation is disconnected, and SetConv(0) drops it from FConvList.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (ca != null)
				{
					{
						int e = 0;
						int c = ca.Count - 1;
						int d = e;
						if (c >= d)
						{
							c++;
							do
							{
								(ca[d] as TDdeSrvrItem).Free();
								d++;
							}
							while (d != c);
						}
					}
					ca.Free();
					ca = null;
				}
				// Conv is nonzero only after SetConv stored a handle.
				if (Conv != 0)
				{
					DDEml.Unit.DdeDisconnect(Conv);
					SetConv(0);
				}
				if (HszTopic != 0)
				{
					// The topic handle belongs to the manager's DDEML instance, and SetHszTopic(0)
					// removes it from FHszList.
					DDEml.Unit.DdeFreeStringHandle((uint)Unit.ddeMgr.DdeInstId, HszTopic);
					SetHszTopic(0);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns a DDE data handle, or 0 when nothing is served. An existing advise link for
		/// hszItem answers first. Otherwise the item name is looked up under the form, and only
		/// format 1 (CF_TEXT) is served from the item's Lines.Text.
		/// </summary>
		public int RequestData(int Conv, int AhszTopic, int hszItem, ushort Fmt)
		{
			TDdeSrvrItem c;
			StringBuilder d;
			int e = 0;
			c = GetSrvrItem(hszItem);
			if (c != null)
			{
				e = c.RequestData(Fmt);
			}
			else
			{
				d = new StringBuilder(4096);
				// Fills d with the item name, using a buffer of at most 4096 characters.
				DDEml.Unit.DdeQueryStringA((uint)Unit.ddeMgr.DdeInstId, hszItem, d, (uint)d.Capacity, 1004);
				TDdeServerItem f = GetControl(bw, bx, d.ToString());
				if (f != null && Fmt == 1)
				{
					IntPtr g;
					byte[] h = Elrevia.Delphi.Units.System.BytesOf(f.Lines.Text);
					byte[] m = h;
					// Sizes the copy one byte longer than the text so it ends with a zero
					// terminator. For example, 2 text bytes give a 3-byte array whose last byte is
					// 0.
					int i = (h != null ? h.Length : 0) + 1;
					byte[] j = m;
					int o = i;
					if (i < 0)
					{
						o = 0;
					}
					byte[] p = new byte[o];
					byte[] k = p;
					// l is capped at i, but the source is always one byte shorter, so all text
					// bytes are copied and the extra byte stays 0.
					if (i > 0 && j != null)
					{
						int l;
						if ((l = j.Length) > i)
							l = i;
						if (l > 0)
							Array.Copy(j, k, l);
					}
					h = p;
					// DdeCreateDataHandle copies from this unmanaged buffer into a DDE object.
					// That is why the buffer can be freed in the finally block even after the
					// handle is made.
					g = Marshal.AllocHGlobal(h != null ? h.Length : 0);
					try
					{
						Marshal.Copy(h, 0, g, h != null ? h.Length : 0);
						e = DDEml.Unit.DdeCreateDataHandle((uint)Unit.ddeMgr.DdeInstId, g, (uint)(h != null ? h.Length : 0), 0u, hszItem, (uint)Fmt, 0u);
					}
					finally
					{
						Marshal.FreeHGlobal(g);
					}
				}
			}
			return e;
		}

		/// <summary>
		/// Accepts an advise link only for format 1 and only when a matching TDdeServerItem exists;
		/// the return value tells DDEML whether the link was accepted. The topic handle is created
		/// lazily from Topic on the first accepted link, and later links reuse it.
		/// </summary>
		public bool AdvStart(int Conv, int AhszTopic, int AhszItem, ushort Fmt)
		{
			StringBuilder c;
			TDdeSrvrItem d;
			TDdeServerItem e;
			bool f = false;
			if (Fmt == 1)
			{
				c = new StringBuilder(4096);
				DDEml.Unit.DdeQueryStringA((uint)Unit.ddeMgr.DdeInstId, AhszItem, c, (uint)c.Capacity, 1004);
				e = GetControl(bw, bx, c.ToString());
				if (e != null)
				{
					// The new link item is owned by this conversation and remembers both the
					// server item and its name, so GetItem and GetSrvrItem can find it later.
					d = new TDdeSrvrItem(this);
					d.Srvr = e;
					d.Item = c.ToString();
					ca.Add(d);
					// Asks to be notified when this link item is freed.
					d.FreeNotification(this);
					if (HszTopic == 0)
					{
						SetHszTopic(DDEml.Unit.DdeCreateStringHandleA((uint)Unit.ddeMgr.DdeInstId, Topic, 1004));
					}
					f = true;
				}
			}
			return f;
		}

		/// <summary>
		/// Removing the item from ca before freeing it keeps Dispose from freeing it a second time.
		/// A handle with no link is ignored.
		/// </summary>
		public void AdvStop(int Conv, int AhszTopic, int hszItem)
		{
			TDdeSrvrItem c = GetSrvrItem(hszItem);
			if (c != null)
			{
				ca.Remove(c);
				c.Free();
			}
		}

		/// <summary>
		/// Only format 1 is accepted. The result is whatever the matching TDdeServerItem's PokeData
		/// returns, or 0 when there is no match or the format differs.
		/// </summary>
		public int PokeData(int Conv, int AhszTopic, int hszItem, int Data, int Fmt)
		{
			StringBuilder c;
			TDdeServerItem d;
			int e = 0;
			if (Fmt == 1)
			{
				c = new StringBuilder(4096);
				DDEml.Unit.DdeQueryStringA((uint)Unit.ddeMgr.DdeInstId, hszItem, c, (uint)c.Capacity, 1004);
				d = GetControl(bw, bx, c.ToString());
				if (d != null)
				{
					e = d.PokeData(Data);
				}
			}
			return e;
		}

		/// <summary>
		/// Passes the raw data handle as an IntPtr to bx's ExecuteMacro, and gives 0 when bx is
		/// null.
		/// </summary>
		public int ExecuteMacro(int Conv, int AhszTopic, int Data)
		{
			int c = 0;
			if (bx != null)
			{
				c = bx.ExecuteMacro((System.IntPtr)Data);
			}
			return c;
		}

		/// <summary>
		/// Same search as GetSrvrItem, but compares the stored item names with case-sensitive
		/// CompareStr.
		/// </summary>
		public TDdeSrvrItem GetItem([In] string ItemName)
		{
			TDdeSrvrItem c;
			int d, e;
			TDdeSrvrItem f = null;
			int g = 0;
			d = ca.Count - 1;
			e = g;
			if (d >= e)
			{
				d++;
				do
				{
					c = ca[e] as TDdeSrvrItem;
					if (Elrevia.Delphi.Units.System.CompareStr(c.Item, ItemName) == 0)
					{
						f = c;
						break;
					}
					e++;
				}
				while (e != d);
			}
			return f;
		}

		[Browsable(false)]
		public int Conv
		{
			get
			{
				return GetConv();
			}
		}

		[Browsable(false)]
		public TForm Form
		{
			get
			{
				return bw;
			}
		}

		[Browsable(false)]
		public TDdeServerConv SConv
		{
			get
			{
				return bx;
			}
		}

		/// <summary>
		/// Only read by AdvStart when it first creates HszTopic; changing it later does not update
		/// an existing topic handle.
		/// </summary>
		[Browsable(false)]
		public string Topic
		{
			get
			{
				return bu;
			}
			set
			{
				bu = value;
			}
		}

		[Browsable(false)]
		public int HszTopic
		{
			get
			{
				return GetHszTopic();
			}
		}

		[return: TComponentName]
		protected internal new string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[return: TComponentName]
		[SpecialName]
		new public string get_Name()
		{
			return GetName();
		}

		protected internal virtual void SetName([In] [TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		/// <summary>
		/// Explicit interface members like this one call the class's virtual method, so overrides
		/// also apply when the component is reached through IVclComponent or IPersistentHelper.
		/// </summary>
		void IVclComponent.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[SpecialName]
		new public void set_Name([In] [TComponentName] string NewName)
		{
			SetName(NewName);
		}

		public new bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Variant]
		protected internal new object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// Tag storage lives in TComponentHelper, and both accessors go through GetTag and SetTag.
		/// </summary>
		[Variant]
		[Browsable(true)]
		new public object Tag
		{
			[return: Variant]
			get
			{
				return GetTag();
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}

		protected internal new void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal new void ChangeName([In] [TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal new virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistentHelper.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IVclComponent.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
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

		protected internal new virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal new TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal new void HandleDisposed(Object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IVclComponent.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void IVclComponent.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IVclComponent.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal new void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		/// <summary>
		/// SetChildren defaults to true when the caller omits it.
		/// </summary>
		protected internal new void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal new void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

		protected internal new void SetDesignInstance(bool Value)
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

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IVclComponent.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public new void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public new void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public new virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public new Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		/// <summary>
		/// AdvStart uses this to register its link items, so their destruction reaches
		/// Notification.
		/// </summary>
		public new void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public new void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public new virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}

		public new virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		public new virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		public new void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public new void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public new virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public new void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public new virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public new bool IsImplementorOf([In] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public new bool ReferenceInterface([In] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public new static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public new static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		protected internal new virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public new virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public new virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Freeing goes through TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These class-level queries take the class-reference object as Self, not an instance, and
		/// forward it to TObjectHelper.
		/// </summary>
		public static string ClassName(TDdeSrvrConv_INTERNAL_CLASS Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TDdeSrvrConv_INTERNAL_CLASS Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(TDdeSrvrConv_INTERNAL_CLASS Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TDdeSrvrConv_INTERNAL_CLASS Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TDdeSrvrConv_INTERNAL_CLASS Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(TDdeSrvrConv_INTERNAL_CLASS Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TDdeSrvrConv_INTERNAL_CLASS Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public Object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference so the handler reached through TObjectHelper.Dispatch can
		/// change it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces Unit's type initializer to run before any member here is used.
		/// </summary>
		static TDdeSrvrConv()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

	}
}
