/*
 * Wraps the Windows clipboard with a counted open/close session, so nested operations share one
 * OpenClipboard call and the clipboard is emptied only before the first write of each session.
 * Writers (text, raw buffers, handles, graphics, components) open, call Adding, place data and
 * close. Readers open, fetch handles with GetClipboardData and pass them to graphic or stream
 * classes. Open uses the application window as clipboard owner or allocates a hidden window routed
 * through MainWndProc and WndProc, and Close releases it when the count returns to zero. The
 * remaining members forward persistence and class-reference behavior to helper classes.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl;
using Elrevia.Vcl.Clipbrd;

namespace Elrevia.Vcl.Clipbrd
{
    public partial class TClipboard : MarshalByRefObject, IDisposable, IPersistentHelper
    {
        /// <summary>
        /// Empties the clipboard at the first write of an open session, so several writes inside
        /// one Open/Close pair add up instead of each one wiping the last. bts != 0 means a session
        /// is open, and Open resets btv when the count goes from 0 to 1. The nested Clear call only
        /// raises and lowers the count.
        /// </summary>
        internal void Adding()
        {
            if (bts != 0 && !btv)
            {
                this.Clear();
                btv = true;
            }
        }

        /// <summary>
        /// The graphic supplies the format, the data handle and an optional palette handle. The
        /// data goes under that format, and a nonzero palette is also stored under format 9.
        /// </summary>
        internal void AssignGraphic(TGraphic graphic)
        {
            int data = default;
            ushort format = default;

            this.Open();

            try
            {
                this.Adding();
                uint palette = 0;

                graphic.SaveToClipboardFormat(ref format, ref data, ref palette);

                Windows.Unit.SetClipboardData((uint)format, data);

                if (palette != 0)
                    Windows.Unit.SetClipboardData(9, unchecked((int)palette));
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Same flow as AssignGraphic, but the picture chooses the format from whatever graphic it
        /// holds.
        /// </summary>
        internal void AssignPicture(TPicture picture)
        {
            int data = default;
            ushort format = default;

            this.Open();

            try
            {
                this.Adding();
                uint palette = 0;
                picture.SaveToClipboardFormat(ref format, ref data, ref palette);
                Windows.Unit.SetClipboardData((uint)format, data);

                if (palette != 0)
                    Windows.Unit.SetClipboardData(9, unchecked((int)palette));
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Fetches the handles for format 2 and format 9 and passes both to the bitmap. A format
        /// that is absent yields 0, and LoadFromClipboardFormat decides how to treat it.
        /// </summary>
        internal void AssignToBitmap(TBitmap bitmap)
        {
            int data = default;
            uint palette = default;

            this.Open();

            try
            {
                data = Windows.Unit.GetClipboardData(2);
                palette = (uint)Windows.Unit.GetClipboardData(9);
                bitmap.LoadFromClipboardFormat(2, data, palette);
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Same shape as AssignToBitmap, reading format 3 with the palette from format 9.
        /// </summary>
        internal void AssignToMetafile(TMetafile metafile)
        {
            int data = default;
            uint palette = default;

            this.Open();

            try
            {
                data = Windows.Unit.GetClipboardData(3);

                palette = (uint)Windows.Unit.GetClipboardData(9);

                metafile.LoadFromClipboardFormat(3, data, palette);
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Walks the clipboard formats in enumeration order, starting from EnumClipboardFormats(0),
        /// and loads the first one that TPicture accepts, along with the format 9 palette. The
        /// finally block closes the session on both the return path and the throw path.
        /// </summary>
        internal void AssignToPicture(TPicture picture)
        {
            int data = default;
            ushort format = default;
            uint palette = default;

            this.Open();

            try
            {
                format = (ushort)Windows.Unit.EnumClipboardFormats(0);

                if (format != 0)
                {
                    do
                    {
                        if (TPicture.SupportsClipboardFormat(TPicture.ft.ckt, format))
                        {
                            data = Windows.Unit.GetClipboardData(format);
                            palette = (uint)Windows.Unit.GetClipboardData(9);
                            picture.LoadFromClipboardFormat(format, data, palette);
                            Elrevia.Delphi.Units.System.CurrentException = null;
                            return;
                        }

                        format = (ushort)Windows.Unit.EnumClipboardFormats(format);
                    }
                    while (format != 0);
                }

                // Reached when the clipboard is empty or the walk hits 0 without finding a
                // supported format.
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SInvalidClipFmt"));
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Prefers format 13, decoded as UTF-16, and falls back to format 1, decoded with the ANSI
        /// code page. It returns "" when neither exists. The string is copied out before the
        /// finally block unlocks the handle that was locked.
        /// </summary>
        internal string GetAsText()
        {
            int data = default;

            this.Open();

            try
            {
                data = Windows.Unit.GetClipboardData(13);

                if (data != 0)
                    return Marshal.PtrToStringUni(Windows.Unit.GlobalLock(data));
                else
                {
                    data = Windows.Unit.GetClipboardData(1);

                    if (data != 0)
                        return Marshal.PtrToStringAnsi(Windows.Unit.GlobalLock(data));
                    else
                        return "";
                }
            }
            finally
            {
                // data holds whichever handle was fetched last, which is the one locked above.
                // When it is 0 nothing was locked, so nothing is unlocked.
                if (data != 0)
                    Windows.Unit.GlobalUnlock(data);

                this.Close();
            }
        }

        /// <summary>
        /// Returns the owner window of the current session. With no session open it calls Open,
        /// which raises the count, and the count stays raised until a later Close balances it.
        /// </summary>
        [return: HWND()]
        internal uint GetClipboardWindow()
        {
            if (btt == 0)
                this.Open();

            return btt;
        }

        /// <summary>
        /// Asks Windows directly without opening the clipboard.
        /// </summary>
        internal int GetFormatCount()
        {
            return Windows.Unit.CountClipboardFormats();
        }

        /// <summary>
        /// Steps the enumeration index times from the first format. For example, index 2 calls
        /// EnumClipboardFormats(0) and then steps twice, giving the third format. An index of 0 or
        /// below gives the first format.
        /// </summary>
        internal ushort GetFormat(int index)
        {
            ushort format = default;

            this.Open();

            try
            {
                format = (ushort)Windows.Unit.EnumClipboardFormats(0);

                if (index > 0)
                {
                    do
                    {
                        index--;
                        format = (ushort)Windows.Unit.EnumClipboardFormats(format);
                    }
                    while (index > 0);
                }
            }
            finally
            {
                this.Close();
            }

            return format;
        }

        /// <summary>
        /// Writes the same text twice in one session: format 1 from BytesOf and format 13 from
        /// WideBytesOf. Adding runs once before both writes, so the second write does not erase the
        /// first.
        /// </summary>
        internal void SetText([In] string text)
        {
            byte[] bytes = null;

            this.Open();

            try
            {
                this.Adding();
                // A null character is appended before encoding so that readers using
                // null-terminated conversion, such as GetAsText, stop at the end of the text. The
                // full array length, terminator included, is the size copied.
                bytes = Elrevia.Delphi.Units.System.BytesOf(text + "\0");
                SetGlobalBuffer(1, bytes, bytes != null ? bytes.Length : 0);
                bytes = Elrevia.Delphi.Units.System.WideBytesOf(text + "\0");
                SetGlobalBuffer(13, bytes, bytes != null ? bytes.Length : 0);
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Routes reading from the clipboard by destination type. Any other type falls back to the
        /// generic TPersistentHelper behavior.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TPicture)
                this.AssignToPicture(Dest as TPicture);
            else if (Dest is TBitmap)
                this.AssignToBitmap(Dest as TBitmap);
            else if (Dest is TMetafile)
                this.AssignToMetafile(Dest as TMetafile);
            else
                TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Copies Size bytes into newly allocated global memory, empties the clipboard if this is
        /// the session's first write, and hands the handle to the clipboard. If any step after
        /// allocation throws, the block is freed and the exception rethrown. On success the block
        /// is not freed here.
        /// </summary>
        protected internal void SetBuffer(ushort Format, byte[] Buffer, int Size)
        {
            int handle = default;
            IntPtr pointer = default;

            this.Open();

            try
            {
                handle = Windows.Unit.GlobalAlloc(0x2002, (uint)Size);

                try
                {
                    pointer = Windows.Unit.GlobalLock(handle);

                    try
                    {
                        Marshal.Copy(Buffer, 0, pointer, Size);
                        // Runs after the copy and before SetClipboardData, so a failed copy leaves
                        // the clipboard's existing contents untouched.
                        this.Adding();
                        Windows.Unit.SetClipboardData(Format, handle);
                    }
                    finally
                    {
                        Windows.Unit.GlobalUnlock(handle);
                    }
                }
                catch (Exception exception)
                {
                    // Thrown objects that are not Exception arrive wrapped in
                    // RuntimeWrappedException, and the inner object is what gets recorded as
                    // CurrentException.
                    object wrapped = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                    Elrevia.Delphi.Units.System.CurrentException = wrapped;
                    Windows.Unit.GlobalFree(handle);
                    throw;
                }
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Passes every message to DefWindowProc for the window in btt. Overrides can intercept
        /// messages before this default.
        /// </summary>
        protected internal virtual void WndProc(ref TMessage Message)
        {
            Message.Result = Windows.Unit.DefWindowProc(btt, (uint)Message.Msg, Message.WParam, Message.LParam);
        }

        /// <summary>
        /// This is the callback that Open registers with AllocateHWnd. An exception is recorded
        /// and, if ApplicationHandleException is set, handed to it so it does not leave the window
        /// procedure. Otherwise it is rethrown, and CurrentException is cleared only on the handled
        /// path.
        /// </summary>
        protected internal void MainWndProc(ref TMessage Message)
        {
            try
            {
                this.WndProc(ref Message);
            }
            catch (Exception exception)
            {
                object wrapped = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                Elrevia.Delphi.Units.System.CurrentException = wrapped;

                if (Classes.Unit.ApplicationHandleException != null)
                    Classes.Unit.ApplicationHandleException(this);
                else
                    throw;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }

        protected internal uint Handle
        {
            [return: HWND()]
            get
            {
                return this.GetClipboardWindow();
            }
        }

        /// <summary>
        /// Current nesting depth of Open calls. 0 means the clipboard is not held by this object.
        /// </summary>
        protected internal int OpenRefCount
        {
            get
            {
                return bts;
            }
        }

        /// <summary>
        /// Resets Unit.a to null only when it holds this instance, then marks the object disposed.
        /// Repeated calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (object.Equals(Unit.a, this))
                    Unit.a = null;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// TPicture is tested before TGraphic, so pictures take their own path. Any other source
        /// goes to the generic helper.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TPicture)
                this.AssignPicture(Source as TPicture);
            else if (Source is TGraphic)
                this.AssignGraphic(Source as TGraphic);
            else
                TPersistentHelper.Assign(this, Source);
        }

        /// <summary>
        /// Wraps the empty call in its own Open/Close so it works on its own. Inside a session it
        /// only nests the count.
        /// </summary>
        public virtual void Clear()
        {
            this.Open();

            try
            {
                Windows.Unit.EmptyClipboard();
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Each call lowers the count, and only the call that reaches 0 closes the clipboard. At
        /// that point it frees the hidden window if Open allocated one (btu) and clears btt. A
        /// Close at count 0 does nothing.
        /// </summary>
        public virtual void Close()
        {
            if (bts != 0)
            {
                bts--;
                if (bts == 0)
                {
                    Windows.Unit.CloseClipboard();
                    if (btu)
                        WinUtils.Unit.DeallocateHWnd(btt);
                    btt = 0;
                }
            }
        }

        /// <summary>
        /// Reads the CF_COMPONENT block, copies it into a memory stream and deserializes one root
        /// component under Parent. It returns null when the format is absent or the lock fails. The
        /// lock, stream and reader are each released in reverse order by nested finally blocks.
        /// </summary>
        public System.ComponentModel.Component GetComponent(System.ComponentModel.Component Owner, System.ComponentModel.Component Parent)
        {
            System.ComponentModel.Component result = null;

            this.Open();

            try
            {
                int handle = Windows.Unit.GetClipboardData(Unit.CF_COMPONENT);

                if (handle == 0)
                {
                    Elrevia.Delphi.Units.System.CurrentException = null;
                    return result;
                }

                IntPtr pointer = Windows.Unit.GlobalLock(handle);

                if (pointer == IntPtr.Zero)
                {
                    Elrevia.Delphi.Units.System.CurrentException = null;
                    return result;
                }

                try
                {
                    TMemoryStream stream = new TMemoryStream();

                    try
                    {
                        // GlobalSize reports the block's size, which is what gets copied. A
                        // negative result from the cast is clamped to an empty buffer on the next
                        // line.
                        int size = unchecked((int)Windows.Unit.GlobalSize(handle));
                        byte[] buffer = new byte[size < 0 ? 0 : size];

                        Marshal.Copy(pointer, buffer, 0, buffer.Length);
                        stream.WriteBuffer(buffer, buffer.Length);
                        stream.Position = 0;
                        TReader reader = new TReader(stream, 256);

                        try
                        {
                            reader.Parent = Parent;
                            result = reader.ReadRootComponent(null);

                            try
                            {
                                // If inserting into Owner throws, the freshly read component is
                                // freed before rethrowing, so the caller gets either an owned
                                // component or an exception.
                                if (Owner != null)
                                    TComponentHelper.InsertComponent(Owner, result);
                            }
                            catch (Exception exception)
                            {
                                object wrapped = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                                Elrevia.Delphi.Units.System.CurrentException = wrapped;
                                TObjectHelper.Free(result);
                                throw;
                            }
                        }
                        finally
                        {
                            reader.Free();
                        }
                    }
                    finally
                    {
                        stream.Free();
                    }
                }
                finally
                {
                    Windows.Unit.GlobalUnlock(handle);
                }
            }
            finally
            {
                this.Close();
            }

            return result;
        }

        /// <summary>
        /// The handle is fetched inside a short session and returned after Close has run.
        /// </summary>
        public int GetAsHandle(ushort Format)
        {
            this.Open();

            try
            {
                return Windows.Unit.GetClipboardData(Format);
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns true when Windows reports the format. For CF_PICTURE it also returns true when
        /// any enumerated format is one TPicture supports. Short-circuiting means HasPictureFormat
        /// runs only when the direct check fails and Format equals CF_PICTURE.
        /// </summary>
        public bool HasFormat(ushort Format)
        {
            bool result = default;

            if (Windows.Unit.IsClipboardFormatAvailable(Format) == false && (Format != Unit.CF_PICTURE || !HasPictureFormat(this)))
                result = false;
            else
                result = true;

            return result;
        }

        /// <summary>
        /// Only the first Open of a session does real work. It uses the application window as
        /// owner, or allocates a hidden window routed to MainWndProc when the application has none.
        /// If OpenClipboard fails it throws before the count rises, so a failed Open needs no
        /// matching Close.
        /// </summary>
        public virtual void Open()
        {
            if (bts == 0)
            {
                btt = Forms.Unit.Application.Handle;

                if (btt == 0)
                {
                    btt = WinUtils.Unit.AllocateHWnd(this.MainWndProc);
                    btu = true;
                }

                if (Windows.Unit.OpenClipboard(btt) == false)
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SCannotOpenClipboard"));

                // Resetting btv makes the next write in this session empty the clipboard first.
                btv = false;
            }

            // Nested calls only raise the count. For example, Open, Open, Close leaves the
            // clipboard open with the count at 1.
            bts++;
        }

        /// <summary>
        /// Serializes the component into a memory stream and stores stream.Size bytes of its memory
        /// under CF_COMPONENT through SetBuffer, which manages its own session.
        /// </summary>
        public void SetComponent(System.ComponentModel.Component Component)
        {
            TMemoryStream stream = new TMemoryStream();

            try
            {
                stream.WriteComponent(Component);
                this.SetBuffer(Unit.CF_COMPONENT, stream.Memory, unchecked((int)stream.Size));
            }
            finally
            {
                stream.Free();
            }
        }

        /// <summary>
        /// Hands an existing handle to the clipboard under Format, after the first-write emptying.
        /// </summary>
        public void SetAsHandle(ushort Format, int Value)
        {
            this.Open();

            try
            {
                this.Adding();
                Windows.Unit.SetClipboardData(Format, Value);
            }
            finally
            {
                this.Close();
            }
        }

        public void SetTextBuf(string Buffer)
        {
            this.SetText(Buffer);
        }

        [Browsable(false)]
        public string AsText
        {
            get
            {
                return this.GetAsText();
            }

            [param: In]
            set
            {
                this.SetText(value);
            }
        }

        [Browsable(false)]
        public int FormatCount
        {
            get
            {
                return this.GetFormatCount();
            }
        }

        /// <summary>
        /// Each Formats[i] read enumerates from the start, so reading every index walks the list
        /// once per index.
        /// </summary>
        [IndexerName("Formats"), Browsable(false)]
        public ushort this[int Index]
        {
            get
            {
                return this.GetFormat(Index);
            }
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentHelper.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentHelper.GetOwner()
        {
            return this.GetOwner();
        }

        /// <summary>
        /// Runs the shared persistence setup for this instance.
        /// </summary>
        public TClipboard()
        {
            TPersistentHelper.Create(this);
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            ClassReference result = default;
            result = TObjectHelper.ClassType(this);
            return result;
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class ri : ClassReference
        {
            /// <summary>
            /// Stores a single ri instance in cwa and forces TClipboard's static constructor to
            /// run.
            /// </summary>
            static ri()
            {
                cwa = new ri();
                RuntimeHelpers.RunClassConstructor(typeof(TClipboard).TypeHandle);
            }

            public ri()
            {
                FInstanceTypeHandle = typeof(TClipboard).TypeHandle;
            }

            /// <summary>
            /// Creates a fresh TClipboard through the parameterless constructor.
            /// </summary>
            public virtual Object __n44d8890f883820620ec58307()
            {
                return new TClipboard();
            }
        }

        /// <summary>
        /// This and the following static members forward class-level queries for the ri reference
        /// to TObjectHelper.
        /// </summary>
        public static string ClassName(ri Self)
        {
            string result = default;
            result = TObjectHelper.ClassName(Self);
            return result;
        }

        public static bool ClassNameIs(ri Self, [In] string Name)
        {
            bool result = default;
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(ri Self)
        {
            ClassReference result = default;
            result = TObjectHelper.ClassParent(Self);
            return result;
        }

        public static Type ClassInfo(ri Self)
        {
            Type result = default;
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        public static bool InheritsFrom(ri Self, ClassReference AClass)
        {
            bool result = default;
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        public static MemberInfo MethodAddress(ri Self, [In] string AName)
        {
            MemberInfo result = default;
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        public static string MethodName(ri Self, MemberInfo ACode)
        {
            string result = default;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result = default;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces Unit's static constructor to run first, so its static values, such as
        /// CF_COMPONENT and CF_PICTURE, are initialized before any instance uses them.
        /// </summary>
        static TClipboard()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Same allocate, copy and hand-over steps as SetBuffer, but it neither opens the clipboard
        /// nor calls Adding. The caller must already hold a session, as SetText does. The block is
        /// freed only when a step fails.
        /// </summary>
        private static void SetGlobalBuffer(ushort format, byte[] buffer, int size)
        {
            int handle = Windows.Unit.GlobalAlloc(0x2002, (uint)size);

            try
            {
                IntPtr pointer = Windows.Unit.GlobalLock(handle);

                try
                {
                    Marshal.Copy(buffer, 0, pointer, size);
                    Windows.Unit.SetClipboardData(format, handle);
                }
                finally
                {
                    Windows.Unit.GlobalUnlock(handle);
                }
            }
            catch (Exception exception)
            {
                object wrapped = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                Elrevia.Delphi.Units.System.CurrentException = wrapped;
                Windows.Unit.GlobalFree(handle);
                throw;
            }
        }

        /// <summary>
        /// Uses the same enumeration walk as AssignToPicture but only reports whether a supported
        /// format exists. It stops at the first match and opens and closes its own session.
        /// </summary>
        private static bool HasPictureFormat([In] TClipboard clipboard)
        {
            bool result = default;
            ushort format = default;

            clipboard.Open();

            try
            {
                result = false;
                format = (ushort)Windows.Unit.EnumClipboardFormats(0);

                if (format != 0)
                {
                    do
                    {
                        if (TPicture.SupportsClipboardFormat(TPicture.ft.ckt, format))
                        {
                            result = true;
                            break;
                        }

                        format = ((ushort)Windows.Unit.EnumClipboardFormats(format));
                    }
                    while (format != 0);
                }
            }
            finally
            {
                clipboard.Close();
            }

            return result;
        }
    }
}
