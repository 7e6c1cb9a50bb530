/*
 * Keeps at most one graphic object inside a picture and swaps it when a typed accessor, stream,
 * file or clipboard load asks for it. Each swap frees the previous graphic, routes the new one's
 * change and progress notifications back through Changed and Progress, and then calls Changed,
 * which fires OnChange and notifies PictureAdapter. In form streaming, DefineProperties registers
 * a binary "Data" property; WriteData stores the graphic's class name followed by its own data,
 * and ReadData reverses this by looking the name up in the shared file-format registry. The static
 * methods take a class reference and maintain the file-extension and clipboard-format registries
 * that every instance shares.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Graphics
{
    #region TPicture
    /// <summary>
    /// TPicture class.
    /// 
    /// </summary>
    /// <remarks>
    /// Original type: TPicture
    /// </remarks>
    public partial class TPicture : MarshalByRefObject, IStreamPersist, IDisposable, IPersistentHelper
    {
        #region Protected methods

        /// <summary>
        /// The current graphic is kept when it is already an instance of NewClass or a subclass of
        /// it. Otherwise, including when there is no graphic (IsInstanceOfType(null) is false), it
        /// is freed and replaced by a new empty instance. For example, holding a TIcon and asking
        /// for TBitmap discards the icon.
        /// </summary>
        internal void ForceType([TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic NewClass)
        {
            if (!(NewClass.InstanceType().IsInstanceOfType(Graphic)))
            {
                xn.Free();
                xn = null;
                xn = (NewClass.Create() as TGraphic);
                // The handlers are hooked up so that edits made directly on the new graphic reach
                // this picture's OnChange and OnProgress.
                xn.set_OnChange(new TNotifyEvent(Changed));
                xn.set_OnProgress(new TProgressEvent(Progress));
                Changed(this);
            }
        }

        internal TBitmap GetBitmap()
        {
            // Reading Bitmap has a side effect: any graphic that is not a bitmap is discarded and
            // replaced by an empty TBitmap.
            ForceType(TBitmap.MetaClass.Instance);
            return Graphic as TBitmap;
        }

        internal int GetHeight()
        {
            Int32 TempResult;
            TempResult = 0;
            // An empty picture reports a height of 0 instead of failing.
            if (xn != null)
                TempResult = xn.Height;
            return TempResult;
        }

        internal TIcon GetIcon()
        {
            // As with GetBitmap, this replaces any graphic that is not an icon with an empty
            // TIcon.
            ForceType(TIcon.MetaClass.Instance);
            return Graphic as TIcon;
        }

        internal TMetafile GetMetafile()
        {
            ForceType(TMetafile.MetaClass.Instance);
            return Graphic as TMetafile;
        }

        internal int GetWidth()
        {
            // An empty picture reports a width of 0.
            Int32 TempResult;
            TempResult = 0;
            if (xn != null)
                TempResult = xn.Width;
            return TempResult;
        }

        internal void ReadData(TStream Stream)
        {
            TGraphic LGraphic;
            TGraphic.MetaTGraphic GraphicClass;
            string ClassName;
            byte[] Buffer = default(byte[]);
            byte len = default(byte);
            // The layout mirrors WriteData: one length byte, that many bytes of class name, then
            // the graphic's own data. A 7-byte name is read as the byte 7 followed by 7 name
            // bytes.
            Stream.Read(ref len, (int)1);
            Buffer = new byte[len];
            Stream.Read(ref Buffer, (int)len);
            ClassName = Elrevia.Delphi.Units.System.StringOf((Buffer));
            GraphicClass = Unit.FileFormats.FindClassName(ClassName);
            // When the class name is not registered, LGraphic stays null and the picture ends up
            // empty.
            LGraphic = null;
            if (GraphicClass != null)
            {
                LGraphic = (GraphicClass.Create() as TGraphic);
                try
                {
                    LGraphic.ReadData(Stream);
                }
                catch (System.Exception E)
                {
                    // The unwrapped exception is recorded as CurrentException before the
                    // half-built graphic is freed and the exception is rethrown. In that case the
                    // previous graphic is left untouched.
                    Elrevia.Delphi.Units.System.CurrentException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                    LGraphic.Free();
                    throw;
                }
            }
            // The old graphic is freed only after the new one has read its data without error.
            xn.Free();
            xn = LGraphic;
            if (LGraphic != null)
            {
                LGraphic.set_OnChange(new TNotifyEvent(Changed));
                LGraphic.set_OnProgress(new TProgressEvent(Progress));
            }
            Changed(this);
        }

        internal void SetBitmap(TBitmap Value)
        {
            SetGraphic(Value);
        }

        internal void SetGraphic(TGraphic Value)
        {
            TGraphic NewGraphic;
            NewGraphic = null;
            if (Value != null)
            {
                // Value is copied, not adopted. A new instance of Value's own runtime class is
                // created and assigned from it, so the picture owns its copy and the caller keeps
                // ownership of Value. A null Value clears the picture.
                NewGraphic = (Value.ClassType() as TGraphic.MetaTGraphic).Create() as TGraphic;
                NewGraphic.Assign(Value);
                NewGraphic.set_OnChange(new TNotifyEvent(Changed));
                NewGraphic.set_OnProgress(new TProgressEvent(Progress));
            }
            try
            {
                xn.Free();
                xn = NewGraphic;
                Changed(this);
            }
            catch (System.Exception E)
            {
                Elrevia.Delphi.Units.System.CurrentException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                // If freeing the old graphic or a change handler throws, the copy is freed and the
                // exception is rethrown.
                NewGraphic.Free();
                throw;
            }
        }

        internal void SetIcon(TIcon Value)
        {
            SetGraphic(Value);
        }

        internal void SetMetafile(TMetafile Value)
        {
            SetGraphic(Value);
        }

        internal void WriteData(TStream Stream)
        {
            Int32 i;
            string buf;
            // When there is no graphic an empty name is used, so the stream receives a zero length
            // and no graphic data.
            if (Graphic != null)
                buf = TGraphic.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Graphic) as TGraphic.MetaTGraphic);
            else
                buf = "";
            byte[] bytes = Elrevia.Delphi.Units.System.BytesOf((buf));
            if (bytes == null)
                i = 0;
            else
                i = bytes.Length;
            // One length byte is written, and then the name bytes, matching the single-byte read
            // in ReadData.
            Stream.Write((int)i, 1);
            Stream.Write(bytes, (int)i);
            if (Graphic != null)
                Graphic.WriteData(Stream);
        }
        #endregion
        #region Protected versions of standard VCL methods

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // Assignment goes straight to Dest only when the held graphic is an instance of Dest's
            // class, for example a TBitmap picture assigned to a TBitmap. Every other case falls
            // back to the generic persistent helper.
            if (Elrevia.Delphi.TObjectHelper.ClassType((Dest)).InstanceType().IsInstanceOfType(this.Graphic))
                (((Elrevia.Delphi.Units.System.GetClassHelper((Dest), typeof(TPersistentHelper)) as IPersistentHelper))).Assign((Graphic));
            else
                TPersistentHelper.AssignTo((this), Dest);
        }

        void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
        {
            // The interface call is forwarded to the virtual method so that overrides in
            // descendants take effect.
            this.AssignTo(Dest);
        }
        protected internal virtual void Changed(System.Object Sender)
        {
            // OnChange always receives this picture as sender, even when Sender is the inner
            // graphic that raised the change. After that the adapter, if one is set, is notified.
            if (xo != null)
                xo(this);
            if (xp != null)
                xp.Changed();
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            PictureFilerData data = new PictureFilerData();
            data.Filer = Filer;
            // DoWrite decides when the property is written: for example, only when the graphic
            // differs from the ancestor's.
            Filer.DefineBinaryProperty("Data", new TStreamProc(ReadData), new TStreamProc(WriteData), DoWrite(this, ref data));
        }

        void IPersistentHelper.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        protected internal virtual void Progress(object Sender, TProgressStage Stage, 
                        byte PercentDone, bool RedrawNow, [In] TRect R, [In] string Msg)
        {
            // Unlike Changed, this passes the original Sender through unchanged, so handlers see
            // the graphic that is reporting progress.
            if (xq != null)
                xq(Sender, Stage, PercentDone, RedrawNow, R, Msg);
        }
        protected internal void LoadFromStream(TStream Stream)
        {
            // Stream loading always goes through the Bitmap accessor, so a non-bitmap graphic is
            // replaced by a bitmap before the data is read.
            Bitmap.LoadFromStream((Stream));
        }

        void IStreamPersist.LoadFromStream(TStream Stream)
        {
            this.LoadFromStream(Stream);
        }
        protected internal void SaveToStream(TStream Stream)
        {
            // Saving also goes through Bitmap, which converts the picture to a bitmap first.
            Bitmap.SaveToStream((Stream));
        }

        void IStreamPersist.SaveToStream(TStream Stream)
        {
            this.SaveToStream(Stream);
        }
        #endregion
        #region Constructor / destructor

        static TPicture()
        {
            // This forces the static constructor of Unit to run before TPicture is used, so its
            // shared state is ready.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TPicture()
        {
            TPersistentHelper.Create(this);
            // Both registries are obtained through their getters here, so they exist before this
            // instance loads or saves anything.
            Unit.GetFileFormats();
            Unit.GetClipboardFormats();
        }

        /// <summary>
        /// Close this object and release all resources
        /// </summary>
        public virtual void Dispose() // From TObject
        {
            // The Disposed_ flag makes repeated calls do nothing, so the graphic is freed only
            // once.
            if ( Disposed_ == true ) 
                return;
            if (this.xn != null) this.xn.Free();
            Disposed_ = true;
        }
        #endregion
        #region File I/O

        public void LoadFromFile([In] string Filename)
        {
            TPicture self_ = this;
            TGraphic GraphicObj;
            TGraphic.MetaTGraphic GraphicClass;
            string Ext = Elrevia.Vcl.Units.SysUtils.ExtractFileExt((Filename));
            // ExtractFileExt keeps the leading dot, and deleting the first character removes it.
            // "photo.bmp" gives ".bmp" and then "bmp", which is then looked up.
            Elrevia.Delphi.Units.System.Delete(ref Ext, (int)1, (int)1);
            GraphicClass = Unit.FileFormats.FindExt(Ext);
            // An unregistered extension raises EInvalidGraphic, and its message includes the
            // extension.
            if (GraphicClass == null)
                throw EInvalidGraphic.CreateFmt(EInvalidGraphic.fh.ckh, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SUnknownExtension"), new Object[]{(Ext)});
            GraphicObj = (GraphicClass.Create() as TGraphic);
            try
            {
                // Progress is hooked before loading so that the load itself can report progress.
                GraphicObj.set_OnProgress(new TProgressEvent(self_.Progress));
                GraphicObj.LoadFromFile(Filename);
            }
            catch (System.Exception E)
            {
                Elrevia.Delphi.Units.System.CurrentException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                GraphicObj.Free();
                throw;
            }
            // The previous graphic is replaced only after the load succeeds. On failure it stays
            // in place and the new object is freed.
            xn.Free();
            xn = GraphicObj;
            // OnChange is hooked only after loading, so changes raised during the load do not
            // reach Changed. A single Changed call follows at the end.
            xn.set_OnChange(new TNotifyEvent(self_.Changed));
            self_.Changed(this);
        }

        public void SaveToFile([In] string Filename)
        {
            // With no graphic, nothing is saved.
            if (xn != null)
                xn.SaveToFile((Filename));
        }
        #endregion
        #region Clipboard I/O

        public void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
        {
            TPicture self_ = this;
            TGraphic GraphicObj;
            TGraphic.MetaTGraphic GraphicClass;
            // Clipboard loading follows the same pattern as LoadFromFile, but looks the graphic
            // class up by the clipboard format number.
            GraphicClass = Unit.ClipboardFormats.FindFormat(AFormat);
            if (GraphicClass == null)
                Unit.GraphicError((Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SUnknownClipboardFormat")));
            GraphicObj = (GraphicClass.Create() as TGraphic);
            try
            {
                GraphicObj.set_OnProgress(new TProgressEvent(self_.Progress));
                GraphicObj.LoadFromClipboardFormat(AFormat, AData, APalette);
            }
            catch (System.Exception E)
            {
                Elrevia.Delphi.Units.System.CurrentException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                GraphicObj.Free();
                throw;
            }
            // The old graphic is freed only after the clipboard data has loaded into the new
            // object.
            xn.Free();
            xn = GraphicObj;
            xn.set_OnChange(new TNotifyEvent(self_.Changed));
            self_.Changed(this);
        }

        public void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
        {
            // With no graphic, the ref parameters are left as the caller passed them.
            if (xn != null)
                xn.SaveToClipboardFormat(ref AFormat, ref AData, ref APalette);
        }
        #endregion
        #region Class methods

        public static bool SupportsClipboardFormat(TPicture.ft Self, ushort AFormat)
        {
            // Self is not used. The answer comes from the shared clipboard-format registry.
            return (Unit.GetClipboardFormats().FindFormat(AFormat) != null);
        }
        #endregion
        #region Public and Published methods

        public virtual void Assign(MarshalByRefObject Source)
        {
            // Sources are handled by kind: null clears, another TPicture has its graphic copied
            // (an empty source clears this picture), a TGraphic is copied directly, and anything
            // else goes to the persistent helper. Each copy goes through SetGraphic, so the source
            // keeps its own object.
            if (Source == null)
                this.SetGraphic((TGraphic)null);
            else
                if (Source is TPicture)
                                    this.SetGraphic((Source as TPicture).Graphic);
                else
                    if (Source is TGraphic)
                                            this.SetGraphic((Source as TGraphic));
                else
                                            TPersistentHelper.Assign((this), (Source));
        }

        public static void RegisterFileFormat(TPicture.ft Self, [In] string AExtension, [In] string ADescription, [TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic AGraphicClass)
        {
            // The description is stored as literal text and the resource-id slot is left empty.
            // RegisterFileFormatRes does the reverse.
            Unit.GetFileFormats().Add((AExtension), (ADescription), "", AGraphicClass);
        }

        public static void RegisterFileFormatRes(TPicture.ft Self, [In] string AExtension, string ADescriptionResID, [TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic AGraphicClass)
        {
            Unit.GetFileFormats().Add((AExtension), "", (ADescriptionResID), AGraphicClass);
        }

        public static void RegisterClipboardFormat(TPicture.ft Self, ushort AFormat, [TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic AGraphicClass)
        {
            Unit.GetClipboardFormats().Add(AFormat, AGraphicClass);
        }

        public static void UnregisterGraphicClass(TPicture.ft Self, [TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic AClass)
        {
            // The FileFormats and ClipboardFormats fields are checked instead of their getters, so
            // unregistering does not create a registry that does not exist yet.
            if (Unit.FileFormats != null)
                Unit.FileFormats.Remove(AClass);
            if (Unit.ClipboardFormats != null)
                Unit.ClipboardFormats.Remove(AClass);
        }
        #endregion

        #region TPicture
        #region Public and Published properties

        [Browsable(false)]
        public TBitmap Bitmap
        {
            get
            {
                // The getter calls GetBitmap and can therefore replace the current graphic.
                return GetBitmap();
            }

            set
            {
                SetBitmap(value);
            }
        }

        [Browsable(false)]
        public TGraphic Graphic
        {
            get
            {
                // Unlike Bitmap, Icon and Metafile, this returns the graphic as it is, or null,
                // without converting it.
                return xn;
            }

            set
            {
                SetGraphic((value));
            }
        }

        [Browsable(false)]
        public IChangeNotifier PictureAdapter
        {
            get
            {
                // The adapter set here is notified at the end of every Changed call.
                return xp;
            }

            set
            {
                xp = value;
            }
        }
        #endregion
        #region Properties

        [Browsable(false)]
        public int Height
        {
            get
            {
                return GetHeight();
            }
        }

        [Browsable(false)]
        public TIcon Icon
        {
            get
            {
                return GetIcon();
            }

            set
            {
                SetIcon((value));
            }
        }

        [Browsable(false)]
        public TMetafile Metafile
        {
            get
            {
                return GetMetafile();
            }

            set
            {
                SetMetafile((value));
            }
        }

        [Browsable(false)]
        public int Width
        {
            get
            {
                return GetWidth();
            }
        }
        #endregion
        /// <remarks>
        /// Original type: TNotifyEvent
        /// </remarks>
        [Browsable(false)]
        public event TNotifyEvent OnChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Only one handler is held at a time, so adding a handler replaces any previous
                // one.
                set_OnChange(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the handler only when it is the same delegate currently set. Any
                // other delegate is ignored.
                if ((object)get_OnChange() == (object)value)
                    set_OnChange(null);
            }
        }

        /// <remarks>
        /// Original type: TProgressEvent
        /// </remarks>
        [Browsable(false)]
        public event TProgressEvent OnProgress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // As with OnChange, adding a handler replaces the single stored progress handler.
                set_OnProgress(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // The progress handler is cleared only when the delegate being removed is the one
                // currently stored.
                if ((object)get_OnProgress() == (object)value)
                    set_OnProgress(null);
            }
        }
        #region Getter / Setter

        /// <remarks>
        /// Original type: TNotifyEvent
        /// </remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return xo;
        }

        /// <remarks>
        /// Original type: TNotifyEvent
        /// </remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            xo = Value;
        }

        /// <remarks>
        /// Original type: TProgressEvent
        /// </remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TProgressEvent get_OnProgress()
        {
            return xq;
        }

        /// <remarks>
        /// Original type: TProgressEvent
        /// </remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnProgress(TProgressEvent Value)
        {
            xq = Value;
        }
        #endregion
        #endregion

        #region Reimplemented VCL methods with new or updated signature

        protected internal virtual MarshalByRefObject GetOwner()
        {
            // Owner lookup is delegated to the shared persistent helper, which keeps the state
            // created in the constructor.
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentHelper.GetOwner()
        {
            return this.GetOwner();
        }
        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath((this));
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner((this));
        }
        #endregion

        #region Standard VCL methods
        public void Free()
        {
            // Free goes through TObjectHelper.
            TObjectHelper.Free(this);
        }

        //<summary>
        //TPicture.ClassType: TClass;
        //</summary>
        [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
        public ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        #endregion
        #region Standard VCL class methods

        //<summary>
        //class function TPicture.ClassName: string;
        //</summary>
        public static string ClassName(TPicture.ft Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        //<summary>
        //class function TPicture.ClassNameIs(const Name: string) : boolean;
        //</summary>
        public static bool ClassNameIs(TPicture.ft Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        //<summary>
        //class function TPicture.ClassParent: TClass;
        //</summary>
        [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static ClassReference ClassParent(TPicture.ft Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        //<summary>
        //class function TPicture.ClassInfo: Pointer;
        //</summary>
        public static System.Type ClassInfo(TPicture.ft Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        //<summary>
        //class function TPicture.InheritsFrom(AClass: TClass) : boolean;
        //</summary>
        public static bool InheritsFrom(TPicture.ft Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        //<summary>
        //class function TPicture.MethodAddress(const AName: string) : Pointer;
        //</summary>
        public static System.Reflection.MemberInfo MethodAddress(TPicture.ft Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        //<summary>
        //class function TPicture.MethodName(Address: Pointer) : string;
        //</summary>
        public static string MethodName(TPicture.ft Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        #endregion

        #region Helpers
        //<summary>
        //method TObject.FieldAddress(const AName: string) : Pointer
        //</summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        //<summary>
        //Method TObject.Dispatch( var Message: TMessage )
        //</summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ft : ClassReference
        {
            #region Constructor / destructor

            public ft()
            {
                // Binds this class reference to the TPicture runtime type, so instance-type checks
                // and creation resolve to TPicture.
                FInstanceTypeHandle = typeof(TPicture).TypeHandle;
            }

            static ft() 
            {
                // The shared class-reference instance is created first, and then TPicture's static
                // constructor is forced to run.
                ckt = new TPicture.ft();

                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPicture).TypeHandle);
            }
            #endregion

            #region Factory methods

            public virtual object __n44d8890f883820620ec58307()
            {
                // Factory used through the class reference. It runs the normal public constructor
                // and therefore registers the helper state as well.
                return new TPicture();
            }
            #endregion
        }

        private static bool DoWrite([In] TPicture self_, [In] ref PictureFilerData data_)
        {
            Boolean TempResult = default(Boolean);
            // With an ancestor (inherited streaming), the data is written by default and skipped
            // only when the ancestor is a TPicture whose graphic matches. An ancestor of any other
            // type always leads to a write.
            if (data_.Filer.Ancestor != null)
            {
                TempResult = true;
                // The graphics match when they are equal by reference, or both are non-null and
                // Equals returns true. Two empty pictures therefore also skip the write.
                if (data_.Filer.Ancestor is TPicture)
                    if ((System.Object.Equals((self_.Graphic), ((data_.Filer.Ancestor as TPicture).Graphic))) || (self_.Graphic != null && (data_.Filer.Ancestor as TPicture).Graphic != null && self_.Graphic.Equals((data_.Filer.Ancestor as TPicture).Graphic)))
                        TempResult = false;
            }
            else
            {
                // Without an ancestor, data is written only when a graphic exists, so empty
                // pictures add nothing to the stream.
                TempResult = self_.Graphic != null;
            }
            return TempResult;
        }
        #endregion
    }
    #endregion
}
