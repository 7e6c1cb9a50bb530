/*
 * Publishes one named DDE item's value as a list of text lines and tells the DDE manager each time
 * that value is rewritten. The Text setter, the Lines setter and PokeData all rewrite FLines and
 * then go through ValueChanged. ValueChanged raises OnChange and calls Unit.ddeMgr.Update, taking
 * the topic from the linked server conversation or, failing that, from the owning form's caption.
 * CopyToClipboard puts the value on the clipboard together with a link string built from the same
 * application, topic and item names. The conversation link stays valid through FreeNotification
 * paired with Notification. Most other members forward to TComponentHelper, TPersistentHelper or
 * TObjectHelper, and a nested class-reference type stands for the class itself.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using System.ComponentModel;

namespace Elrevia.Vcl.DdeMan
{
    [System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
    public class TDdeServerItem : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper
    {
        /// <summary>
        /// Holds the item's value, one string per line, and is created in the constructor and freed
        /// in Dispose. It is never replaced afterwards: the Lines setter hands the new list to
        /// Assign on this same list rather than storing it.
        /// </summary>
        private Elrevia.Vcl.Classes.TStrings FLines;
        /// <summary>
        /// Optional conversation whose name becomes the topic for this item; while it is null, the
        /// owning form's caption is used instead. Notification clears it when that conversation is
        /// removed.
        /// </summary>
        private TDdeServerConv FServerConv;
        /// <summary>
        /// Each event field holds at most one handler, because the event accessors below overwrite
        /// rather than combine.
        /// </summary>
        private Elrevia.Vcl.Classes.TNotifyEvent FOnChange;
        private Elrevia.Vcl.Classes.TNotifyEvent FOnPokeData;
        /// <summary>
        /// Clipboard format of the value. The constructor, SetText and SetLines set it to 1, but
        /// PokeData leaves it as it was.
        /// </summary>
        private int FFmt;
        /// <summary>
        /// Set after the first Dispose so that later calls skip freeing FLines a second time.
        /// </summary>
        private bool Disposed_;

        /// <summary>
        /// Runs Unit's static constructor before any instance exists, so whatever it prepares is in
        /// place before ValueChanged or CopyToClipboard reads Unit.ddeMgr.
        /// </summary>
        static TDdeServerItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Registers with AOwner through TComponentHelper before the item's own fields are set. A
        /// new item has no conversation and an empty list, so Text reads as "".
        /// </summary>
        public TDdeServerItem(System.ComponentModel.Component AOwner)
        {
            Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);

            FFmt = 1; //CF_TEXT
            FLines = new Elrevia.Vcl.Classes.TStringList();
        }
        /// <summary>
        /// Frees the lines and then disposes the base component; the Disposed_ flag turns any
        /// repeated call into a no-op.
        /// </summary>
        public virtual void Dispose()
        {

            if (!Disposed_)
            {

                FLines.Free();
                base.Dispose();
            
                Disposed_ = true;
            };
        }

        /// <summary>
        /// Shared path after every value write: the OnChange handler runs first, then the manager
        /// update. For example, with ServerConv named Conv1 and this item named Item1 it calls
        /// Update("Conv1", "Item1"). With no conversation and an owning form captioned Main it
        /// calls Update("Main", "Item1"). With neither, only OnChange runs.
        /// </summary>
        internal void ValueChanged()
        {
            if (FOnChange != null) FOnChange(this);
            if (FServerConv != null)
                Unit.ddeMgr.Update(Elrevia.Vcl.Classes.TComponentHelper.get_Name(FServerConv), Name);
            else if (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) != null && Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) is Elrevia.Vcl.Forms.TForm)
                Unit.ddeMgr.Update((Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) as Elrevia.Vcl.Forms.TForm).Caption, Name);
        }

        /// <summary>
        /// Accepts data poked into the item, where Data is a DDE data handle. It returns DDE_FACK
        /// after the lines are replaced. When DdeAccessData yields a null pointer it returns 0, and
        /// the lines, the manager and both events are left untouched.
        /// </summary>
        public int PokeData(int Data)
        {
            int Result = 0;
            uint Size;
            // Size receives the byte count of the data behind the handle, which bounds the string
            // read below.
            IntPtr Ptr = Elrevia.Vcl.DDEml.Unit.DdeAccessData(Data, out Size);
            if (Ptr != IntPtr.Zero)
            {
                // The Size bytes are read as ANSI text into Lines, less any trailing terminator.
                // This replaces every line and, unlike SetText and SetLines, leaves FFmt unchanged.
                Lines.Text = Marshal.PtrToStringAnsi(Ptr, (int)Size).TrimEnd('\0');
                // Releases the handle's data right after the string is copied out, before any
                // handler is run by ValueChanged or OnPokeData.
                Elrevia.Vcl.DDEml.Unit.DdeUnaccessData(Data);
                ValueChanged();
                // OnPokeData fires after OnChange and the manager update, so its handler sees the
                // value that has already been published.
                if (FOnPokeData != null) FOnPokeData(this);
                // Acknowledgement is returned only on this path, after the value has been stored.
                Result = Elrevia.Vcl.DDEml.Unit.DDE_FACK;
            }
            return Result;
        }

        /// <summary>
        /// Places the item's text and a link descriptor on the clipboard. The descriptor is the
        /// application name, topic and item joined by NUL characters. For example, application Srv,
        /// conversation Conv1 and item Item1 give "Srv\0Conv1\0Item1". The topic is chosen the same
        /// way as in ValueChanged.
        /// </summary>
        public void CopyToClipboard()
        {
            string Item = null;
            if (FServerConv != null)
                Item = Unit.ddeMgr.AppName + '\x00' +
              Elrevia.Vcl.Classes.TComponentHelper.get_Name(FServerConv) + '\x00' + Name;
            else
            {
                // With neither a conversation nor an owner the method returns here, before the
                // clipboard is opened.
                if (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) == null) return;
                if (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) is Elrevia.Vcl.Forms.TForm)
                    Item = Unit.ddeMgr.AppName + '\x00' +
                      (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) as Elrevia.Vcl.Forms.TForm).Caption + '\x00' + Name;
            }
            Elrevia.Vcl.Windows.Unit.OpenClipboard(0);
            // Text, meaning the first line only, goes out in format 1, the value the constructor
            // marks as CF_TEXT. The link string goes out in the manager's LinkClipFmt.
            try
            {
                // GMEM_MOVEABLE | GMEM_DDESHARE
                Unit.CopyAsXChars(Text, 1, 0x2002u);
                // GMEM_MOVEABLE
                Unit.CopyAsXChars(Item, Unit.ddeMgr.LinkClipFmt, 2u);
            }
            finally
            {
                // Runs in finally, so the clipboard is closed even when a copy throws.
                Elrevia.Vcl.Windows.Unit.CloseClipboard();
            }
        }

        /// <summary>
        /// Raises only OnChange. Unlike ValueChanged, it never calls Unit.ddeMgr.Update.
        /// </summary>
        public virtual void Change()
        {
            if (FOnChange != null) FOnChange(this);
        }

        /// <summary>
        /// Read-only view of FFmt; it changes only as a side effect of writing Text or Lines.
        /// </summary>
        [Browsable(false)]
        public int Fmt
        {
            get { return FFmt; }
        }

        [Browsable(true)]
        public TDdeServerConv ServerConv
        {
            get { return FServerConv; }
            set { SetServerConv(value); }
        }

        /// <summary>
        /// Reads and writes only the first line. Reading returns Lines[0], or "" when the list is
        /// empty. Writing discards every other line and always fires ValueChanged.
        /// </summary>
        [Browsable(true)]
        public string Text
        {
            get { return GetText(); }
            set { SetText(value); }
        }

        /// <summary>
        /// Reading returns the live list itself. Writing goes through SetLines, which ignores
        /// content equal to the current text.
        /// </summary>
        [Browsable(true)]
        public Elrevia.Vcl.Classes.TStrings Lines
        {
            get { return FLines; }
            set { SetLines(value); }
        }

        /// <summary>
        /// Synchronized makes each accessor lock on this instance, so reading and writing a handler
        /// slot are serialized per item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// Holds a single handler: add overwrites any earlier one, and remove clears the slot only
        /// when the given delegate equals the current one. For example, adding A and then B leaves
        /// only B, and removing A afterwards changes nothing.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnChange(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnChange(), value)) set_OnChange(null); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnPokeData()
        {
            return FOnPokeData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnPokeData(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            FOnPokeData = Value;
        }

        /// <summary>
        /// Follows the same single-handler rules as OnChange: add replaces the handler, and remove
        /// clears it only on a match.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnPokeData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnPokeData(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnPokeData(), value)) set_OnPokeData(null); }
        }

        /// <summary>
        /// Stores the conversation and asks it to call Notification on this item when it is
        /// removed, so FServerConv is reset instead of pointing at a removed conversation. Passing
        /// null just clears the link.
        /// </summary>
        protected internal void SetServerConv(TDdeServerConv SConv)
        {
            FServerConv = SConv;
            if (SConv != null) SConv.FreeNotification(this);
        }

        /// <summary>
        /// Lets TComponentHelper handle the notice first. The conversation link is then dropped
        /// only when the removed component is the current conversation; other components or
        /// operations leave it in place.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
            if (AComponent == FServerConv && Operation == TOperation.opRemove) FServerConv = null;
        }

        /// <summary>
        /// Explicit interface members like this forward to the protected virtual ones, so an
        /// override in a subclass is also reached through IVclComponent or IPersistentHelper.
        /// </summary>
        void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        /// <summary>
        /// Returns the first line only, and "" for an empty list, never null from an empty list.
        /// </summary>
        protected internal string GetText()
        {
            if (FLines.Count > 0)
                return FLines[0];
            else return "";
        }

        /// <summary>
        /// Replaces every line with the single Item and resets FFmt to 1. It fires ValueChanged
        /// every time, even when Item equals the current text, unlike SetLines.
        /// </summary>
        protected internal void SetText(string Item)
        {
            FFmt = 1;
            FLines.Clear();
            FLines.Add(Item);
            ValueChanged();
        }

        /// <summary>
        /// Compares the whole joined texts with WideCompareStr and does nothing when they are
        /// equal. Assigning lines "a","b" over an identical "a","b" therefore neither resets FFmt
        /// nor fires ValueChanged.
        /// </summary>
        protected internal void SetLines(Elrevia.Vcl.Classes.TStrings Value)
        {
            if (Elrevia.Vcl.Units.SysUtils.WideCompareStr(Value.Text, FLines.Text) != 0)
            {
                FFmt = 1;
                FLines.Assign(Value);
                ValueChanged();
            }
        }

        protected internal string GetName()
        {
            return Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
        }

        /// <summary>
        /// The name is the item part passed to Update and used in the clipboard link. Renaming does
        /// not call ValueChanged, so the manager is not told about a new name.
        /// </summary>
        public string Name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        void Elrevia.Vcl.Classes.IVclComponent.set_Name(string NewName)
        {
            SetName(NewName);
        }

        protected internal virtual void SetName(string NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetName(this, NewName);
        }

        void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Whether Name is written when the component is saved is decided wholly by
        /// TComponentHelper.stored_Name.
        /// </summary>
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
        /// Tag storage is left entirely to TComponentHelper; this class adds no rules of its own.
        /// </summary>
        [Browsable(true)]
        [Elrevia.Vcl.Variant]
        public object Tag
        {
            [return: Elrevia.Vcl.Variant]
            get { return GetTag(); }
            [param: Elrevia.Vcl.Variant]
            set { SetTag(value); }
        }

        protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName(string NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Streaming hooks such as this one, ReadState and WriteState add nothing of their own; the
        /// item's Lines and ServerConv are handled wherever the helper deals with published
        /// properties.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
        {
            Elrevia.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            Elrevia.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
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
            Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Loaded does not call ValueChanged, so values read in while streaming do not reach the
        /// manager until the next write.
        /// </summary>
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
            Elrevia.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, bool SetChildren = true)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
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

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer)
        {
            Elrevia.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
        }

        void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// The public component members from here on forward unchanged to TComponentHelper, with
        /// this item as the first argument.
        /// </summary>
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
            return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent(string AName)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
        }

        /// <summary>
        /// Calling this item's FreeNotification asks to be told when this item goes away; it is the
        /// mirror of the SConv.FreeNotification call in SetServerConv.
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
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
            Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf(object I)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface(object I, TOperation Operation)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(System.ComponentModel.Component Instance, string NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo copy through TPersistentHelper and do not touch FLines, FFmt or
        /// ValueChanged here.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
        }

        public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
        {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Release goes through TObjectHelper.Free, not through Dispose directly.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These class-level methods take the class reference as Self instead of an instance, so
        /// they can be called before any item exists.
        /// </summary>
        public static string ClassName(TDdeServerItemClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TDdeServerItemClassType Self, string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        public static Elrevia.Delphi.ClassReference ClassParent(TDdeServerItemClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(TDdeServerItemClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TDdeServerItemClassType Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TDdeServerItemClassType Self, string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TDdeServerItemClassType Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Class reference for TDdeServerItem: it has one shared Instance, NewInstance builds items
        /// with a given owner, and its constructor records TDdeServerItem's type handle in
        /// FInstanceTypeHandle.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TDdeServerItemClassType : Elrevia.Delphi.ClassReference
        {
            public static TDdeServerItemClassType Instance;

            /// <summary>
            /// Creates Instance first, then runs TDdeServerItem's static constructor, which in turn
            /// runs Unit's. Touching the class reference therefore also prepares what the item type
            /// depends on.
            /// </summary>
            static TDdeServerItemClassType()
            {
                Instance = new TDdeServerItemClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeServerItem).TypeHandle);
            }
            protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
            {
                Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
            /// <summary>
            /// Always builds a TDdeServerItem through the public constructor with AOwner and
            /// returns it typed as object.
            /// </summary>
            public virtual object NewInstance(System.ComponentModel.Component AOwner)
            {
                return new Elrevia.Vcl.DdeMan.TDdeServerItem(AOwner);
            }
            /// <summary>
            /// Records the instance type handle so that code using the class reference can tell
            /// which type it stands for.
            /// </summary>
            public TDdeServerItemClassType()
            {
                FInstanceTypeHandle = typeof(TDdeServerItem).TypeHandle;
            }
        };



    };

}
