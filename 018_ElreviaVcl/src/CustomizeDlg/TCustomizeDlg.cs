/*
 * Wraps a customize form behind a non-visual component that holds an action manager and a
 * stay-on-top flag. Show calls SetupDlg, which throws when no manager is set. SetupDlg creates the
 * TCustomizeFrm once, keeps it in jl, then pushes the manager, the first category, the OnShow
 * handler and the form style into it before the form appears. Free notifications tie the dialog to
 * the manager and the form: losing the manager closes the form and clears the reference, and
 * losing the form clears jl and fires OnClose. Most other members forward to TComponentHelper,
 * TPersistentHelper or TObjectHelper with this instance.
 */
namespace Elrevia.Vcl.CustomizeDlg
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnMan;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Forms;

    /// <summary>
    /// Represents the Elrevia.Vcl.CustomizeDlg.TCustomizeDlg class.
    /// </summary>
    [System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
    public partial class TCustomizeDlg : System.ComponentModel.Component, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class df : Elrevia.Delphi.ClassReference
        {

            /// <summary>
            /// Class reference for TCustomizeDlg. It sets no FClassParent and offers factories both
            /// with and without an owner.
            /// </summary>
            public df()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg).TypeHandle;
            }

            static df()
            {
                // mq is stored first. TCustomizeDlg's static constructor then runs, and it in turn
                // runs CustomizeDlg.Unit's static constructor.
                Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df.mq = new Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg).TypeHandle);
            }

            /// <summary>
            /// Passes the reference object itself, not a dialog instance, together with the three
            /// arguments unchanged, to TComponentHelper.UpdateRegistry.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In()] System.String ClassID, [System.Runtime.InteropServices.In()] System.String ProgID)
            {
                Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Goes through the owner constructor, so the new dialog is set up by
                // TComponentHelper.Create.
                return new TCustomizeDlg(AOwner);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TCustomizeDlg();
            }
        }

        /// <summary>
        /// Stores the flag in jm and applies it to the form at once if a form exists. While jl is
        /// null the flag waits until SetupDlg sets FormStyle from jm. Example: setting StayOnTop to
        /// true before the first Show leaves jl null here, and SetupDlg later picks fsStayOnTop.
        /// </summary>
        internal void SetStayOnTop([System.Runtime.InteropServices.In()] bool Value)
        {
            this.jm = Value;
            if (this.jl != null)
            {
                if (Value)
                    this.jl.FormStyle = Elrevia.Vcl.Forms.TFormStyle.fsStayOnTop;
                else
                    this.jl.FormStyle = Elrevia.Vcl.Forms.TFormStyle.fsNormal;

            }
        }

        /// <summary>
        /// Assigning the current manager again does nothing. Otherwise the old manager stops
        /// notifying this dialog and the new one starts, so Notification always tracks the current
        /// manager. Example: going from A to B gives A a RemoveFreeNotification, sets jo to B, then
        /// gives B a FreeNotification. Setting null only unregisters the old manager.
        /// </summary>
        internal void SetActionManager([System.Runtime.InteropServices.In()] Elrevia.Vcl.ActnMan.TCustomActionManager Value)
        {
            if (!object.Equals(this.jo, Value))
            {
                if (this.jo != null)
                    Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this.jo, this);

                this.jo = Value;
                if (this.jo != null)
                    Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this.jo, this);
            }
        }

        /// <summary>
        /// Runs the base helper first and then acts only on opRemove. Losing the manager closes any
        /// form before jo is cleared, because SetupDlg gave the form that manager. Losing the form
        /// clears jl, so the next Show builds a new one, and then OnClose fires with this dialog as
        /// sender.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
        {
            Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);

            if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove)
            {
                if (object.Equals(AComponent, this.jo))
                {
                    if (this.jl != null)
                        this.jl.Close();

                    this.jo = null;
                }
                if (object.Equals(AComponent, this.jl))
                {
                    this.jl = null;
                    if (this.jn != null)
                        this.jn(this);

                }
            }
        }

        /// <summary>
        /// The explicit interface members route to the protected virtual methods, so a subclass
        /// override also runs when callers go through IVclComponent or IPersistentHelper.
        /// </summary>
        void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        /// <summary>
        /// Can be called again and again. The form is created only once, but every call reapplies
        /// the manager, category, OnShow handler and style, so property changes made between calls
        /// reach the form on the next Show.
        /// </summary>
        protected internal virtual void SetupDlg()
        {
            // Throws before any form is created, with the resource string
            // SErrorActionManagerNotAssigned, so a dialog with no manager never builds or shows a
            // form.
            if (this.jo == null)
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString((typeof(Elrevia.Vcl.Consts.Unit)), "Elrevia.Vcl.Consts:SErrorActionManagerNotAssigned"));

            // The form is built with this dialog as its constructor argument and kept in jl for
            // later calls and for the removal check in Notification.
            if (this.jl == null)
                this.jl = new TCustomizeFrm(this);

            Elrevia.Vcl.CustomizeDlg.TCustomizeFrm theFrm = jl;

            // The manager is assigned to the form before CatList is read, so the count below sees
            // the list as it stands after the assignment.
            this.jl.ActionManager = this.ActionManager;
            // An empty category list leaves ItemIndex unchanged; otherwise the first category is
            // selected on every setup.
            if (this.jl.CatList.Items.Count > 0)
                this.jl.CatList.ItemIndex = 0;
            // Copies the dialog's current OnShow handler, field b, onto the form and replaces any
            // earlier one; a null handler is copied too.
            theFrm.set_OnShow(this.b);
            if (this.jm)
                theFrm.FormStyle = Elrevia.Vcl.Forms.TFormStyle.fsStayOnTop;
            else
                theFrm.FormStyle = Elrevia.Vcl.Forms.TFormStyle.fsNormal;

        }

        /// <summary>
        /// If SetupDlg throws, jl.Show is never reached. Repeated calls reuse the same form until a
        /// removal notification clears jl.
        /// </summary>
        public void Show()
        {
            this.SetupDlg();
            this.jl.Show();

        }

        /// <summary>
        /// Null before the first Show or SetupDlg, and null again after the form's removal
        /// notification.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.CustomizeDlg.TCustomizeFrm CustomizeForm
        {
            get
            {
                return this.jl;
            }
        }

        /// <summary>
        /// Writes go through SetActionManager, so free-notification registration always follows the
        /// stored value.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public Elrevia.Vcl.ActnMan.TCustomActionManager ActionManager
        {
            get
            {
                return this.jo;
            }

            [param: System.Runtime.InteropServices.In()]
            set
            {
                this.SetActionManager(value);
            }
        }

        /// <summary>
        /// Writes go through SetStayOnTop, so an existing form changes style at once instead of
        /// waiting for the next Show.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool StayOnTop
        {
            get
            {
                return this.jm;
            }

            [param: System.Runtime.InteropServices.In()]
            set
            {
                this.SetStayOnTop(value);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so the get, set, add and remove members for the
        /// handler don't run at the same time as one another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnClose()
        {
            return this.jn;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClose(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            this.jn = Value;
        }

        /// <summary>
        /// Holds a single handler, not a list: add replaces whatever is stored, and remove clears
        /// it only when the given delegate equals the stored one. Example: add h1, add h2, then
        /// remove h1 leaves h2 in place; removing h2 then leaves null.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnClose
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnClose(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnClose() == value)
                    this.set_OnClose(null);

            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnShow()
        {
            return this.b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnShow(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            this.b = Value;
        }

        /// <summary>
        /// Follows the same single-handler rules as OnClose. The stored handler reaches the form
        /// only when SetupDlg next runs, so changing it while the form is open has no effect until
        /// the next Show.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnShow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnShow(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnShow() == value)
                    this.set_OnShow(null);

            }
        }

        /// <summary>
        /// Unlike SetName, this getter is not virtual; the name is read through TComponentHelper
        /// rather than from a field of this class.
        /// </summary>
        [return: Elrevia.Vcl.Classes.TComponentName()]
        protected internal string GetName()
        {
            return Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Classes.TComponentName()]
        public string get_Name()
        {
            return this.GetName();
        }

        protected internal virtual void SetName([System.Runtime.InteropServices.In()] [Elrevia.Vcl.Classes.TComponentName()] string NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetName(this, NewName);
        }

        void Elrevia.Vcl.Classes.IVclComponent.SetName(System.String NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Goes through the virtual SetName, so a subclass override also applies when the name is
        /// set through this accessor.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([System.Runtime.InteropServices.In()] [Elrevia.Vcl.Classes.TComponentName()] string NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Whether the name is stored when streaming is decided entirely by
        /// TComponentHelper.stored_Name.
        /// </summary>
        public bool stored_Name()
        {
            return Elrevia.Vcl.Classes.TComponentHelper.stored_Name(this);
        }

        [return: Elrevia.Vcl.Variant()]
        protected internal object GetTag()
        {
            return Elrevia.Vcl.Classes.TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Reads and writes both go through TComponentHelper, so no field of this class holds the
        /// value.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [Elrevia.Vcl.Variant()]
        public object Tag
        {
            [return: Elrevia.Vcl.Variant()]
            get
            {
                return this.GetTag();
            }

            [param: Elrevia.Vcl.Variant()]
            set
            {
                this.SetTag(value);
            }
        }

        protected internal void SetTag([Elrevia.Vcl.Variant()] object Value)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// Unlike SetName, ChangeName is not virtual and is not reached through IVclComponent; both
        /// forward to TComponentHelper.
        /// </summary>
        protected internal void ChangeName([System.Runtime.InteropServices.In()] [Elrevia.Vcl.Classes.TComponentName()] string NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
        }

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

        /// <summary>
        /// SetChildren carries a DefaultParameterValue of true; both flags are passed unchanged to
        /// TComponentHelper.SetDesigning.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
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

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In()] System.String CurName, [System.Runtime.InteropServices.In()] System.String NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, System.String CurName, System.String NewName)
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
        /// All setup for the owned dialog is done by TComponentHelper.Create; this constructor adds
        /// nothing of its own.
        /// </summary>
        public TCustomizeDlg(System.ComponentModel.Component AOwner)
        {
            Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);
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
            return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In()] System.String AName)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
        }

        /// <summary>
        /// Same argument order as the calls in SetActionManager: the component asked to notify
        /// comes first, and the one to be told comes second.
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

        public virtual System.String GetNamePath()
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

        public bool IsImplementorOf([System.Runtime.InteropServices.In()] object I)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([System.Runtime.InteropServices.In()] object I, Elrevia.Vcl.Classes.TOperation Operation)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In()] string NewName)
        {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Assign and AssignTo both forward to TPersistentHelper with this dialog as the first
        /// argument.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
        }

        public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
        {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Freeing is left to TObjectHelper.Free; this method does not touch jl or jo itself.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class-level members take the df reference as Self, so they can be called with
        /// TCustomizeDlg.df.mq and need no dialog instance.
        /// </summary>
        public static System.String ClassName(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df Self, [System.Runtime.InteropServices.In()] System.String Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df Self, [System.Runtime.InteropServices.In()] System.String AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static System.String MethodName(Elrevia.Vcl.CustomizeDlg.TCustomizeDlg.df Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In()] System.String AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TCustomizeDlg()
        {
            // Runs CustomizeDlg.Unit's static constructor before any TCustomizeDlg member is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CustomizeDlg.Unit).TypeHandle);
        }

        /// <summary>
        /// Has an empty body, so unlike the owner constructor it does not call
        /// TComponentHelper.Create.
        /// </summary>
        public TCustomizeDlg()
        {
        }
    }
}
