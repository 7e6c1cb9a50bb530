/*
 * Serves one DDE topic. It answers request, advise start and stop, poke and execute callbacks by
 * finding the TDdeServerItem whose name matches the queried item string, searching the component
 * tree downward from FForm or from the server conversation's owning form. Advise links are kept as
 * DdeServerLink objects in FItems. RequestData and AdvStop find them again by string handle, and
 * GetItem finds them by name. The conversation handle and the topic string handle are nullable
 * fields that SetConv and SetHszTopic mirror into the shared ddeMgr.FResources lists. Dispose
 * frees the links, disconnects, and then frees the topic handle, in that order. The remaining
 * members forward component, persistence and class-reference behaviour to TComponentHelper,
 * TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl
{
	[System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
	internal partial class DdeServerTopic : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentLifecycle, Elrevia.Vcl.IPersistent
	{
		/// <summary>
		/// Maps the nullable FConv to an int, with 0 standing for no conversation, so that Conv and
		/// Dispose can test against 0.
		/// </summary>
		internal int GetConv()
		{
			int Result;
			if (FConv != null)
				Result = ((System.Int32) FConv);
			else
				Result = 0;
			return Result;
		}
		/// <summary>
		/// Keeps ddeMgr.FResources.FConvHandles in step with FConv by removing the old handle
		/// before storing and adding the new one. Passing 0 clears the field and registers nothing.
		/// For example, SetConv(5) followed by SetConv(0) adds 5, then removes it, and leaves FConv
		/// null.
		/// </summary>
		internal void SetConv([System.Runtime.InteropServices.In] int Value)
		{
			if (FConv != null)
				Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FConvHandles.Remove(FConv);
			if (Value == 0)
				FConv = null;
			else
			{
				FConv = Value;
				Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FConvHandles.Add(FConv);
			}
		}
		/// <summary>
		/// Uses the same null-to-0 mapping as GetConv, applied to the topic string handle.
		/// </summary>
		internal int GetHszTopic()
		{
			int Result;
			if (FHszTopic != null)
				Result = ((System.Int32) FHszTopic);
			else
				Result = 0;
			return Result;
		}
		/// <summary>
		/// Works like SetConv but for the topic string handle, so ddeMgr.FResources.FStrings
		/// follows the current handle. Passing 0 clears the field without registering anything.
		/// </summary>
		internal void SetHszTopic([System.Runtime.InteropServices.In] int Value)
		{
			if (FHszTopic != null)
				Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FStrings.Remove(FHszTopic);
			if (Value == 0)
				FHszTopic = null;
			else
			{
				FHszTopic = Value;
				Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FStrings.Add(FHszTopic);
			}
		}
		/// <summary>
		/// Searches depth-first for the TDdeServerItem named ItemName that belongs to DdeConv and
		/// returns the first match, or null. With no WinCtrl it starts from DdeConv's owner, but
		/// only when that owner is a TForm; otherwise nothing is searched and null is returned.
		/// </summary>
		protected internal TDdeServerItem GetControl(TWinControl WinCtrl, TDdeServerConv DdeConv, [System.Runtime.InteropServices.In] System.String ItemName)
		{
			TDdeServerItem Result = null;
			TWinControl P = WinCtrl;
			if (P == null && DdeConv != null && Elrevia.Vcl.TComponentHelper.get_Owner(DdeConv) != null && Elrevia.Vcl.TComponentHelper.get_Owner(DdeConv) is Elrevia.Vcl.Forms.TForm)
				P = Elrevia.Vcl.TComponentHelper.get_Owner(DdeConv) as Elrevia.Vcl.Controls.TWinControl;
			if (P != null)
			{
				int i = 0;
				System.ComponentModel.Component LComponent;
				Elrevia.Vcl.Controls.TWinControl LWinControl;
				// Works as a counted loop: _for starts as the last index, and the body is skipped
				// when there are no components. After _for++, the do-while stops once i_ reaches
				// the count. For example, 3 components give _for 2, then 3, so indexes 0, 1 and 2
				// are visited.
				int _for = Elrevia.Vcl.TComponentHelper.get_ComponentCount(P) - 1;
				int i_ = i;
				if (_for >= i_)
				{
					_for++;
					do
					{
						LComponent = Elrevia.Vcl.TComponentHelper.get_Components(P, i_);
						// A match needs three things: the right type, an equal name by CompareStr,
						// and a ServerConv equal to DdeConv by Object.Equals. Items with the same
						// name under another conversation are skipped.
						if (LComponent is Elrevia.Vcl.TDdeServerItem && Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.TComponentHelper.get_Name(LComponent), ItemName) == 0 && System.Object.Equals(((Elrevia.Vcl.TDdeServerItem) (LComponent as Elrevia.Vcl.TDdeServerItem)).ServerConv, DdeConv))
						{
							Result = LComponent as Elrevia.Vcl.TDdeServerItem;
							break;
						}
						// Each component is checked itself and then searched into before the next
						// sibling. An item nested inside an earlier control therefore wins over a
						// later sibling with the same name and conversation.
						if (LComponent is Elrevia.Vcl.Controls.TWinControl)
						{
							LWinControl = ((Elrevia.Vcl.Controls.TWinControl) (LComponent as Elrevia.Vcl.Controls.TWinControl));
							// The recursive call always passes a non-null control, so the
							// owner-form fallback applies only at the top-level call.
							Elrevia.Vcl.TDdeServerItem FoundComp = GetControl(LWinControl, DdeConv, ItemName);
							if (FoundComp != null)
							{
								Result = FoundComp;
								break;
							}
						}
						i_++;
					}
					while (i_ != _for);
				}
			}
			return Result;
		}
		/// <summary>
		/// Returns the first advise link whose item string handle compares equal under
		/// DdeCmpStringHandles. It returns null for an empty list or when nothing matches.
		/// </summary>
		protected internal Elrevia.Vcl.DdeServerLink GetSrvrItem(int hszItem)
		{
			Elrevia.Vcl.DdeServerLink Result = null;
			int i = 0;
			Elrevia.Vcl.DdeServerLink LhszRec;
			int _for = FItems.Count - 1;
			int i_ = i;
			if (_for >= i_)
			{
				_for++;
				do
				{
					LhszRec = ((Elrevia.Vcl.DdeServerLink) (FItems[i_]));
					if (Elrevia.Vcl.Units.DDEml.DdeCmpStringHandles(LhszRec.HszItem, hszItem) == 0)
					{
						Result = LhszRec;
						break;
					}
					i_++;
				}
				while (i_ != _for);
			}
			return Result;
		}
		/// <summary>
		/// Answers a data request. If an advise link exists for the item handle, that link supplies
		/// the data. Otherwise the item is looked up by name and, only for format value 1, its
		/// Lines.Text is returned as a new DDE data handle. The result stays 0 when no item matches
		/// or the format differs.
		/// </summary>
		public int RequestData(int Conv, int AhszTopic, int hszItem, ushort Fmt)
		{
			int Result = 0;
			System.Text.StringBuilder ItemName;
			Elrevia.Vcl.DdeServerLink RetrieveRec = GetSrvrItem(hszItem);
			if (RetrieveRec != null)
				Result = RetrieveRec.RequestData(Fmt);
			else
			{
				ItemName = new System.Text.StringBuilder(4096);
				// Turns the item string handle back into text so GetControl can compare it with
				// component names. The read is bounded by the StringBuilder's capacity of 4096.
				Elrevia.Vcl.Units.DDEml.DdeQueryStringA((uint) Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId, hszItem, ItemName, (uint) ItemName.Capacity, 1004);
				Elrevia.Vcl.TDdeServerItem DdeObj = GetControl(FForm, FSConv, ItemName.ToString());
				if (DdeObj != null && Fmt == 1)
				{
					System.IntPtr pData;
					byte[] bytes = Elrevia.Delphi.Units.System.BytesOf(DdeObj.Lines.Text);
					byte[] FBuffer = bytes;
					// The buffer is one byte longer than the text, and the copy fills only the
					// text length, so the last byte stays zero and ends the string. For example,
					// "ab" gives a 3-byte buffer of a, b, 0 and a data size of 3, while null or
					// empty text gives a single zero byte.
					int size = (FBuffer != null ? FBuffer.Length : 0) + 1;
					byte[] data = FBuffer;
					int length = size;
					if (size < 0)
						length = 0;
					byte[] NewBuffer = new byte[length];
					byte[] buffer = NewBuffer;
					if (size > 0 && data != null)
					{
						int len;
						if ((len = data.Length) > size)
							len = size;
						if (len > 0)
							System.Array.Copy(data, 0, buffer, 0, len);
					}
					bytes = NewBuffer;
					// The unmanaged block only has to last through DdeCreateDataHandle. The
					// finally block frees it whether that call returns or throws.
					pData = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes != null ? bytes.Length : 0);
					try
					{
						System.Runtime.InteropServices.Marshal.Copy(bytes, 0, pData, bytes != null ? bytes.Length : 0);
						Result = Elrevia.Vcl.Units.DDEml.DdeCreateDataHandle((uint) Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId, pData, (uint) (bytes != null ? bytes.Length : 0), 0, hszItem, Fmt, 0);
					}
					finally
					{
						System.Runtime.InteropServices.Marshal.FreeHGlobal(pData);
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Starts an advise loop for format value 1 only. When an item with the queried name
		/// exists, it creates a DdeServerLink owned by this topic, gives it the item and its name,
		/// adds it to FItems, registers it for free notification, and returns true. In every other
		/// case it returns false and adds nothing.
		/// </summary>
		public bool AdvStart(int Conv, int AhszTopic, int AhszItem, ushort Fmt)
		{
			bool Result = false;
			if (Fmt == 1)
			{
				System.Text.StringBuilder ItemName = new System.Text.StringBuilder(4096);
				Elrevia.Vcl.Units.DDEml.DdeQueryStringA((uint) Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId, AhszItem, ItemName, (uint) ItemName.Capacity, 1004);
				Elrevia.Vcl.TDdeServerItem DdeObj = GetControl(FForm, FSConv, ItemName.ToString());
				if (DdeObj != null)
				{
					Elrevia.Vcl.DdeServerLink DdeAdvObj = new Elrevia.Vcl.DdeServerLink(this);
					DdeAdvObj.Srvr = DdeObj;
					DdeAdvObj.Item = ItemName.ToString();
					FItems.Add(DdeAdvObj);
					DdeAdvObj.FreeNotification(this);
					// The topic string handle is created from Topic the first time an advise loop
					// starts and is then kept. A later change to Topic does not replace an
					// existing handle.
					if (HszTopic == 0)
						SetHszTopic(Elrevia.Vcl.Units.DDEml.DdeCreateStringHandleA((uint) Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId, Topic, 1004));
					Result = true;
				}
			}
			return Result;
		}
		/// <summary>
		/// Ends an advise loop by taking its link out of FItems before freeing it. An item handle
		/// with no link is ignored.
		/// </summary>
		public void AdvStop(int Conv, int AhszTopic, int hszItem)
		{
			Elrevia.Vcl.DdeServerLink DdeAdvObj = GetSrvrItem(hszItem);
			if (DdeAdvObj != null)
			{
				FItems.Remove(DdeAdvObj);
				DdeAdvObj.Free();
			}
		}
		/// <summary>
		/// Pokes apply only to format value 1 and to an item found by name. The item's PokeData
		/// result is passed back; otherwise 0 is returned.
		/// </summary>
		public int PokeData(int Conv, int AhszTopic, int hszItem, int Data, int Fmt)
		{
			int Result = 0;
			System.Text.StringBuilder ItemName;
			Elrevia.Vcl.TDdeServerItem PokeItem;
			if (Fmt == 1)
			{
				ItemName = new System.Text.StringBuilder(4096);
				Elrevia.Vcl.Units.DDEml.DdeQueryStringA((uint) Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId, hszItem, ItemName, (uint) ItemName.Capacity, 1004);
				PokeItem = GetControl(FForm, FSConv, ItemName.ToString());
				if (PokeItem != null)
					Result = PokeItem.PokeData(Data);
			}
			return Result;
		}
		/// <summary>
		/// Hands macro execution to the server conversation component and returns 0 when there is
		/// none.
		/// </summary>
		public int ExecuteMacro(int Conv, int AhszTopic, int Data)
		{
			int Result = 0;
			if (FSConv != null)
				Result = FSConv.ExecuteMacro(Data);
			return Result;
		}
		/// <summary>
		/// Works like GetSrvrItem but by name: it compares each link's Item string using CompareStr
		/// and returns the first equal one, or null.
		/// </summary>
		public Elrevia.Vcl.DdeServerLink GetItem([System.Runtime.InteropServices.In] System.String ItemName)
		{
			Elrevia.Vcl.DdeServerLink Result = null;
			int i = 0;
			Elrevia.Vcl.DdeServerLink LhszRec;
			int _for = FItems.Count - 1;
			int i_ = i;
			if (_for >= i_)
			{
				_for++;
				do
				{
					LhszRec = ((Elrevia.Vcl.DdeServerLink) (FItems[i_]));
					if (Elrevia.Delphi.Units.System.CompareStr(LhszRec.Item, ItemName) == 0)
					{
						Result = LhszRec;
						break;
					}
					i_++;
				}
				while (i_ != _for);
			}
			return Result;
		}
		/// <summary>
		/// Reports 0 while no conversation handle is held, and again after Dispose has cleared it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int Conv
		{
			get
			{
				int Result = GetConv();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.Forms.TForm Form
		{
			get
			{
				Elrevia.Vcl.Forms.TForm Result = FForm;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TDdeServerConv SConv
		{
			get
			{
				Elrevia.Vcl.TDdeServerConv Result = FSConv;
				return Result;
			}
		}
		/// <summary>
		/// Topic to which this is attached
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.String Topic
		{
			get
			{
				System.String Result = FTopic;
				return Result;
			}
			set
			{
				FTopic = value;
			}
		}
		/// <summary>
		/// Stays 0 until AdvStart first creates the topic handle, and returns to 0 after Dispose
		/// frees it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int HszTopic
		{
			get
			{
				int Result = GetHszTopic();
				return Result;
			}
		}

		/// <summary>
		/// Registers this component with its owner through TComponentHelper, then creates the empty
		/// link list that the lookup methods and Dispose iterate over.
		/// </summary>
		public DdeServerTopic(System.ComponentModel.Component AOwner)
		{
			Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
			FItems = new Elrevia.Vcl.TList();
		}

		/// <summary>
		/// Releases resources in a fixed order. Each advise link is freed and the list dropped,
		/// then the conversation is disconnected and unregistered through SetConv(0), then the
		/// topic string handle is freed and unregistered through SetHszTopic(0). Disposed_ makes a
		/// repeated call return at once; it is set only after base.Dispose has run.
		/// </summary>
		public new virtual void Dispose()
		{
			if (Disposed_)
				return;
			if (FItems != null)
			{
				int i = 0;
				int _for = FItems.Count - 1;
				int i_ = i;
				if (_for >= i_)
				{
					_for++;
					do
					{
						((Elrevia.Vcl.DdeServerLink) (FItems[i_])).Free();
						i_++;
					}
					while (i_ != _for);
				}
				FItems.Free();
				FItems = null;
			}
			// Conv and HszTopic read the nullable fields through GetConv and GetHszTopic. These
			// branches therefore run only when a handle was actually stored.
			if (Conv != 0)
			{
				Elrevia.Vcl.Units.DDEml.DdeDisconnect(Conv);
				SetConv(0);
			}
			if (HszTopic != 0)
			{
				Elrevia.Vcl.Units.DDEml.DdeFreeStringHandle((uint) Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId, HszTopic);
				SetHszTopic(0);
			}
			base.Dispose();
			Disposed_ = true;
		}

		/// <summary>
		/// The members from here on hold no state of their own. They forward naming, streaming,
		/// ownership and notification behaviour to TComponentHelper, passing this instance.
		/// </summary>
		[return: TComponentName]
		protected internal System.String GetName()
		{
			return Elrevia.Vcl.TComponentHelper.GetName(this);
		}
		[System.Runtime.CompilerServices.SpecialName]
		[return: TComponentName]
		public System.String get_Name()
		{
			System.String Result = GetName();
			return Result;
		}
		protected internal virtual void SetName([System.Runtime.InteropServices.In] [TComponentName] System.String NewName)
		{
			Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// Each explicit interface member calls the protected virtual method, so an override in a
		/// subclass is also reached through IComponentLifecycle.
		/// </summary>
		void Elrevia.Vcl.IComponentLifecycle.SetName(System.String NewName)
		{
			this.SetName(NewName);
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([System.Runtime.InteropServices.In] [TComponentName] System.String NewName)
		{
			SetName(NewName);
		}
		public bool stored_Name()
		{
			return Elrevia.Vcl.TComponentHelper.stored_Name(this);
		}
		[return: Variant]
		protected internal object GetTag()
		{
			return Elrevia.Vcl.TComponentHelper.GetTag(this);
		}
		/// <summary>
		/// Tag's value is stored and read through TComponentHelper rather than through a field of
		/// this class.
		/// </summary>
		[Variant]
		[System.ComponentModel.Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object Result = GetTag();
				return Result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([Variant] object Value)
		{
			Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
		}
		protected internal void ChangeName([System.Runtime.InteropServices.In] [TComponentName] System.String NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}
		/// <summary>
		/// Routes IPersistent callers through the virtual DefineProperties in the same way, so
		/// subclass overrides apply here too.
		/// </summary>
		void Elrevia.Vcl.IPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}
		void Elrevia.Vcl.IComponentLifecycle.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
		}
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return Elrevia.Vcl.TComponentHelper.GetChildParent(this);
		}
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildParent()
		{
			return this.GetChildParent();
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Elrevia.Vcl.TComponentHelper.GetOwner(this);
		}
		System.MarshalByRefObject Elrevia.Vcl.IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
		{
			return Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded()
		{
			Elrevia.Vcl.TComponentHelper.Loaded(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.Loaded()
		{
			this.Loaded();
		}
		/// <summary>
		/// Overriding Notification in a subclass also changes what IComponentLifecycle.Notification
		/// runs, since that member forwards here.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
		}
		void Elrevia.Vcl.IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		protected internal virtual void PaletteCreated()
		{
			Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.PaletteCreated()
		{
			this.PaletteCreated();
		}
		protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
		{
			Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
		}
		void Elrevia.Vcl.IComponentLifecycle.ReadState(Elrevia.Vcl.TReader Reader)
		{
			this.ReadState(Reader);
		}
		protected internal void SetAncestor(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
		}
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void Elrevia.Vcl.IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			Elrevia.Vcl.TComponentHelper.Updating(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.Updating()
		{
			this.Updating();
		}
		protected internal virtual void Updated()
		{
			Elrevia.Vcl.TComponentHelper.Updated(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.Updated()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] System.String CurName, [System.Runtime.InteropServices.In] System.String NewName)
		{
			Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void Elrevia.Vcl.IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, System.String CurName, System.String NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}
		void Elrevia.Vcl.IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}
		void Elrevia.Vcl.IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
		{
			Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
		}
		void Elrevia.Vcl.IComponentLifecycle.WriteState(Elrevia.Vcl.TWriter Writer)
		{
			this.WriteState(Writer);
		}
		/// <summary>
		/// The public wrappers below pass this instance as the first argument to TComponentHelper
		/// and return its result unchanged.
		/// </summary>
		public void DestroyComponents()
		{
			Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			Elrevia.Vcl.TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
		{
			return Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
		}
		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] System.String AName)
		{
			return Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
		}
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
		{
			return Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
		}
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
		}
		public virtual System.String GetNamePath()
		{
			return Elrevia.Vcl.TComponentHelper.GetNamePath(this);
		}
		public virtual bool HasParent()
		{
			return Elrevia.Vcl.TComponentHelper.HasParent(this);
		}
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent(bool IsSubComponent)
		{
			Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
		{
			return Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
		}
		public bool IsImplementorOf([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I)
		{
			return Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
		}
		public bool ReferenceInterface([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I, Elrevia.Vcl.TOperation Operation)
		{
			return Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] System.String NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Assign and AssignTo go through TPersistentHelper instead of TComponentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}
		void Elrevia.Vcl.IPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
		}
		public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
		}
		/// <summary>
		/// Free is handled by TObjectHelper. The DDE handles and links of this class are released
		/// in Dispose above.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
		public Elrevia.Delphi.DelphiClassRef ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Class-level members take a DdeServerTopicClass reference as Self instead of an instance
		/// and forward it to TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String ClassName(DdeServerTopic.DdeServerTopicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(DdeServerTopic.DdeServerTopicClass Self, [System.Runtime.InteropServices.In] System.String Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
		public static Elrevia.Delphi.DelphiClassRef ClassParent(DdeServerTopic.DdeServerTopicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(DdeServerTopic.DdeServerTopicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(DdeServerTopic.DdeServerTopicClass Self, Elrevia.Delphi.DelphiClassRef AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(DdeServerTopic.DdeServerTopicClass Self, [System.Runtime.InteropServices.In] System.String AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String MethodName(DdeServerTopic.DdeServerTopicClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs DdeMan's static constructor when this type is first initialized. DdeMan's static
		/// setup has therefore already run by the time instance code reaches DdeMan.ddeMgr.
		/// </summary>
		static DdeServerTopic()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DdeMan).TypeHandle);
		}

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class DdeServerTopicClass : Elrevia.Delphi.DelphiClassRef
		{
			/// <summary>
			/// Records DdeServerTopic's type handle, which ties this class reference to the type of
			/// the instances it describes.
			/// </summary>
			public DdeServerTopicClass()
			{
				FInstanceTypeHandle = typeof(DdeServerTopic).TypeHandle;
			}
			/// <summary>
			/// Builds the shared Instance, then runs DdeServerTopic's static constructor, which in
			/// turn runs DdeMan's.
			/// </summary>
			static DdeServerTopicClass()
			{
				Instance = new DdeServerTopic.DdeServerTopicClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DdeServerTopic).TypeHandle);
			}
			/// <summary>
			/// Creates a topic through the public constructor, so owner registration and the empty
			/// FItems list are set up just as for a direct new.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result = new DdeServerTopic(AOwner);
				return Result;
			}
			/// <summary>
			/// Leaves registry updates to TComponentHelper, passing this class reference along with
			/// the ids.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] System.String ClassID, [System.Runtime.InteropServices.In] System.String ProgID)
			{
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
