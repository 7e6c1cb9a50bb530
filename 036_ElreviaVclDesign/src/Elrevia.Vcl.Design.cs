/*
 * Provides design-time helpers for the Elrevia VCL layer: a list of selection-message interfaces,
 * stream adapters that carry a modify time, a wrapper that turns a COM IStream into a TStream, a
 * multicast notify event, a base class holding a notifier interface list, and a filer that copies
 * selected properties from an ancestor onto an object. TTStreamAdapter stamps the current file
 * date on creation and after each Write, and TVirtualStream reads or sets that stamp through
 * IOTAStreamModifyTime when the wrapped stream supports it. TUpdateFiler drives the component's
 * DefineProperties three times under different states: first to collect property names, then to
 * write the ancestor's values for the listed names into a memory stream, then to read them back
 * onto the object. Each class's static constructor runs the class constructor of its unit type
 * before the class is first used.
 */
namespace Elrevia.Vcl.Design {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Elrevia.VclRtl;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    
    internal partial class SelectionMessageList : ISelectionMessageList
    {
        /// <summary>
        /// Backing interface list; every entry is added through Add, so each one is an
        /// ISelectionMessage.
        /// </summary>
        internal Elrevia.Vcl.IInterfaceList FList;
        /// <summary>
        /// Appends without checking for duplicates, so the same editor can appear more than once.
        /// </summary>
        protected internal void Add(ISelectionMessage AEditor) {
            this.FList.Add(AEditor);
        }
        public SelectionMessageList() {
            this.FList = new Elrevia.Vcl.TInterfaceList();
        }
    
        /// <summary>
        /// The element is cast directly rather than with 'as', so a non-ISelectionMessage entry
        /// would throw InvalidCastException instead of returning null.
        /// </summary>
        public ISelectionMessage Get(int Index) {
            ISelectionMessage d = (ISelectionMessage)this.FList.Get(Index);
            return d;
        }

        public int GetCount() {
            int d = this.FList.GetCount();
            return d;
        }

        /// <summary>
        /// Read-only property that goes through GetCount, so it always matches the backing list's
        /// current size.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                int d = this.GetCount();
                return d;
            }
        }

        /// <summary>
        /// Default indexer exposed under the name Items; it only reads, and routes through Get,
        /// which does the cast.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public ISelectionMessage this[int Index] {
            get {
                ISelectionMessage d = this.Get(Index);
                return d;
            }
        }

        /// <summary>
        /// Delegates to the shared TObjectHelper, as do ClassType, FieldAddress and Dispatch below.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference Result = TObjectHelper.ClassType(this);
            return Result;
        }
    
        /// <summary>
        /// The class-level methods take a class reference as Self, cast it to ClassReference and
        /// pass it to TObjectHelper; they need no instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(SelectionMessageListRef Self) {
            string Result = TObjectHelper.ClassName((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool ClassNameIs(SelectionMessageListRef Self, [In] string Name) {
            bool Result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
            return Result;
        }
    
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethod(4u)]
        public static ClassReference ClassParent(SelectionMessageListRef Self) {
            ClassReference Result = TObjectHelper.ClassParent((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static System.Type ClassInfo(SelectionMessageListRef Self) {
            System.Type Result = TObjectHelper.ClassInfo((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool InheritsFrom(SelectionMessageListRef Self, ClassReference AClass) {
            bool Result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
            return Result;
        }
    
        [TMethod(4u)]
        public static MemberInfo MethodAddress(SelectionMessageListRef Self, [In] string AName) {
            MemberInfo Result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
            return Result;
        }
    
        [TMethod(4u)]
        public static string MethodName(SelectionMessageListRef Self, MemberInfo ACode) {
            string Result = TObjectHelper.MethodName((ClassReference)Self, ACode);
            return Result;
        }
    
        public object FieldAddress([In] string AName) {
            object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
    
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the VCLEditors unit's static constructor to run before this class is used, so any
        /// setup that unit does is already in place.
        /// </summary>
        static SelectionMessageList() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
        }
    }
    
    /// <summary>
    /// TStreamAdapter that also implements IOTAStreamModifyTime, keeping a file-date stamp of its
    /// last change.
    /// </summary>
    [TUnitName(@"Elrevia.Vcl.Design.IStreams")]
    public class TTStreamAdapter : TStreamAdapter, IOTAStreamModifyTime {
        /// <summary>
        /// Packed file date produced by DateTimeToFileDate; it is set in the constructor, after
        /// each Write, and by SetModifyTime.
        /// </summary>
        protected internal int FModifyTime;
        public TTStreamAdapter(TStream Stream, [DefaultParameterValue(TStreamOwnership.soReference)] TStreamOwnership Ownership) : 
                base(Stream, Ownership) {
            // A newly created adapter counts as modified at creation time.
            this.FModifyTime = SysUtils.DateTimeToFileDate(SysUtils.Now());
        }
    
        /// <summary>
        /// The stamp is refreshed after the base Write returns, whatever HRESULT it gives, so a
        /// failed write still moves the modify time forward.
        /// </summary>
        [return: HRESULT()]
        public override int Write(byte[] pv, int cb, IntPtr pcbWritten) {
            int Result = base.Write(pv, cb, pcbWritten);
            this.FModifyTime = SysUtils.DateTimeToFileDate(SysUtils.Now());
            return Result;
        }

        /// <summary>
        /// Returns the stored stamp without changing it.
        /// </summary>
        public virtual int GetModifyTime() {
            int Result = this.FModifyTime;
            return Result;
        }
    
        /// <summary>
        /// An explicitly set time lasts only until the next Write, which overwrites it with the
        /// current time.
        /// </summary>
        public virtual void SetModifyTime(int Value) {
            this.FModifyTime = Value;
        }

        static TTStreamAdapter() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.IStreams).TypeHandle);
        }
    }
    
    /// <summary>
    /// Adapter whose MemoryStream property exposes the wrapped stream as a TMemoryStream.
    /// </summary>
    [TUnitName(@"Elrevia.Vcl.Design.IStreams")]
    public class TIMemoryStream : TTStreamAdapter {
        internal TMemoryStream GetMemoryStream() {
            // The 'as' cast yields null when the wrapped stream is some other TStream.
            TMemoryStream Result = (this.Stream as TMemoryStream);
            return Result;
        }
    
        [System.ComponentModel.Browsable(false)]
        public TMemoryStream MemoryStream {
            get {
                TMemoryStream Result = this.GetMemoryStream();
                return Result;
            }
        }

        static TIMemoryStream() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.IStreams).TypeHandle);
        }
    }
    
    /// <summary>
    /// Thin subclass of TCLRStreamWrapper whose only addition is running the IStreams unit's class
    /// constructor.
    /// </summary>
    [TUnitName(@"Elrevia.Vcl.Design.IStreams")]
    public class TIDEStreamWrapper : TCLRStreamWrapper {
        static TIDEStreamWrapper() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.IStreams).TypeHandle);
        }
        public TIDEStreamWrapper(System.IO.Stream AHandle) : 
                base(AHandle) {
        }
    }
    
    /// <summary>
    /// Wraps a System.IO.Stream and forwards modify-time reads and writes to it when it implements
    /// IOTAStreamModifyTime.
    /// </summary>
    [TUnitName(@"Elrevia.Vcl.Design.IStreams")]
    public class TVirtualStream : TIDEStreamWrapper {
        internal IOTAStreamModifyTime FStreamModifyTime;
        public TVirtualStream(System.IO.Stream AStream) : 
                base(AStream) {
            object ModifyTime;
            // Supports queries the stream for IOTAStreamModifyTime and returns the found interface
            // through ModifyTime.
            bool Supported = SysUtils.Supports(AStream, typeof(IOTAStreamModifyTime).TypeHandle, out ModifyTime);
            this.FStreamModifyTime = (ModifyTime as IOTAStreamModifyTime);
            // When the query fails, the field is forced back to null, so the null checks below can
            // stand in for "not supported".
            if (!Supported) {
                this.FStreamModifyTime = null;
            }
        }

        /// <summary>
        /// A stream without modify-time support reports 0.
        /// </summary>
        public int GetModifyTime() {
            int Result;
            if ((this.FStreamModifyTime != null)) {
                Result = this.FStreamModifyTime.GetModifyTime();
            } else {
                Result = 0;
            }
            return Result;
        }

        /// <summary>
        /// Does nothing when the wrapped stream has no modify-time support.
        /// </summary>
        public void SetModifyTime(int Time) {
            if ((this.FStreamModifyTime != null)) {
                this.FStreamModifyTime.SetModifyTime(Time);
            }
        }

        static TVirtualStream() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.IStreams).TypeHandle);
        }
    }
    
    /// <summary>
    /// Presents a COM IStream as a TStream by forwarding SetSize, Read, Seek and Write to it.
    /// </summary>
    [TUnitName(@"Elrevia.Vcl.Design.IStreams")]
    public class TComIStreamAdapter : TStream, IDisposable {
        internal IStream FStream;
        protected internal bool Disposed_;
        /// <summary>
        /// Passes the new size straight to IStream.SetSize without changing the current position.
        /// </summary>
        protected internal override void SetSize(long NewSize) {
            this.FStream.SetSize(NewSize);
        }
        public TComIStreamAdapter([In] IStream AStream) {
            this.FStream = AStream;
        }
    
        /// <summary>
        /// Only drops the reference and sets the flag; later calls do nothing, and nothing is
        /// called on the IStream here.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                this.FStream = null;
                this.Disposed_ = true;
            }
        }
    
        /// <summary>
        /// IStream.Read takes no offset, so a non-zero Offset is handled by reading into a
        /// temporary array and copying the result into place.
        /// </summary>
        public override int Read(ref byte[] Buffer, int Offset, int Count) {
            int Result = 0;
            // The count is boxed and the box is pinned, so its address can be passed as the
            // bytes-read pointer; IStream writes into the box, and the unboxing below reads that
            // value back.
            object BytesRead = Result;
            GCHandle Handle = GCHandle.Alloc(BytesRead, GCHandleType.Pinned);
            try {
                IntPtr BytesReadPtr = Handle.AddrOfPinnedObject();
                // For example, with Offset 10 and Count 4, a read that returns 3 bytes copies
                // Temp[0..2] to Buffer[10..12]; a negative Count gives an empty Temp.
                if (Offset != 0) {
                    byte[] Temp = new byte[(Count < 0) ? 0 : Count];
                    this.FStream.Read(Temp, Count, BytesReadPtr);
                    // Only the bytes actually read are copied, so a short read leaves the rest of
                    // Buffer untouched.
                    Result = (int)BytesRead;
                    System.Array.Copy(Temp, 0, Buffer, Offset, Result);
                } else {
                    this.FStream.Read(Buffer, Count, BytesReadPtr);
                    Result = (int)BytesRead;
                }
            } finally {
                if (Handle.IsAllocated) {
                    Handle.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// The new absolute position comes back through a pinned boxed long, in the same way as the
        /// count in Read.
        /// </summary>
        public override long Seek([In] long Offset, TSeekOrigin Origin) {
            long Result = 0;
            object NewPosition = Result;
            GCHandle Handle = GCHandle.Alloc(NewPosition, GCHandleType.Pinned);
            try {
                IntPtr NewPositionPtr = Handle.AddrOfPinnedObject();
                // The TSeekOrigin value is passed as its integer value, so its order must match
                // the IStream seek origins.
                this.FStream.Seek(Offset, (int)Origin, NewPositionPtr);
                Result = (long)NewPosition;
            } finally {
                if (Handle.IsAllocated) {
                    Handle.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// Mirrors Read: a non-zero Offset copies Count bytes starting at Offset into a temporary
        /// array, because IStream.Write always starts at index 0.
        /// </summary>
        public override int Write([In] byte[] Buffer, int Offset, int Count) {
            int Result = 0;
            object BytesWritten = Result;
            GCHandle Handle = GCHandle.Alloc(BytesWritten, GCHandleType.Pinned);
            try {
                IntPtr BytesWrittenPtr = Handle.AddrOfPinnedObject();
                if (Offset != 0) {
                    byte[] Temp = new byte[(Count < 0) ? 0 : Count];
                    // For example, with Offset 8 and Count 5, Buffer[8..12] becomes Temp[0..4]
                    // before it is written.
                    System.Array.Copy(Buffer, Offset, Temp, 0, Count);
                    this.FStream.Write(Temp, Count, BytesWrittenPtr);
                } else {
                    this.FStream.Write(Buffer, Count, BytesWrittenPtr);
                }
                Result = (int)BytesWritten;
            } finally {
                if (Handle.IsAllocated) {
                    Handle.Free();
                }
            }
            return Result;
        }

        static TComIStreamAdapter() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.IStreams).TypeHandle);
        }
    }
    
    [TUnitName(@"Elrevia.Vcl.Design.Events")]
    public partial class THandler {
        /// <summary>
        /// Delegate stored for each registration; TEvent wraps every added handler in one of these
        /// objects.
        /// </summary>
        public TNotifyEvent Handler;

        /// <summary>
        /// Used by TEvent.Remove to free the wrapper before the list entry is deleted.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference Result = TObjectHelper.ClassType(this);
            return Result;
        }
    
        /// <summary>
        /// Class methods cast the HandlerRef to ClassReference and delegate to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(HandlerRef Self) {
            string Result = TObjectHelper.ClassName((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool ClassNameIs(HandlerRef Self, [In] string Name) {
            bool Result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
            return Result;
        }
    
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethod(4u)]
        public static ClassReference ClassParent(HandlerRef Self) {
            ClassReference Result = TObjectHelper.ClassParent((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static System.Type ClassInfo(HandlerRef Self) {
            System.Type Result = TObjectHelper.ClassInfo((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool InheritsFrom(HandlerRef Self, ClassReference AClass) {
            bool Result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
            return Result;
        }
    
        [TMethod(4u)]
        public static MemberInfo MethodAddress(HandlerRef Self, [In] string AName) {
            MemberInfo Result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
            return Result;
        }
    
        [TMethod(4u)]
        public static string MethodName(HandlerRef Self, MemberInfo ACode) {
            string Result = TObjectHelper.MethodName((ClassReference)Self, ACode);
            return Result;
        }
    
        public object FieldAddress([In] string AName) {
            object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
    
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the Events unit's class constructor before THandler is used.
        /// </summary>
        static THandler() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Events).TypeHandle);
        }
    }
    
    [TUnitName(@"Elrevia.Vcl.Design.Events")]
    public partial class TEvent : IDisposable {
        /// <summary>
        /// Holds THandler wrappers in the order they were added.
        /// </summary>
        protected internal TList List;
        protected internal bool Disposed_;
        public TEvent() {
            this.List = new TList();
        }
    
        /// <summary>
        /// Frees the list only once; the flag makes repeated calls do nothing.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                this.List.Free();
                this.Disposed_ = true;
            }
        }
    
        /// <summary>
        /// Adds a handler at most once. Presence is tested by delegate equality, so a delegate for
        /// the same method and target counts as already added.
        /// </summary>
        public void Add(TNotifyEvent AHandler) {
            if ((this.IndexOf(AHandler) < 0)) {
                THandler handler = new THandler();
                handler.Handler = AHandler;
                this.List.Add(handler);
            }
        }
    
        /// <summary>
        /// Linear scan comparing delegates with object.Equals; it returns the first matching index,
        /// or -1 when there is no match or the list is empty.
        /// </summary>
        public int IndexOf(TNotifyEvent AHandler) {
            int Count = this.List.Count;
            for (int i = 0; i < Count; i++) {
                if (object.Equals((this.List.get_Items(i) as THandler).Handler, AHandler)) {
                    return i;
                }
            }
            return -1;
        }
    
        /// <summary>
        /// Removes only the first matching registration; an unknown handler is ignored.
        /// </summary>
        public void Remove(TNotifyEvent AHandler) {
            int I = this.IndexOf(AHandler);
            if ((I > -1)) {
                (this.List.get_Items(I) as THandler).Free();
                this.List.Delete(I);
            }
        }
    
        /// <summary>
        /// Calls handlers from the last added to the first; with three handlers at indexes 0, 1 and
        /// 2, the order is 2, 1, 0, and an empty list calls nothing.
        /// </summary>
        public void Send(object Sender) {
            int I = (this.List.Count - 1);
            if ((I >= 0)) {
                // Walking downward means a handler that removes the entry at the current index
                // leaves the lower indexes still to be called in place.
                do {
                    (this.List.get_Items(I) as THandler).Handler(Sender);
                    I--;
                } while ((I != -1));
            }
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference Result = TObjectHelper.ClassType(this);
            return Result;
        }
    
        /// <summary>
        /// Class methods cast the EventRef to ClassReference and delegate to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(EventRef Self) {
            string Result = TObjectHelper.ClassName((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool ClassNameIs(EventRef Self, [In] string Name) {
            bool Result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
            return Result;
        }
    
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethod(4u)]
        public static ClassReference ClassParent(EventRef Self) {
            ClassReference Result = TObjectHelper.ClassParent((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static System.Type ClassInfo(EventRef Self) {
            System.Type Result = TObjectHelper.ClassInfo((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool InheritsFrom(EventRef Self, ClassReference AClass) {
            bool Result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
            return Result;
        }
    
        [TMethod(4u)]
        public static MemberInfo MethodAddress(EventRef Self, [In] string AName) {
            MemberInfo Result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
            return Result;
        }
    
        [TMethod(4u)]
        public static string MethodName(EventRef Self, MemberInfo ACode) {
            string Result = TObjectHelper.MethodName((ClassReference)Self, ACode);
            return Result;
        }
    
        public object FieldAddress([In] string AName) {
            object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
    
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TEvent() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Events).TypeHandle);
        }
    }
    
    [TUnitName(@"Elrevia.Vcl.Design.ToolUtils")]
    public partial class TOTAClass : IImplementation {
        /// <summary>
        /// Interface list created in the constructor and handed out, unchanged, by the NotifyList
        /// property.
        /// </summary>
        protected internal IInterfaceList FNotifyList;
        /// <summary>
        /// The implementing object is the instance itself.
        /// </summary>
        protected internal object GetInstance() {
            object Result = this;
            return Result;
        }
    
        /// <summary>
        /// Explicit IImplementation member that forwards to the protected GetInstance.
        /// </summary>
        object IImplementation.GetInstance() {
            return this.GetInstance();
        }
    
        public TOTAClass() {
            this.FNotifyList = new TInterfaceList();
        }

        /// <summary>
        /// Returns the same list instance each time, so callers add and remove notifiers on the
        /// shared list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IInterfaceList NotifyList {
            get {
                IInterfaceList Result = this.FNotifyList;
                return Result;
            }
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference Result = TObjectHelper.ClassType(this);
            return Result;
        }
    
        /// <summary>
        /// Class methods cast the OtaClassRef to ClassReference and delegate to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(OtaClassRef Self) {
            string Result = TObjectHelper.ClassName((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool ClassNameIs(OtaClassRef Self, [In] string Name) {
            bool Result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
            return Result;
        }
    
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethod(4u)]
        public static ClassReference ClassParent(OtaClassRef Self) {
            ClassReference Result = TObjectHelper.ClassParent((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static System.Type ClassInfo(OtaClassRef Self) {
            System.Type Result = TObjectHelper.ClassInfo((ClassReference)Self);
            return Result;
        }
    
        [TMethod(4u)]
        public static bool InheritsFrom(OtaClassRef Self, ClassReference AClass) {
            bool Result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
            return Result;
        }
    
        [TMethod(4u)]
        public static MemberInfo MethodAddress(OtaClassRef Self, [In] string AName) {
            MemberInfo Result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
            return Result;
        }
    
        [TMethod(4u)]
        public static string MethodName(OtaClassRef Self, MemberInfo ACode) {
            string Result = TObjectHelper.MethodName((ClassReference)Self, ACode);
            return Result;
        }
    
        public object FieldAddress([In] string AName) {
            object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
    
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TOTAClass() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ToolUtils).TypeHandle);
        }
    }
    
    /// <summary>
    /// Filer that DefineProperties calls back into; FState decides whether each callback collects a
    /// name, forwards a value to FWriter, or reads a value from FReader.
    /// </summary>
    [TUnitName(@"Elrevia.Vcl.Design.Update")]
    public class TUpdateFiler : TFiler, IDisposable {
        /// <summary>
        /// Names collected during the first filter pass; Update writes and reads only these.
        /// </summary>
        internal TStringList FPropertyList;
        internal TUpdateObject FUpdateObject;
        internal TWriter FWriter;
        internal TReader FReader;
        /// <summary>
        /// False until Filter first finishes; while false, FilterProp adds names to the list.
        /// </summary>
        internal bool FFiltered;
        /// <summary>
        /// Selects the branch taken by DefineProperty and DefineBinaryProperty.
        /// </summary>
        internal TUpdateFilterState FState;
        /// <summary>
        /// Name last read from the stream in ReadProperties; only the defined property whose name
        /// matches it, ignoring case, is read.
        /// </summary>
        internal string FPropName;
        /// <summary>
        /// When true, FilterProp removes names reported with HasData true; the constructor sets it
        /// to true after its own Filter call.
        /// </summary>
        internal bool FCompare;
        protected internal bool Disposed_;
        /// <summary>
        /// True when no property names remain to copy.
        /// </summary>
        internal bool Empty() {
            bool Result = (this.FPropertyList.Count == 0);
            return Result;
        }
    
        /// <summary>
        /// On the first call it always runs; on later calls it runs only while names remain, and
        /// then it can only remove names.
        /// </summary>
        internal void Filter() {
            if (!this.FFiltered || !this.Empty()) {
                this.Root = this.FUpdateObject.FObjectOwner;
                this.Ancestor = this.FUpdateObject.FAncestor;
                this.FState = TUpdateFilterState.usFilter;
                // With state usFilter, every property the object defines arrives in FilterProp.
                new TFilerAccess(this.FUpdateObject.FObject).DefineProperties(this);
            }
            // Set even when the pass was skipped, so later passes never add names.
            this.FFiltered = true;
        }
    
        /// <summary>
        /// For example, with FCompare true and HasData true, a name is added and removed in the
        /// same call; with FCompare false, every name stays.
        /// </summary>
        internal void FilterProp([In] string Name, bool HasData) {
            if (!this.FFiltered) {
                this.FPropertyList.Add(Name);
            }
            // A non-bitwise '&' on two bools; both sides are evaluated, and the result is the
            // logical AND.
            if ((this.FCompare & HasData)) {
                int I = this.FPropertyList.IndexOf(Name);
                if ((I != -1)) {
                    this.FPropertyList.Delete(I);
                }
            }
        }
    
        /// <summary>
        /// Does nothing when the list is empty; otherwise it writes the ancestor's listed
        /// properties to a memory stream and reads them back onto the object.
        /// </summary>
        internal void Update() {
            if (!this.Empty()) {
                TMemoryStream s = new TMemoryStream();
                try {
                    this.WriteProperties(s);
                    // Rewinds so the reader starts at the first written property name.
                    s.Position = 0;
                    this.ReadProperties(s);
                } finally {
                    s.Free();
                    this.FCompare = true;
                }
            }
        }
    
        /// <summary>
        /// Writes the properties of the ancestor, with the object as the Ancestor of the filer and
        /// the ancestor's owner as Root.
        /// </summary>
        private void WriteProperties(TMemoryStream S) {
            this.FWriter = new TWriter(S, 1024);
            try {
                // Ancestor and Root are swapped compared with Filter, which used the object's
                // owner and the ancestor.
                this.Ancestor = this.FUpdateObject.FObject;
                this.Root = this.FUpdateObject.FAncestorOwner;
                this.FState = TUpdateFilterState.usWriting;
                new TFilerAccess(this.FUpdateObject.FAncestor).DefineProperties(this);
                // ReadProperties stops at the first list end; it does not read the second.
                this.FWriter.WriteListEnd();
                this.FWriter.WriteListEnd();
            } finally {
                this.FWriter.Free();
                this.FWriter = null;
            }
        }
    
        /// <summary>
        /// Reads name and value pairs until the list end, giving each name to the object's
        /// DefineProperties so that the matching property can read its value.
        /// </summary>
        private void ReadProperties(TMemoryStream S) {
            this.FReader = new TReader(S, 1024);
            try {
                // No ancestor is set for reading, and Root is the object's owner.
                this.FReader.Ancestor = null;
                this.FReader.Root = this.FUpdateObject.FObjectOwner;
                this.FState = TUpdateFilterState.usReading;
                // Each pass through the loop calls DefineProperties once; every defined property
                // is offered, but only the one matching FPropName reads.
                while (!this.FReader.EndOfList()) {
                    this.FPropName = this.FReader.ReadStr();
                    new TFilerAccess(this.FUpdateObject.FObject).DefineProperties(this);
                }
            } finally {
                this.FReader.Free();
            }
        }
    
        /// <summary>
        /// Passing null and 0 to the base constructor gives the filer no stream or buffer of its
        /// own; all data goes through FWriter or FReader.
        /// </summary>
        public TUpdateFiler(TUpdateObject AUpdateObject, bool ACompare) : 
                base(null, 0) {
            this.FPropertyList = new TStringList();
            this.FUpdateObject = AUpdateObject;
            this.FCompare = ACompare;
            // Filter runs here with the caller's compare flag, so ACompare false keeps every
            // defined name in the list.
            this.Filter();
            // From here on, FilterProp removes names reported with data, and writing includes only
            // listed names.
            this.FCompare = true;
        }
    
        /// <summary>
        /// Frees the name list once; the writer and reader are freed by the methods that create
        /// them.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                this.FPropertyList.Free();
                this.Disposed_ = true;
            }
        }
    
        /// <summary>
        /// Dispatches each plain property callback according to FState.
        /// </summary>
        public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) {
            switch (this.FState) {
                case TUpdateFilterState.usFilter:
                    this.FilterProp(Name, HasData);
                    break;
                case TUpdateFilterState.usReading:
                    // Reading needs a reader callback and a name equal to FPropName, compared
                    // without regard to case.
                    if (((ReadData != null) 
                                && (SysUtils.CompareText(Name, this.FPropName) == 0))) {
                        ReadData(this.FReader);
                    }
                    break;
                case TUpdateFilterState.usWriting:
                    // When FCompare is true, only the first condition can fail, so a property is
                    // written only when its name is still in the list.
                    if (((WriteData != null) && !this.FCompare) 
                                || (this.FPropertyList.IndexOf(Name) != -1)) {
                        this.FWriter.DefineProperty(Name, ReadData, WriteData, HasData);
                    }
                    break;
            }
        }
    
        /// <summary>
        /// Binary variant; while reading, it rebuilds the stored bytes into a memory stream for the
        /// property's reader.
        /// </summary>
        public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData) {
            TStreamProc LReadData = ReadData;
            switch (this.FState) {
                case TUpdateFilterState.usFilter:
                    this.FilterProp(Name, HasData);
                    break;
                case TUpdateFilterState.usReading:
                    if ((SysUtils.CompareText(Name, this.FPropName) == 0)) {
                        // Consumes the value-type marker that comes before the size and the raw
                        // bytes.
                        this.FReader.ReadValue();
                        TMemoryStream LStream = new TMemoryStream();
                        try {
                            int Size = 0;
                            // The size is a 4-byte integer; for example, a size of 12 leads to
                            // reading 12 bytes into Buffer.
                            this.FReader.Read(ref Size, 4);
                            LStream.SetSize(Size);
                            // A negative size gives an empty buffer instead of an allocation
                            // error.
                            byte[] Buffer = new byte[(Size < 0) ? 0 : Size];
                            this.FReader.Read(ref Buffer, Size);
                            LStream.Write(Buffer, Size);
                            LStream.Position = 0;
                            LReadData(LStream);
                        } finally {
                            LStream.Free();
                        }
                    }
                    break;
                case TUpdateFilterState.usWriting:
                    // Binary properties are written only when their name is listed; there is no
                    // FCompare bypass here.
                    if ((this.FPropertyList.IndexOf(Name) != -1)) {
                        this.FWriter.DefineBinaryProperty(Name, LReadData, WriteData, HasData);
                    }
                    break;
            }
        }
    
        /// <summary>
        /// Empty because this filer buffers nothing itself; FWriter and FReader manage their own
        /// buffers.
        /// </summary>
        public override void FlushBuffer() {
        }

        /// <summary>
        /// Runs the Update unit's class constructor before TUpdateFiler is used.
        /// </summary>
        static TUpdateFiler() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Update).TypeHandle);
        }
    }
}
