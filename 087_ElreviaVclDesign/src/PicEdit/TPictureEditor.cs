/*
 * A non-visual component that edits a picture through a modal dialog. The constructor creates the
 * editor's own picture and a dialog owned by this component. Execute loads the dialog from that
 * picture, takes the file dialogs' extension and filter from GraphicClass, shows the dialog, and
 * copies the result back only on acceptance. The type derives from System.ComponentModel.Component
 * rather than from a VCL component, so nearly every other member passes this instance to
 * TComponentHelper, TPersistentHelper or TObjectHelper, and the explicit interface members forward
 * to the virtual ones.
 */
namespace Elrevia.Vcl.Design.PicEdit {
    public partial class TPictureEditor : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.Classes.IVclComponent,
        Elrevia.Vcl.Classes.IPersistentHelper {

        /// <summary>
        /// Assigns into the existing picture instead of replacing the field. The editor keeps the
        /// picture it created and later frees, and the caller keeps ownership of the object it
        /// passed in.
        /// </summary>
        internal void SetPicture(Elrevia.Vcl.Graphics.TPicture value) {
            eq.Assign((System.MarshalByRefObject) value);
        }

        /// <summary>
        /// TComponentHelper.Create receives this instance and the owner before any field is set.
        /// The picture is then created, followed by the dialog, which gets this component as its
        /// owner.
        /// </summary>
        public TPictureEditor(System.ComponentModel.Component AOwner) {
            Elrevia.Vcl.Classes.TComponentHelper.Create((System.ComponentModel.Component) this, AOwner);
            eq = new Elrevia.Vcl.Graphics.TPicture();
            er = new Elrevia.Vcl.Design.PicEdit.TPictureEditorDlg((System.ComponentModel.Component) this);
            // GraphicClass starts as MetaTGraphic.cjp and keeps that value until a caller sets it
            // before Execute.
            ep = Elrevia.Vcl.Graphics.TGraphic.MetaTGraphic.cjp;
        }

        /// <summary>
        /// Frees the picture before the base disposal. Disposed_ is set only after both steps, so
        /// any later call returns without freeing the picture a second time.
        /// </summary>
        public virtual void Dispose() {
            if (!Disposed_) {
                eq.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns true only when the dialog's modal result is 1. On any other result the editor's
        /// picture is not reassigned, whatever the user changed inside the dialog.
        /// </summary>
        public bool Execute() {
            // The dialog starts from the editor's current picture, so each run opens on the last
            // accepted image.
            er.Picture.Assign(eq);

            // Both file dialogs get the same option set, and both take their default extension and
            // filter from GraphicClass. Setting GraphicClass before Execute therefore decides
            // which graphic files can be opened or saved.
            Elrevia.Vcl.ExtDlgs.TOpenPictureDialog openDialog = er.OpenDialog;
            openDialog.Options = (Elrevia.Vcl.Dialogs.TOpenOptions) 532;
            openDialog.DefaultExt = Elrevia.Vcl.Graphics.Unit.GraphicExtension(GraphicClass);
            openDialog.Filter = Elrevia.Vcl.Graphics.Unit.GraphicFilter(GraphicClass);
            openDialog.HelpContext = (Elrevia.Vcl.Classes.THelpContext) 27000;

            Elrevia.Vcl.ExtDlgs.TSavePictureDialog saveDialog = er.SaveDialog;
            saveDialog.Options = (Elrevia.Vcl.Dialogs.TOpenOptions) 532;
            saveDialog.DefaultExt = Elrevia.Vcl.Graphics.Unit.GraphicExtension(GraphicClass);
            saveDialog.Filter = Elrevia.Vcl.Graphics.Unit.GraphicFilter(GraphicClass);
            saveDialog.HelpContext = (Elrevia.Vcl.Classes.THelpContext) 27010;

            // Save and Clear are enabled only when the picture holds a graphic that is not empty.
            // The null test comes first, so Empty is never read on a missing graphic.
            er.Save.Enabled = eq.Graphic != null && !eq.Graphic.Empty;
            er.Clear.Enabled = eq.Graphic != null && !eq.Graphic.Empty;

            // The result is captured once, so the same value decides both the copy-back and the
            // return.
            bool accepted = er.ShowModal() == 1;
            if (accepted) {
                // The copy goes from the dialog's picture into the editor's existing instance, so
                // a reference a caller got earlier from Picture still points at the updated
                // picture.
                eq.Assign(er.Picture);
            }
            return accepted;
        }

        [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Graphics.TGraphicClass))]
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.Graphics.TGraphic.MetaTGraphic GraphicClass {
            [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Graphics.TGraphicClass))]
            get {
                return ep;
            }
            [param: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Graphics.TGraphicClass))]
            set {
                ep = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.Graphics.TPicture Picture {
            get {
                return eq;
            }
            set {
                SetPicture(value);
            }
        }

        [return: Elrevia.Vcl.Classes.TComponentName]
        protected internal string GetName() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetName((System.ComponentModel.Component) this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Classes.TComponentName]
        public string get_Name() {
            return GetName();
        }

        protected internal virtual void SetName([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName]
        string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.SetName((System.ComponentModel.Component) this, NewName);
        }

        /// <summary>
        /// Each explicit interface member here forwards to the protected virtual method of the same
        /// name. Code that holds only IVclComponent or IPersistentHelper therefore still reaches a
        /// subclass's override.
        /// </summary>
        void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName) {
            this.SetName(NewName);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName]
        string NewName) {
            SetName(NewName);
        }

        public bool stored_Name() {
            return Elrevia.Vcl.Classes.TComponentHelper.stored_Name((System.ComponentModel.Component) this);
        }

        [return: Elrevia.Vcl.Variant]
        protected internal object GetTag() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetTag((System.ComponentModel.Component) this);
        }

        [System.ComponentModel.Browsable(true)]
        [Elrevia.Vcl.Variant]
        public object Tag {
            [return: Elrevia.Vcl.Variant]
            get {
                return GetTag();
            }
            [param: Elrevia.Vcl.Variant]
            set {
                SetTag(value);
            }
        }

        protected internal void SetTag([Elrevia.Vcl.Variant]
        object Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetTag((System.ComponentModel.Component) this, Value);
        }

        protected internal void ChangeName([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName]
        string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeName((System.ComponentModel.Component) this, NewName);
        }

        /// <summary>
        /// DefineProperties, ReadState and WriteState pass the filer, reader or writer, together
        /// with this instance, to TComponentHelper. Overriding them in a subclass also changes what
        /// the interface calls do.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            Elrevia.Vcl.Classes.TComponentHelper.DefineProperties((System.ComponentModel.Component) this, Filer);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc,
        System.ComponentModel.Component Root) {
            Elrevia.Vcl.Classes.TComponentHelper.GetChildren((System.ComponentModel.Component) this, Proc, Root);
        }

        void Elrevia.Vcl.Classes.IVclComponent.GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc,
        System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner((System.ComponentModel.Component) this);
        }

        System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner() {
            return this.GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetChildParent((System.ComponentModel.Component) this);
        }

        System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent() {
            return this.GetChildParent();
        }

        protected internal virtual System.MarshalByRefObject GetOwner() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetOwner((System.ComponentModel.Component) this);
        }

        System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner() {
            return this.GetOwner();
        }

        protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject((System.ComponentModel.Component) this);
        }

        /// <summary>
        /// Has the sender and EventArgs shape of an event handler, so it can be attached to a
        /// Disposed event; the helper does the work.
        /// </summary>
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed((System.ComponentModel.Component) this, Sender, Args);
        }

        protected internal virtual void Loaded() {
            Elrevia.Vcl.Classes.TComponentHelper.Loaded((System.ComponentModel.Component) this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Loaded() {
            this.Loaded();
        }

        /// <summary>
        /// Virtual and reachable through IVclComponent, so a subclass can extend the helper's
        /// handling of notifications about another component.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
            Elrevia.Vcl.Classes.TComponentHelper.Notification((System.ComponentModel.Component) this, AComponent, Operation);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated() {
            Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated((System.ComponentModel.Component) this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated() {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(Elrevia.Vcl.Classes.TReader Reader) {
            Elrevia.Vcl.Classes.TComponentHelper.ReadState((System.ComponentModel.Component) this, Reader);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader) {
            this.ReadState(Reader);
        }

        /// <summary>
        /// SetAncestor, SetDesigning, SetInline and SetDesignInstance are neither virtual nor on an
        /// interface; they only pass the flag to TComponentHelper.
        /// </summary>
        protected internal void SetAncestor(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetAncestor((System.ComponentModel.Component) this, Value);
        }

        /// <summary>
        /// SetChildren is true when a caller omits it, so by default the design flag is handed on
        /// for children as well.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)]
        bool SetChildren) {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesigning((System.ComponentModel.Component) this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetInline((System.ComponentModel.Component) this, Value);
        }

        protected internal void SetDesignInstance(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance((System.ComponentModel.Component) this, Value);
        }

        /// <summary>
        /// The child and its new position go to the helper as given; no range check is made here.
        /// </summary>
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder((System.ComponentModel.Component) this, Child, Order);
        }

        void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(System.ComponentModel.Component Child,
        int Order) {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating() {
            Elrevia.Vcl.Classes.TComponentHelper.Updating((System.ComponentModel.Component) this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Updating() {
            this.Updating();
        }

        protected internal virtual void Updated() {
            Elrevia.Vcl.Classes.TComponentHelper.Updated((System.ComponentModel.Component) this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Updated() {
            this.Updated();
        }

        /// <summary>
        /// ValidateRename, ValidateContainer and ValidateInsert are virtual checks reached both
        /// directly and through IVclComponent. Nothing here catches errors, so any exception the
        /// helper raises reaches the caller.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In]
        string CurName, [System.Runtime.InteropServices.In]
        string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateRename((System.ComponentModel.Component) this, AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent,
        string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer((System.ComponentModel.Component) this, AComponent);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert((System.ComponentModel.Component) this, AComponent);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer) {
            Elrevia.Vcl.Classes.TComponentHelper.WriteState((System.ComponentModel.Component) this, Writer);
        }

        void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer) {
            this.WriteState(Writer);
        }

        /// <summary>
        /// These public lifecycle calls go straight to TComponentHelper. They are separate from
        /// Dispose and touch neither the picture nor Disposed_.
        /// </summary>
        public void DestroyComponents() {
            Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents((System.ComponentModel.Component) this);
        }

        public void Destroying() {
            Elrevia.Vcl.Classes.TComponentHelper.Destroying((System.ComponentModel.Component) this);
        }

        /// <summary>
        /// ExecuteAction and UpdateAction are virtual, so a subclass can handle an action before or
        /// instead of the helper; the base result is whatever the helper returns.
        /// </summary>
        public virtual bool ExecuteAction(Elrevia.Vcl.Classes.TBasicAction Action) {
            return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction((System.ComponentModel.Component) this, Action);
        }

        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In]
        string AName) {
            return Elrevia.Vcl.Classes.TComponentHelper.FindComponent((System.ComponentModel.Component) this, AName);
        }

        /// <summary>
        /// FreeNotification and RemoveFreeNotification form a pair; both pass this instance and the
        /// other component to the helper.
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.FreeNotification((System.ComponentModel.Component) this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification((System.ComponentModel.Component) this,
                AComponent);
        }

        public virtual System.ComponentModel.Component GetParentComponent() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent((System.ComponentModel.Component) this);
        }

        public virtual string GetNamePath() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetNamePath((System.ComponentModel.Component) this);
        }

        public virtual bool HasParent() {
            return Elrevia.Vcl.Classes.TComponentHelper.HasParent((System.ComponentModel.Component) this);
        }

        /// <summary>
        /// InsertComponent and RemoveComponent make this editor the container in the helper call,
        /// with the given component as the item.
        /// </summary>
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.InsertComponent((System.ComponentModel.Component) this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent((System.ComponentModel.Component) this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent((System.ComponentModel.Component) this, Value);
        }

        public void SetSubComponent(bool IsSubComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent((System.ComponentModel.Component) this, IsSubComponent);
        }

        public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action) {
            return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction((System.ComponentModel.Component) this, Action);
        }

        public bool IsImplementorOf([System.Runtime.InteropServices.In]
        object I) {
            return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf((System.ComponentModel.Component) this, I);
        }

        /// <summary>
        /// The interface object and the operation go to the helper unchanged, and its boolean
        /// result is returned as is.
        /// </summary>
        public bool ReferenceInterface([System.Runtime.InteropServices.In]
        object I, Elrevia.Vcl.Classes.TOperation Operation) {
            return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface((System.ComponentModel.Component) this,
                I, Operation);
        }

        /// <summary>
        /// These static members act on any component passed in, not on this editor.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In]
        string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance,
        System.ComponentModel.Component Parent) {
            Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo on the editor itself go through TPersistentHelper, unlike
        /// SetPicture, which assigns only into the picture.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            Elrevia.Vcl.Classes.TPersistentHelper.AssignTo((System.MarshalByRefObject) this, Dest);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source) {
            Elrevia.Vcl.Classes.TPersistentHelper.Assign((System.MarshalByRefObject) this, Source);
        }

        public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner((System.MarshalByRefObject) this);
        }

        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free((object) this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType((object) this);
        }

        /// <summary>
        /// These static members take the class reference ar instead of an instance, so they can be
        /// called before any editor exists.
        /// </summary>
        public static string ClassName(Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar Self, [System.Runtime.InteropServices.In]
        string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// MethodAddress and MethodName map between a member name and reflection's MemberInfo by
        /// way of TObjectHelper.
        /// </summary>
        public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar Self,
        [System.Runtime.InteropServices.In]
        string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In]
        string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress((object) this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so the helper may replace it and the caller sees the new
        /// value.
        /// </summary>
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch((object) this, ref Message);
        }

        /// <summary>
        /// Runs the static constructor of the PicEdit Unit type before TPictureEditor is first
        /// used. Together with ar's static constructor this forms a chain: touching ar initializes
        /// TPictureEditor, which initializes Unit.
        /// </summary>
        static TPictureEditor() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.PicEdit.Unit).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ar : Elrevia.Delphi.ClassReference {

            /// <summary>
            /// Only the instance type is recorded here; no FClassParent is assigned.
            /// </summary>
            public ar() {
                FInstanceTypeHandle = typeof(TPictureEditor).TypeHandle;
            }

            static ar() {
                // fy is set before TPictureEditor's static constructor is forced to run, so that
                // constructor finds it assigned.
                fy = new Elrevia.Vcl.Design.PicEdit.TPictureEditor.ar();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPictureEditor).TypeHandle);
            }

            /// <summary>
            /// Creates an editor owned by AOwner, which in turn builds its picture and dialog in
            /// the constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.PicEdit.TPictureEditor(AOwner);
            }

            /// <summary>
            /// Passes this class reference, not an editor instance, to TComponentHelper together
            /// with the register flag and both identifiers.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In]
            string ClassID, [System.Runtime.InteropServices.In]
            string ProgID) {
                Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
