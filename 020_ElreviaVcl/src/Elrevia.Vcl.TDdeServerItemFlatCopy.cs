/*
 * Publishes a block of text as one DDE server item. The text lives in an owned string list, and
 * each change made through the Text or Lines setters, or by a client poke, posts a data-change
 * notice. That notice is addressed by the linked conversation component's name or, failing that,
 * by the owning form's caption. A nested class-reference type creates instances for a given owner,
 * and the static constructors make the DdeMan unit's class constructor run before the item is
 * used. CopyToClipboard places the text and a link record on the clipboard, while the remaining
 * members forward the component, persistence and object protocol to shared helper classes.
 */
namespace Elrevia.Vcl {
	using System;
	using System.IO;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Units;
	using System.Drawing;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.ComponentModel.Design.Serialization;
	[System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
	public class TDdeServerItem : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentLifecycle, Elrevia.Vcl.IPersistent
	{
		/// <summary>
		/// Class reference bound to TDdeServerItem. Its constructor records the item's type handle,
		/// so code holding only this reference can identify and create the item type.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class ServerItemClass : Elrevia.Delphi.ClassReference
		{
			public ServerItemClass ()
			{
				this.FInstanceTypeHandle=typeof(Elrevia.Vcl.TDdeServerItem).TypeHandle;
			}
			/// <summary>
			/// Running TDdeServerItem's class constructor here means that touching the class
			/// reference also triggers the DdeMan initialization chained from that constructor.
			/// </summary>
			static ServerItemClass ()
			{
				ct=new Elrevia.Vcl.TDdeServerItem.ServerItemClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TDdeServerItem).TypeHandle);
			}
			/// <summary>
			/// Builds a new item by passing AOwner straight to the public constructor. The result
			/// is typed as object, so the caller must cast it.
			/// </summary>
			public virtual object CreateInstance (System.ComponentModel.Component AOwner)
			{
				object __result;
				__result=(object)new Elrevia.Vcl.TDdeServerItem(AOwner);
				return __result;
			}
			/// <summary>
			/// Delegates registry registration or removal to TComponentHelper, with this class
			/// reference as the subject.
			/// </summary>
			protected internal virtual void UpdateRegistry (bool Register, [In] string ClassID, [In] string ProgID)
			{
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		/// <summary>
		/// Forces DdeMan's class constructor to run before first use, because ValueChanged and
		/// CopyToClipboard both read DdeMan.ddeMgr.
		/// </summary>
		static TDdeServerItem ()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DdeMan).TypeHandle);
		}
		/// <summary>
		/// Format code exposed read-only through Fmt. The constructor, SetText and SetLines each
		/// set it to 1, and no member of this class assigns any other value.
		/// </summary>
		protected internal int FFmt;
		/// <summary>
		/// Optional link to a conversation component whose Name becomes the DDE topic. Notification
		/// clears it when that component is removed.
		/// </summary>
		protected internal Elrevia.Vcl.TDdeServerConv FServerConv;
		protected internal Elrevia.Vcl.TStrings FLines;
		/// <summary>
		/// Single-slot handlers rather than multicast lists: each holds at most one delegate, which
		/// the event accessors below replace or clear.
		/// </summary>
		protected internal Elrevia.Vcl.TNotifyEvent FOnChange;
		protected internal Elrevia.Vcl.TNotifyEvent FOnPokeData;
		/// <summary>
		/// Guards Dispose so that the list is freed and the base component is disposed at most
		/// once.
		/// </summary>
		private bool Disposed_;
		[System.ComponentModel.Browsable(false)]
		public int Fmt
		{
			get
			{
				int result;
				result=FFmt;
				return result;
			}
		}
		/// <summary>
		/// Fires OnChange first, then posts the change. For example, with a conversation named
		/// "Conv1" and this item named "Item1", it posts ("Conv1", "Item1"). With no conversation
		/// and an owner form captioned "Main", it posts ("Main", "Item1"). When the owner is null
		/// or not a TForm, only OnChange runs.
		/// </summary>
		internal void ValueChanged ()
		{
			if ((object)FOnChange!=(object)null)
			{
				FOnChange(this);
			}
			if (FServerConv!=null)
			{
				Elrevia.Vcl.Units.DdeMan.ddeMgr.PostDataChange(FServerConv.Name, this.Name);
			}
			else
			{
				if (Elrevia.Vcl.TComponentHelper.get_Owner(this)!=null)
				{
					if ((object)Elrevia.Vcl.TComponentHelper.get_Owner(this) is TForm)
					{
						Elrevia.Vcl.Units.DdeMan.ddeMgr.PostDataChange(((object)Elrevia.Vcl.TComponentHelper.get_Owner(this) as TForm).Caption, this.Name);
					}
				}
			}
		}
		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TDdeServerConv ServerConv
		{
			get
			{
				Elrevia.Vcl.TDdeServerConv result;
				result=FServerConv;
				return result;
			}
			// Goes through SetServerConv so that the free notification is registered along with
			// the reference.
			set
			{
				SetServerConv(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string Text
		{
			get
			{
				string result;
				result=GetText();
				return result;
			}
			[param: In]
			set
			{
				SetText(value);
			}
		}
		/// <summary>
		/// Returns only the first line. For example, if Lines holds ["a", "b"], Text returns "a".
		/// An empty list yields an empty string.
		/// </summary>
		protected internal string GetText ()
		{
			string result;
			if (FLines.Count>0)
				result=FLines[0];
			else
				result="";
			return result;
		}
		/// <summary>
		/// Replaces the whole list with exactly one line and always calls ValueChanged, even when
		/// the new text equals the old. SetLines, by contrast, skips unchanged text.
		/// </summary>
		protected internal void SetText ([In] string Item)
		{
			FFmt=1;
			FLines.Clear();
			FLines.Add(Item);
			ValueChanged();
		}
		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TStrings Lines
		{
			get
			{
				Elrevia.Vcl.TStrings result;
				result=FLines;
				return result;
			}
			set
			{
				SetLines(value);
			}
		}
		/// <summary>
		/// Compares the full multi-line Text of both lists and does nothing when AnsiCompareStr
		/// returns 0. Value must be non-null, because its Text is read first. FLines itself is
		/// never replaced, so a list obtained earlier from the Lines getter remains the live one.
		/// </summary>
		protected internal void SetLines (Elrevia.Vcl.TStrings Value)
		{
			if (Elrevia.Vcl.Units.SysUtils.AnsiCompareStr(Value.Text, FLines.Text)!=0)
			{
				FFmt=1;
				FLines.Assign(Value);
				ValueChanged();
			}
		}
		/// <summary>
		/// With a non-null conversation, FreeNotification asks it to notify this item on removal,
		/// which lets Notification null the field. Passing null clears the link, and topics then
		/// fall back to the owner form's caption.
		/// </summary>
		protected internal void SetServerConv (Elrevia.Vcl.TDdeServerConv SConv)
		{
			FServerConv=SConv;
			if (SConv!=null)
				SConv.FreeNotification(this);
		}
		/// <summary>
		/// Runs the helper's base bookkeeping first, then drops the conversation reference only on
		/// opRemove of that exact component. object.Equals also copes with FServerConv being null.
		/// </summary>
		protected internal virtual void Notification (System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
			if (object.Equals(AComponent, FServerConv)&&Operation==Elrevia.Vcl.TOperation.opRemove)
				FServerConv=null;
		}
		/// <summary>
		/// This and the other explicit interface members forward to the protected virtual versions,
		/// so subclass overrides are also reached through the interface.
		/// </summary>
		void Elrevia.Vcl.IComponentLifecycle.Notification (System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		/// <summary>
		/// Runs the helper's Create with AOwner before the fields are set up. FLines exists only
		/// after this, and GetText, SetText and SetLines all depend on it.
		/// </summary>
		public TDdeServerItem (System.ComponentModel.Component AOwner)
		{
			Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
			FFmt=1;
			FLines=new Elrevia.Vcl.TStringList();
		}
		/// <summary>
		/// Frees the owned list before disposing the base component. The flag is set last, so any
		/// later call does nothing.
		/// </summary>
		public virtual void Dispose ()
		{
			if (!Disposed_)
			{
				FLines.Free();
				base.Dispose();
				Disposed_=true;
			}
		}
		/// <summary>
		/// Maps the DDE data handle to a pointer and byte count. If access fails, it returns 0 and
		/// changes nothing. On success it replaces the text, releases the data, notifies, fires
		/// OnPokeData and returns 0x8000.
		/// </summary>
		public int PokeData ([THandle] System.IntPtr Data)
		{
			int result;
			uint Size;
			System.IntPtr Handle;
			result=0;
			// Size is a byte count that includes any terminator. For example, "hello" sent with
			// one trailing NUL gives Size 6, and trimming leaves "hello".
			Handle=Elrevia.Vcl.Units.DDEml.DdeAccessData(Data, out Size);
			if (Handle!=System.IntPtr.Zero)
			{
				// The poked text replaces every line, and the Lines setter only reassigns and
				// raises ValueChanged when the new text differs from the current text under
				// AnsiCompareStr. The byte count comes from DdeAccessData, so the string is read
				// with that explicit length, and any trailing terminator characters are dropped.
				Lines.Text=System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Handle, (System.Int32)Size).TrimEnd('\x0');
				// Releases access only after PtrToStringAnsi has produced a managed string,
				// because the pointer is valid only between DdeAccessData and DdeUnaccessData.
				Elrevia.Vcl.Units.DDEml.DdeUnaccessData(Data);
				// Runs on every successful poke, so OnChange and the data-change post happen even
				// when the Lines setter found the text unchanged.
				ValueChanged();
				if ((object)FOnPokeData!=(object)null)
				{
					FOnPokeData(this);
				}
				result=0x8000;
			}
			return result;
		}
		/// <summary>
		/// Builds a link record of the form application name, NUL, topic, NUL, item name. For
		/// example, "App", "Conv1" and "Item1" give "App\0Conv1\0Item1". If there is no
		/// conversation and no owner, it returns before opening the clipboard.
		/// </summary>
		public void CopyToClipboard ()
		{
			string ClipRec=null;
			if (FServerConv!=null)
			{
				ClipRec=Elrevia.Vcl.Units.DdeMan.ddeMgr.AppName+'\x0'+FServerConv.Name+'\x0'+Name;
			}
			else
			{
				if (Elrevia.Vcl.TComponentHelper.get_Owner(this)==null)
					return;
				if ((object)Elrevia.Vcl.TComponentHelper.get_Owner(this) is TForm)
				{
					ClipRec=Elrevia.Vcl.Units.DdeMan.ddeMgr.AppName+'\x0'+((object)Elrevia.Vcl.TComponentHelper.get_Owner(this) as TForm).Caption+'\x0'+Name;
				}
			}
			// Opens the clipboard with a zero window handle. The finally block closes it even if
			// one of the writes throws.
			Elrevia.Vcl.Units.Windows.OpenClipboard((System.IntPtr) 0);
			try
			{
				// Writes only the first line, through the Text property, before writing the link
				// record in ddeMgr's link format.
				Elrevia.Vcl.Units.DdeMan.WriteTextToClipboard(Text, 1, 0x2002u);
				Elrevia.Vcl.Units.DdeMan.WriteTextToClipboard(ClipRec, Elrevia.Vcl.Units.DdeMan.ddeMgr.LinkClipFmt, 2u);
			}
			finally
			{
				Elrevia.Vcl.Units.Windows.CloseClipboard();
			}
		}
		/// <summary>
		/// Add stores only the given handler and replaces any earlier one, while remove clears the
		/// slot whatever handler is passed. Both are synchronized, which locks on this instance.
		/// </summary>
		public event Elrevia.Vcl.TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				set_OnChange(null);
			}
		}
		/// <summary>
		/// Public accessor pair behind OnChange, synchronized in the same way as the event
		/// accessors.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnChange ()
		{
			Elrevia.Vcl.TNotifyEvent result;
			result=FOnChange;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange (Elrevia.Vcl.TNotifyEvent Value)
		{
			FOnChange=Value;
		}
		/// <summary>
		/// Same single-slot replace and clear rules as OnChange, applied to the poke notification.
		/// </summary>
		public event Elrevia.Vcl.TNotifyEvent OnPokeData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPokeData(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				set_OnPokeData(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnPokeData ()
		{
			Elrevia.Vcl.TNotifyEvent result;
			result=FOnPokeData;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPokeData (Elrevia.Vcl.TNotifyEvent Value)
		{
			FOnPokeData=Value;
		}
		/// <summary>
		/// Fires only OnChange and posts no DDE data change, unlike ValueChanged.
		/// </summary>
		public virtual void Change ()
		{
			if ((object)FOnChange!=(object)null)
			{
				FOnChange(this);
			}
		}
		/// <summary>
		/// Name is stored by the helper. It is the DDE item name used by ValueChanged and
		/// CopyToClipboard, so renaming changes what clients must request.
		/// </summary>
		public string Name
		{
			[return: TComponentName]
			get
			{
				string result;
				result=GetName();
				return result;
			}
			[param: TComponentName]
			set
			{
				SetName(value);
			}
		}
		[return: TComponentName]
		protected internal string GetName ()
		{
			string result;
			result=Elrevia.Vcl.TComponentHelper.GetName(this);
			return result;
		}
		void Elrevia.Vcl.IComponentLifecycle.SetName (string NewName)
		{
			this.SetName(NewName);
		}
		protected internal virtual void SetName ([In][TComponentName] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// Reports whether Name is written when the component is saved, as decided by the helper.
		/// </summary>
		public bool stored_Name ()
		{
			bool result;
			result=Elrevia.Vcl.TComponentHelper.stored_Name(this);
			return result;
		}
		/// <summary>
		/// Tag holds an arbitrary object stored and returned by the helper.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[Variant]
		public object Tag
		{
			[return: Variant]
			get
			{
				object result;
				result=GetTag();
				return result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		[return: Variant]
		protected internal object GetTag ()
		{
			object result;
			result=Elrevia.Vcl.TComponentHelper.GetTag(this);
			return result;
		}
		protected internal void SetTag ([Variant]object Value)
		{
			Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
		}
		/// <summary>
		/// Renames through the helper's ChangeName path, separate from the virtual SetName path.
		/// </summary>
		protected internal void ChangeName ([In][TComponentName]string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
		}
		/// <summary>
		/// The persistence and lifecycle hooks from here on pass this instance to TComponentHelper
		/// and add no logic of their own.
		/// </summary>
		protected internal virtual void DefineProperties (Elrevia.Vcl.TFiler Filer)
		{
			Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}
		void Elrevia.Vcl.IPersistent.DefineProperties (Elrevia.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren (Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}
		void Elrevia.Vcl.IComponentLifecycle.GetChildren (Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual System.ComponentModel.Component GetChildOwner ()
		{
			System.ComponentModel.Component result;
			result=Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
			return result;
		}
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildOwner ()
		{
			System.ComponentModel.Component result;
			result=this.GetChildOwner();
			return result;
		}
		protected internal virtual System.ComponentModel.Component GetChildParent ()
		{
			System.ComponentModel.Component result;
			result=Elrevia.Vcl.TComponentHelper.GetChildParent(this);
			return result;
		}
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildParent ()
		{
			System.ComponentModel.Component result;
			result=this.GetChildParent();
			return result;
		}
		/// <summary>
		/// Returns the persistent owner as the helper reports it, typed as MarshalByRefObject.
		/// </summary>
		protected internal virtual System.MarshalByRefObject GetOwner ()
		{
			System.MarshalByRefObject result;
			result=Elrevia.Vcl.TComponentHelper.GetOwner(this);
			return result;
		}
		System.MarshalByRefObject Elrevia.Vcl.IPersistent.GetOwner ()
		{
			System.MarshalByRefObject result;
			result=this.GetOwner();
			return result;
		}
		protected internal Elrevia.Vcl.TComponentSite GetSiteObject ()
		{
			Elrevia.Vcl.TComponentSite result;
			result=Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
			return result;
		}
		/// <summary>
		/// Its signature matches the EventHandler pattern, so it can be attached to a Disposed
		/// event; the helper does the actual handling.
		/// </summary>
		protected internal void HandleDisposed (object Sender, System.EventArgs Args)
		{
			Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded ()
		{
			Elrevia.Vcl.TComponentHelper.Loaded(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.Loaded ()
		{
			this.Loaded();
		}
		protected internal virtual void PaletteCreated ()
		{
			Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.PaletteCreated ()
		{
			this.PaletteCreated();
		}
		protected internal virtual void ReadState (Elrevia.Vcl.TReader Reader)
		{
			Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
		}
		void Elrevia.Vcl.IComponentLifecycle.ReadState (Elrevia.Vcl.TReader Reader)
		{
			this.ReadState(Reader);
		}
		protected internal void SetAncestor (bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
		}
		/// <summary>
		/// SetChildren defaults to true, so designing state also propagates to children unless the
		/// caller passes false.
		/// </summary>
		protected internal void SetDesigning (bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline (bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance (bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder (System.ComponentModel.Component Child, int Order)
		{
			Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void Elrevia.Vcl.IComponentLifecycle.SetChildOrder (System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating ()
		{
			Elrevia.Vcl.TComponentHelper.Updating(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.Updating ()
		{
			this.Updating();
		}
		protected internal virtual void Updated ()
		{
			Elrevia.Vcl.TComponentHelper.Updated(this);
		}
		void Elrevia.Vcl.IComponentLifecycle.Updated ()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename (System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void Elrevia.Vcl.IComponentLifecycle.ValidateRename (System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer (System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}
		void Elrevia.Vcl.IComponentLifecycle.ValidateContainer (System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert (System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}
		void Elrevia.Vcl.IComponentLifecycle.ValidateInsert (System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState (Elrevia.Vcl.TWriter Writer)
		{
			Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
		}
		void Elrevia.Vcl.IComponentLifecycle.WriteState (Elrevia.Vcl.TWriter Writer)
		{
			this.WriteState(Writer);
		}
		/// <summary>
		/// Public component operations below pass this item as the first argument to
		/// TComponentHelper and return its result unchanged.
		/// </summary>
		public void DestroyComponents ()
		{
			Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
		}
		public void Destroying ()
		{
			Elrevia.Vcl.TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction (Elrevia.Vcl.TBasicAction Action)
		{
			bool result;
			result=Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
			return result;
		}
		public System.ComponentModel.Component FindComponent ([In]string AName)
		{
			System.ComponentModel.Component result;
			result=Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
			return result;
		}
		public void FreeNotification (System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification (System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public Elrevia.Vcl.TComponentEnumerator GetEnumerator ()
		{
			Elrevia.Vcl.TComponentEnumerator result;
			result=Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
			return result;
		}
		public virtual System.ComponentModel.Component GetParentComponent ()
		{
			System.ComponentModel.Component result;
			result=Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
			return result;
		}
		public virtual string GetNamePath ()
		{
			string result;
			result=Elrevia.Vcl.TComponentHelper.GetNamePath(this);
			return result;
		}
		public virtual bool HasParent ()
		{
			bool result;
			result=Elrevia.Vcl.TComponentHelper.HasParent(this);
			return result;
		}
		public void InsertComponent (System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent (System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}
		public virtual void SetParentComponent (System.ComponentModel.Component Value)
		{
			Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent (bool IsSubComponent)
		{
			Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction (Elrevia.Vcl.TBasicAction Action)
		{
			bool result;
			result=Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
			return result;
		}
		public bool IsImplementorOf ([In][IInterface] object I)
		{
			bool result;
			result=Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
			return result;
		}
		public bool ReferenceInterface ([In][IInterface] object I, Elrevia.Vcl.TOperation Operation)
		{
			bool result;
			result=Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
			return result;
		}
		/// <summary>
		/// The static wrappers take the target component explicitly instead of using this instance.
		/// </summary>
		public static void ChangeComponentName (System.ComponentModel.Component Instance, [In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent (System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Assignment goes through TPersistentHelper in both directions, from source to this item
		/// and from this item to Dest.
		/// </summary>
		protected internal virtual void AssignTo (System.MarshalByRefObject Dest)
		{
			Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}
		void Elrevia.Vcl.IPersistent.AssignTo (System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		public virtual void Assign (System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
		}
		public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner ()
		{
			Elrevia.Vcl.IDesignerNotify result;
			result=Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		/// <summary>
		/// Free and ClassType delegate to TObjectHelper with this instance.
		/// </summary>
		public void Free ()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType ()
		{
			Elrevia.Delphi.ClassReference result;
			result=Elrevia.Delphi.TObjectHelper.ClassType(this);
			return result;
		}
		/// <summary>
		/// These class-level methods take the class reference as Self and cast it to the
		/// ClassReference base type that TObjectHelper expects.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName (TDdeServerItem.ServerItemClass Self)
		{
			string result;
			result=Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference) Self);
			return result;
		}
		[TMethod(4u)]
		public static bool ClassNameIs (TDdeServerItem.ServerItemClass Self, [In] string Name)
		{
			bool result;
			result=Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
			return result;
		}
		[TMethod(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent (TDdeServerItem.ServerItemClass Self)
		{
			Elrevia.Delphi.ClassReference result;
			result=Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
			return result;
		}
		[TMethod(4u)]
		public static System.Type ClassInfo (TDdeServerItem.ServerItemClass Self)
		{
			System.Type result;
			result=Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
			return result;
		}
		[TMethod(4u)]
		public static bool InheritsFrom (TDdeServerItem.ServerItemClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool result;
			result=Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
			return result;
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress (TDdeServerItem.ServerItemClass Self, [In] string AName)
		{
			System.Reflection.MemberInfo result;
			result=Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
			return result;
		}
		[TMethod(4u)]
		public static string MethodName (TDdeServerItem.ServerItemClass Self, System.Reflection.MemberInfo ACode)
		{
			string result;
			result=Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
			return result;
		}
		/// <summary>
		/// Field lookup by name and message dispatch are delegated to TObjectHelper. Dispatch
		/// passes Message by reference, so the helper may replace it.
		/// </summary>
		public object FieldAddress ([In]string AName)
		{
			object result;
			result=Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch (ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	} /* TDdeServerItem */

} /* Elrevia.Vcl */
