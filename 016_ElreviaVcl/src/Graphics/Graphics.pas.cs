namespace Elrevia.Vcl.Graphics {
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Windows;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    public abstract partial class TGraphic : System.MarshalByRefObject, Elrevia.Vcl.Classes.IStreamPersist, Elrevia.Vcl.Classes.IPersistentHelper {
        
        public TGraphic() {
            Elrevia.Vcl.Classes.TPersistentHelper.Create(this);
        }
        
        internal void SetModified(bool Value) {
            if (Value) {
                this.Changed(this);
            }
            else {
                this.wa = false;
            }
        }
        
        protected internal virtual void Changed(object Sender) {
            this.wa = true;
            if ((this.vy != null)) {
                this.vy(this);
            }
        }
        
        protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            ae _;
            _.Filer = Filer;
            _.Filer.DefineBinaryProperty("Data", new Elrevia.Vcl.Classes.TStreamProc(this.ReadData), new Elrevia.Vcl.Classes.TStreamProc(this.WriteData), ShouldStoreData(this, ref _));
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        private static bool ShouldStoreData(
                    [System.Runtime.InteropServices.InAttribute()] TGraphic Graphic, 
                    [System.Runtime.InteropServices.InAttribute()] ref ae Context) {
            if ((Context.Filer.Ancestor != null)) {
                return (!((Context.Filer.Ancestor is TGraphic)
                            && Graphic.Equals((Context.Filer.Ancestor as TGraphic))));
            }
            else {
                return !Graphic.Empty;
            }
        }
        
        public virtual void LoadFromFile([System.Runtime.InteropServices.InAttribute()] string Filename) {
            Elrevia.Vcl.Classes.TStream _ = new Elrevia.Vcl.Classes.TFileStream(Filename, 32);
            try {
                this.LoadFromStream(_);
            }
            finally {
                _.Free();
            }
        }
        
        public virtual void SaveToFile([System.Runtime.InteropServices.InAttribute()] string Filename) {
            Elrevia.Vcl.Classes.TStream _ = new Elrevia.Vcl.Classes.TFileStream(Filename, 65535);
            try {
                this.SaveToStream(_);
            }
            finally {
                _.Free();
            }
        }
        
        protected internal virtual bool Equals(TGraphic Graphic) {
            int _;
            if (((Graphic == null) 
                        || !System.Object.Equals(this.ClassType(), Graphic.ClassType()))) {
                _ = 0;
            }
            else {
                _ = 1;
            }
            bool d = (_ != 0);
            if (((Graphic != null) && (this.Empty 
                        || Graphic.Empty))) {
                int e;
                if ((this.Empty 
                            && Graphic.Empty)) {
                    e = 1;
                }
                else {
                    e = 0;
                }
                d = (e != 0);
            }
            else {
                if (d) {
                    Elrevia.Vcl.Classes.TMemoryStream _2 = new Elrevia.Vcl.Classes.TMemoryStream();
                    try {
                        this.WriteData(_2);
                        Elrevia.Vcl.Classes.TMemoryStream _3 = new Elrevia.Vcl.Classes.TMemoryStream();
                        try {
                            Graphic.WriteData(_3);
                            int e;
                            if (((_2.Size != _3.Size) 
                                        || !Unit.ByteTypeTest(_2.Memory, _3.Memory, ((System.Int32)(_2.Size))))) {
                                e = 0;
                            }
                            else {
                                e = 1;
                            }
                            d = (e != 0);
                        }
                        finally {
                            _3.Free();
                        }
                    }
                    finally {
                        _2.Free();
                    }
                }
            }
            return d;
        }
        
        [return: Elrevia.Vcl.Windows.HPALETTE()]
        protected internal virtual uint GetPalette() {
            return 0u;
        }
        
        protected internal virtual bool GetTransparent() {
            return this.b;
        }
        
        protected internal virtual void Progress(System.Object Sender, TProgressStage Stage, System.Byte PercentDone, System.Boolean RedrawNow, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Types.TRect R, [System.Runtime.InteropServices.InAttribute()] System.String Msg) {
            if ((this.vz != null)) {
                this.vz(Sender, Stage, PercentDone, RedrawNow, R, Msg);
            }
        }
        
        protected internal virtual void ReadData(Elrevia.Vcl.Classes.TStream Stream) {
            this.LoadFromStream(Stream);
        }
        
        protected internal virtual void SetPalette([Elrevia.Vcl.Windows.HPALETTE] uint Value) {
        }
        
        protected internal virtual void SetTransparent(System.Boolean Value) {
            if ((Value != this.b)) {
                this.b = Value;
                this.Changed(this);
            }
        }
        
        protected internal virtual void WriteData(Elrevia.Vcl.Classes.TStream Stream) {
            this.SaveToStream(Stream);
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool Empty {
            get {
                return this.GetEmpty();
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int Height {
            get {
                return this.GetHeight();
            }
            set {
                this.SetHeight(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool Modified {
            get {
                return this.wa;
            }
            set {
                this.SetModified(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public uint Palette {
            [return: Elrevia.Vcl.Windows.HPALETTE()]
            get {
                return this.GetPalette();
            }
            [param: Elrevia.Vcl.Windows.HPALETTE()]
            set {
                this.SetPalette(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool PaletteModified {
            get {
                return this.c;
            }
            set {
                this.c = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool Transparent {
            get {
                return this.GetTransparent();
            }
            set {
                this.SetTransparent(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int Width {
            get {
                return this.GetWidth();
            }
            set {
                this.SetWidth(value);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange() {
            return this.vy;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            this.vy = Value;
        }
        
        [System.ComponentModel.Browsable(false)]
        public event Elrevia.Vcl.Classes.TNotifyEvent OnChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.set_OnChange(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (((object)this.get_OnChange() == (object)value)) {
                    this.set_OnChange(null);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TProgressEvent get_OnProgress() {
            return this.vz;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnProgress(TProgressEvent Value) {
            this.vz = Value;
        }
        
        [System.ComponentModel.Browsable(false)]
        public event TProgressEvent OnProgress {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.set_OnProgress(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (((object)this.get_OnProgress() == (object)value)) {
                    this.set_OnProgress(null);
                }
            }
        }
        
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        protected internal virtual System.MarshalByRefObject GetOwner() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner() {
            return this.GetOwner();
        }
        
        public virtual void Assign(System.MarshalByRefObject Source) {
            Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
        }
        
        public virtual System.String GetNamePath() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath(this);
        }
        
        public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        public static System.String ClassName(MetaTGraphic Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        
        public static bool ClassNameIs(MetaTGraphic Self, [System.Runtime.InteropServices.InAttribute()] System.String Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(MetaTGraphic Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        
        public static System.Type ClassInfo(MetaTGraphic Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        
        public static bool InheritsFrom(MetaTGraphic Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        public static System.Reflection.MemberInfo MethodAddress(MetaTGraphic Self, [System.Runtime.InteropServices.InAttribute()] System.String AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        
        public static System.String MethodName(MetaTGraphic Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        
        public System.Object FieldAddress([System.Runtime.InteropServices.InAttribute()] System.String AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TGraphic() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaTGraphic : Elrevia.Delphi.ClassReference {
            
            public MetaTGraphic() {
                this.FInstanceTypeHandle = typeof(TGraphic).TypeHandle;
            }
            
            static MetaTGraphic() {
                MetaTGraphic.cjp = new MetaTGraphic();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGraphic).TypeHandle);
            }
            
            public virtual System.Object Create() {
                return System.Activator.CreateInstance(typeof(TGraphic));
            }
        }
    }
}
