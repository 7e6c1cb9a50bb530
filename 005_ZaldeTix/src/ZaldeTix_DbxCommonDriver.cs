/*
 * Holds the shared settings for database driver calls: error and trace handlers, a trace mask and
 * level, a formatter, and a byte reader that refuses every read. A context either owns its
 * handlers or, when built from another context, sends traces and errors to the context that
 * registered them, through FOnErrorDBXContext and FOnTraceDBXContext. Error calls the routed
 * handler and then always throws. Because of that, each read on TDBXClosedByteReader ends in a
 * raised error. TDBXByteReader is the abstract read contract, with GetBoolean built on GetInt16.
 * Each class's static constructor makes the DBXCommon unit initialize first.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CBRType = Elrevia.Vcl.CBRType;
using LongBool = Elrevia.Delphi.LongBool;
namespace ZaldeTix{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXContext : System.IDisposable
    {
        /// <summary>
        /// Running the DBXCommon unit's class constructor first means its unit-level setup is done
        /// before any member of this class is used.
        /// </summary>
        static TDBXContext(){
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        /// <summary>
        /// Error calls this handler before it throws. Error reads it through FOnErrorDBXContext,
        /// not straight from this field.
        /// </summary>
        internal TDBXErrorEvent FOnError;
        internal TDBXTraceEvent FOnTrace;
        /// <summary>
        /// IsTracing tests requested flags against this bit mask. A flag passes when it shares at
        /// least one set bit with the mask.
        /// </summary>
        internal int FTraceFlags;
        /// <summary>
        /// IsTracingLevel uses this as its threshold: a requested level passes when it is equal to
        /// or above this value.
        /// </summary>
        internal int FTraceLevel;
        /// <summary>
        /// The default constructor creates this reader and Dispose releases it. Every read on it
        /// raises an error.
        /// </summary>
        internal TDBXByteReader FClosedByteReader;
        internal TDBXFormatter FDBXFormatter;
        /// <summary>
        /// Error uses the FOnError of the context held here. SetOnError sets it to this, and the
        /// copy constructor copies it from the source, so contexts built from another one report to
        /// the same handler.
        /// </summary>
        protected internal TDBXContext FOnErrorDBXContext;
        /// <summary>
        /// Trace, IsTracing and IsTracingLevel read this context. SetOnTrace and SetTraceFlags set
        /// it, and the copy constructor copies it from the source.
        /// </summary>
        protected internal TDBXContext FOnTraceDBXContext;
        protected internal bool Disposed_;
        /// <summary>
        /// Assigning a handler makes this context the error target. Clearing the handler drops the
        /// target, so a copied context also loses the routing it inherited.
        /// </summary>
        internal void SetOnError([In] TDBXErrorEvent Value)
        {
            this.FOnError = Value;
            if(Value != null)
                this.FOnErrorDBXContext = this;
            else
                this.FOnErrorDBXContext = null;
        }
        /// <summary>
        /// Works like SetOnError. A null value removes the trace target, which turns IsTracing and
        /// IsTracingLevel to false.
        /// </summary>
        internal void SetOnTrace([In] TDBXTraceEvent Value)
        {
            this.FOnTrace = Value;
            if(Value != null)
                this.FOnTraceDBXContext = this;
            else
                this.FOnTraceDBXContext = null;
        }
        /// <summary>
        /// Setting flags makes this context the trace target even when FOnTrace is null. In that
        /// case Trace finds no handler on it and returns cbrCONTINUE.
        /// </summary>
        internal void SetTraceFlags([In] int Value)
        {
            this.FTraceFlags = Value;
            this.FOnTraceDBXContext = this;
        }
        internal void SetTraceLevel([In] int Value)
        {
            this.FTraceLevel = Value;
        }
        internal void SetDBXFormatter([In] TDBXFormatter DBXFormatter)
        {
            this.FDBXFormatter = DBXFormatter;
        }
        /// <summary>
        /// When the target context has a handler, the message, flag, level and category are packed
        /// into a TDBXTraceInfo, and the handler's answer is returned. Otherwise cbrCONTINUE is
        /// returned. No level or flag filtering happens here; that is left to IsTracing and
        /// IsTracingLevel.
        /// </summary>
        protected internal CBRType Trace(int TraceLevel, int TraceFlag, string CustomCategory, string TraceMessage)
        {
            CBRType Result = default(CBRType);
            TDBXTraceInfo TraceInfo = default(TDBXTraceInfo);
            if(this.FOnTraceDBXContext != null && this.FOnTraceDBXContext.FOnTrace != null)
            {
                TraceInfo.Message = TraceMessage;
                TraceInfo.TraceFlag = TraceFlag;
                TraceInfo.TraceLevel = TraceLevel;
                TraceInfo.CustomCategory = CustomCategory;
                Result = this.FOnTraceDBXContext.FOnTrace(TraceInfo);
            }
            else
                Result = CBRType.cbrCONTINUE;
            return Result;
        }
        /// <summary>
        /// Copies the settings and the target references, not the target contexts, so traces and
        /// errors from the new context reach the source's handlers. FClosedByteReader is not copied
        /// and stays null on a context built this way.
        /// </summary>
        protected internal TDBXContext(TDBXContext DBXContext)
        {
            this.FOnError = DBXContext.FOnError;
            this.FOnTrace = DBXContext.FOnTrace;
            this.FTraceFlags = DBXContext.FTraceFlags;
            this.FTraceLevel = DBXContext.FTraceLevel;
            this.FOnErrorDBXContext = DBXContext.FOnErrorDBXContext;
            this.FOnTraceDBXContext = DBXContext.FOnTraceDBXContext;
            this.FDBXFormatter = DBXContext.FDBXFormatter;
        }
        public TDBXContext()
        {
            // These are the default trace mask and level. No trace target is set, so IsTracing and
            // IsTracingLevel report false until a handler or flags are assigned.
            this.FTraceFlags = 20191;
            this.FTraceLevel = 5;
            // The closed reader is given this context, so its failures are raised through this
            // context's Error.
            this.FClosedByteReader = new TDBXClosedByteReader(this);
        }
        [Elrevia.Delphi.TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            // The Disposed_ flag makes a second Dispose call do nothing.
            if(( this.Disposed_ == false))
            {
                // FreeAndNil takes an object by reference, so the field goes through a local of
                // type object. Whatever the call leaves there is written back with an as cast.
                Object ReaderObject = this.FClosedByteReader;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ReaderObject);
                this.FClosedByteReader = ReaderObject as TDBXByteReader;
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Returns true only when a trace target exists, that target has a target of its own, and
        /// this context's level is at or below the requested one. For example, with FTraceLevel 5,
        /// asking for 5 or 6 gives true and asking for 4 gives false. The handler itself is not
        /// checked.
        /// </summary>
        public bool IsTracingLevel(int TraceLevel)
        {
            bool Result;
            if(this.FOnTraceDBXContext != null)
            {
                if(this.FOnTraceDBXContext.FOnTraceDBXContext != null && this.FTraceLevel <= TraceLevel)
                    Result = true;
                else
                    Result = false;
            }
            else
                Result = false;
            return Result;
        }
        /// <summary>
        /// ANDs the requested flags with this context's FTraceFlags. For example, with mask 6
        /// (binary 110), asking for 2 gives true and asking for 1 gives false. The target checks
        /// are the same as in IsTracingLevel.
        /// </summary>
        public bool IsTracing(int TraceFlags)
        {
            bool Result;
            if(this.FOnTraceDBXContext != null)
            {
                if(this.FOnTraceDBXContext.FOnTraceDBXContext != null && ( TraceFlags & this.FTraceFlags) != 0)
                    Result = true;
                else
                    Result = false;
            }
            else
                Result = false;
            return Result;
        }
        /// <summary>
        /// Accepts every category, whatever the argument.
        /// </summary>
        public bool IsTracingCategory(string Category)
        {
            bool Result = true;
            return Result;
        }
        /// <summary>
        /// Sends the trace with level 5 and an empty category.
        /// </summary>
        public CBRType Trace(int TraceFlag, string TraceMessage)
        {
            CBRType Result = default(CBRType);
            Result = this.Trace(5, TraceFlag, "", TraceMessage);
            return Result;
        }
        public CBRType Trace(int TraceLevel, int TraceFlag, string TraceMessage)
        {
            CBRType Result = default(CBRType);
            Result = this.Trace(TraceLevel, TraceFlag, "", TraceMessage);
            return Result;
        }
        /// <summary>
        /// Custom-category traces use the caller's level and the fixed flag value 16384.
        /// </summary>
        public CBRType Trace(int TraceLevel, string CustomCategory, string TraceMessage)
        {
            CBRType Result = default(CBRType);
            Result = this.Trace(TraceLevel, 16384, CustomCategory, TraceMessage);
            return Result;
        }
        /// <summary>
        /// The routed handler sees the error before it is thrown but cannot stop the throw, so this
        /// method never returns normally.
        /// </summary>
        public void Error(int ErrorCode, string ErrorMessage)
        {
            TDBXError E = new TDBXError(ErrorCode, ErrorMessage);
            if(this.FOnErrorDBXContext != null && this.FOnErrorDBXContext.FOnError != null)
                this.FOnErrorDBXContext.FOnError(E);
            throw E;
        }
        /// <summary>
        /// Hands off to the two-argument overload, which builds and throws the error.
        /// </summary>
        public void Error(int ErrorCode, string ErrorMessage, System.Exception InnerException)
        {
            this.Error(ErrorCode, ErrorMessage);
        }
        /// <summary>
        /// Synchronized locks this instance, so the getter, setter and event add on one context do
        /// not interleave.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDBXErrorEvent get_OnError()
        {
            TDBXErrorEvent Result = default(TDBXErrorEvent);
            Result = this.FOnError;
            return Result;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnError([In] TDBXErrorEvent Value)
        {
            this.SetOnError(Value);
        }
        [Browsable(false)]
        public event TDBXErrorEvent OnError
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Adding goes through SetOnError, which replaces the one stored handler instead of
                // combining delegates. Only the last handler added is called.
                this.set_OnError(value);
            }
            remove
            {
            }
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDBXTraceEvent get_OnTrace()
        {
            TDBXTraceEvent Result = default(TDBXTraceEvent);
            Result = this.FOnTrace;
            return Result;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnTrace([In] TDBXTraceEvent Value)
        {
            this.SetOnTrace(Value);
        }
        [Browsable(false)]
        public event TDBXTraceEvent OnTrace
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Replaces the stored trace handler in the same way, through SetOnTrace.
                this.set_OnTrace(value);
            }
            remove
            {
            }
        }
        [Browsable(false)]
        public int TraceFlags
        {
            get
            {
                int Result = default(int);
                Result = this.FTraceFlags;
                return Result;
            }
            [param: In]
            set
            {
                // Goes through SetTraceFlags, which also makes this context the trace target.
                this.SetTraceFlags(value);
            }
        }
        [Browsable(false)]
        public int TraceLevel
        {
            get
            {
                int Result = default(int);
                Result = this.FTraceLevel;
                return Result;
            }
            [param: In]
            set
            {
                // Only the field changes; the trace target is left as it was.
                this.SetTraceLevel(value);
            }
        }
        [Browsable(false)]
        public TDBXByteReader ClosedByteReader
        {
            // Null on contexts made by the copy constructor.
            get
            {
                TDBXByteReader Result = default(TDBXByteReader);
                Result = this.FClosedByteReader;
                return Result;
            }
        }
        [Browsable(false)]
        public TDBXFormatter DBXFormatter
        {
            get
            {
                TDBXFormatter Result = default(TDBXFormatter);
                Result = this.FDBXFormatter;
                return Result;
            }
            [param: In]
            set
            {
                // Only the field is stored. This class does not use the formatter itself.
                this.SetDBXFormatter(value);
            }
        }
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static string ClassName(TDBXContext.al Self)
        {
            // Casts Self to ClassReference and forwards to TObjectHelper. The class-level helpers
            // below follow the same pattern.
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static bool ClassNameIs(TDBXContext.al Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }
        [Elrevia.Delphi.TMethod(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDBXContext.al Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static global::System.Type ClassInfo(TDBXContext.al Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static bool InheritsFrom(TDBXContext.al Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static global::System.Reflection.MemberInfo MethodAddress(TDBXContext.al Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static string MethodName(TDBXContext.al Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
    /// <summary>
    /// A byte reader whose every read raises error code 100 with the SReaderClosed resource
    /// message, through the context it was built with. The context's default constructor creates
    /// one for each context.
    /// </summary>
    internal class TDBXClosedByteReader : TDBXByteReader
    {
        static TDBXClosedByteReader(){
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        /// <summary>
        /// Error always throws after calling the routed error handler, so no caller of this method
        /// runs past it.
        /// </summary>
        internal void InvalidOperation()
        {
            this.FDBXContext.Error(100, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs),"ZaldeTix.DBXCommonResStrs:SReaderClosed"));
        }
        /// <summary>
        /// Keeps the owning context in the base field, which InvalidOperation needs in order to
        /// raise its error.
        /// </summary>
        protected internal TDBXClosedByteReader(TDBXContext DBXContext) : base (DBXContext)
        {
        }
        public override void GetAnsiString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetWideString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetUInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetUInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetInt32(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetInt64(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetSingle(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetDouble(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetBcd(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetTimeStamp(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetTimeStampOffset(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetTime(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override void GetDate(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        /// <summary>
        /// Length and IsNull are left untouched, because the throw comes first.
        /// </summary>
        public override void GetByteLength(int Ordinal, ref long Length, ref LongBool IsNull)
        {
            this.InvalidOperation();
        }
        public override long GetBytes(int Ordinal, long Offset, [In] byte[] Value, long ValueOffset, long Length, ref LongBool IsNull)
        {
            // Result is only a default value; InvalidOperation throws before the return is
            // reached.
            long Result = default(long);
            this.InvalidOperation();
            return Result;
        }
    }
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
    public abstract partial class TDBXByteReader
    {
        static TDBXByteReader(){
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        /// <summary>
        /// Set once by the constructor. Subclasses raise their errors through it.
        /// </summary>
        protected TDBXContext FDBXContext;
        /// <summary>
        /// The typed getters share one shape: an ordinal, a caller's byte buffer Value with a
        /// starting Offset, and an IsNull flag passed by reference.
        /// </summary>
        public abstract void GetAnsiString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetWideString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetUInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetUInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetInt32(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetInt64(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetSingle(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetDouble(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetBcd(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetTimeStamp(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetTimeStampOffset(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetTime(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        public abstract void GetDate(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull);
        /// <summary>
        /// These two differ from the typed getters. GetByteLength reports a length through a
        /// reference, and GetBytes takes a source Offset, a destination ValueOffset and a Length
        /// and returns a long.
        /// </summary>
        public abstract void GetByteLength(int Ordinal, ref long Length, ref LongBool IsNull);
        public abstract long GetBytes(int Ordinal, long Offset, [In] byte[] Value, long ValueOffset, long Length, ref LongBool IsNull);
        protected internal TDBXByteReader(TDBXContext DBXContext)
        {
            this.FDBXContext = DBXContext;
        }
        /// <summary>
        /// A boolean is read as a 16-bit integer through GetInt16, so a subclass that overrides
        /// GetInt16 gets boolean reads too. On TDBXClosedByteReader this raises the closed-reader
        /// error.
        /// </summary>
        public virtual void GetBoolean(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            this.GetInt16(Ordinal, Value, Offset, ref IsNull);
        }
        public void Free()
        {
            // Passes this reader to TObjectHelper.Free.
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static string ClassName(TDBXByteReader.an Self)
        {
            // Casts Self to ClassReference and forwards to TObjectHelper, like the other
            // class-level helpers in this class.
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static bool ClassNameIs(TDBXByteReader.an Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }
        [Elrevia.Delphi.TMethod(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDBXByteReader.an Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static global::System.Type ClassInfo(TDBXByteReader.an Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static bool InheritsFrom(TDBXByteReader.an Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static global::System.Reflection.MemberInfo MethodAddress(TDBXByteReader.an Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static string MethodName(TDBXByteReader.an Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
