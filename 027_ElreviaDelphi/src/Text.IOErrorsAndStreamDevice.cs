/*
 * Defines the runtime's file I/O error types and a file-backed text device that opens and closes
 * `Text` records with `StreamReader` and `StreamWriter`. Each exception has a nested class
 * reference with a static shared instance, which records the exception's type handle and parent
 * reference and builds new instances through `bq` overloads that match the exception's
 * constructors. Static constructors form a chain: the class reference initializes its exception
 * type, and the exception type initializes `Elrevia.Delphi.Units.System`, so the unit is set up
 * before any of these types is used. The factory keeps no state of its own; `Open` stores a reader
 * or writer and the new mode on the given `Text`, and `Close` flushes, closes and resets them, so
 * the two are called in turn on the same record.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MetaERuntimeError = Elrevia.Delphi.ERuntimeError.MetaERuntimeError;
namespace Elrevia.Delphi {
    /// <summary>
    /// Runtime error for a bad file name; the five file error classes that follow repeat this exact
    /// layout and differ only in the type they name and the name of their shared class reference
    /// field.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EInvalidFilename : ERuntimeError {
        
        /// <summary>
        /// Runs the System unit's class constructor before this type is first used, so the unit is
        /// initialized before any instance exists; `RunClassConstructor` does nothing when that
        /// constructor has already run.
        /// </summary>
        static EInvalidFilename() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        /// <summary>
        /// These three constructors are the ones the class reference's `bq` overloads call, one
        /// overload per constructor.
        /// </summary>
        public EInvalidFilename() {
        }
        
        public EInvalidFilename(string message) : base(message) {
        }
        
        public EInvalidFilename(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        /// <summary>
        /// Class reference for `EInvalidFilename`, letting code create and inspect this exception
        /// type through an object rather than the type name.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaEInvalidFilename : MetaERuntimeError {
            
            /// <summary>
            /// Shared class reference created when this nested type is initialized, so callers can
            /// use it instead of building their own.
            /// </summary>
            public static MetaEInvalidFilename dj = new MetaEInvalidFilename();
            
            public MetaEInvalidFilename() {
                // Ties this class reference to the exception type it describes. FClassParent links
                // it to MetaERuntimeError.Instance as its parent reference.
                FInstanceTypeHandle = typeof(EInvalidFilename).TypeHandle;
                FClassParent = MetaERuntimeError.Instance;
            }
            
            /// <summary>
            /// Forces `EInvalidFilename`'s class constructor, which in turn forces the System
            /// unit's, so using the class reference initializes the whole chain.
            /// </summary>
            static MetaEInvalidFilename() {
                RuntimeHelpers.RunClassConstructor(typeof(EInvalidFilename).TypeHandle);
            }
            
            /// <summary>
            /// Each `bq` overload forwards its arguments unchanged to the matching constructor and
            /// returns the new exception typed as object.
            /// </summary>
            public virtual object bq() {
                return new EInvalidFilename();
            }
            
            public virtual object bq(string message) {
                return new EInvalidFilename(message);
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                return new EInvalidFilename(message, innerException);
            }
        }
    }
    
    /// <summary>
    /// Same layout as `EInvalidFilename`; its class reference also gives
    /// `MetaERuntimeError.Instance` as parent.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class ETooManyOpenFiles : ERuntimeError {
        
        static ETooManyOpenFiles() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public ETooManyOpenFiles() {
        }
        
        public ETooManyOpenFiles(string message) : base(message) {
        }
        
        public ETooManyOpenFiles(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaETooManyOpenFiles : MetaERuntimeError {
            
            /// <summary>
            /// Shared class reference for `ETooManyOpenFiles`, created on first use of this nested
            /// type.
            /// </summary>
            public static MetaETooManyOpenFiles dk = new MetaETooManyOpenFiles();
            
            public MetaETooManyOpenFiles() {
                FInstanceTypeHandle = typeof(ETooManyOpenFiles).TypeHandle;
                FClassParent = MetaERuntimeError.Instance;
            }
            
            static MetaETooManyOpenFiles() {
                RuntimeHelpers.RunClassConstructor(typeof(ETooManyOpenFiles).TypeHandle);
            }
            
            public virtual object bq() {
                return new ETooManyOpenFiles();
            }
            
            public virtual object bq(string message) {
                return new ETooManyOpenFiles(message);
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                return new ETooManyOpenFiles(message, innerException);
            }
        }
    }
    
    /// <summary>
    /// Same layout as `EInvalidFilename`, with its own class reference parented to
    /// `MetaERuntimeError.Instance`.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EAccessDenied : ERuntimeError {
        
        static EAccessDenied() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public EAccessDenied() {
        }
        
        public EAccessDenied(string message) : base(message) {
        }
        
        public EAccessDenied(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaEAccessDenied : MetaERuntimeError {
            
            public static MetaEAccessDenied dl = new MetaEAccessDenied();
            
            public MetaEAccessDenied() {
                FInstanceTypeHandle = typeof(EAccessDenied).TypeHandle;
                FClassParent = MetaERuntimeError.Instance;
            }
            
            static MetaEAccessDenied() {
                RuntimeHelpers.RunClassConstructor(typeof(EAccessDenied).TypeHandle);
            }
            
            public virtual object bq() {
                return new EAccessDenied();
            }
            
            public virtual object bq(string message) {
                return new EAccessDenied(message);
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                return new EAccessDenied(message, innerException);
            }
        }
    }
    
    /// <summary>
    /// Same layout as `EInvalidFilename`, for the end-of-file error.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EEndOfFile : ERuntimeError {
        
        static EEndOfFile() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public EEndOfFile() {
        }
        
        public EEndOfFile(string message) : base(message) {
        }
        
        public EEndOfFile(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaEEndOfFile : MetaERuntimeError {
            
            public static MetaEEndOfFile dm = new MetaEEndOfFile();
            
            public MetaEEndOfFile() {
                FInstanceTypeHandle = typeof(EEndOfFile).TypeHandle;
                FClassParent = MetaERuntimeError.Instance;
            }
            
            static MetaEEndOfFile() {
                RuntimeHelpers.RunClassConstructor(typeof(EEndOfFile).TypeHandle);
            }
            
            public virtual object bq() {
                return new EEndOfFile();
            }
            
            public virtual object bq(string message) {
                return new EEndOfFile(message);
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                return new EEndOfFile(message, innerException);
            }
        }
    }
    
    /// <summary>
    /// Same layout as `EInvalidFilename`, for the disk-full error.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EDiskFull : ERuntimeError {
        
        static EDiskFull() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public EDiskFull() {
        }
        
        public EDiskFull(string message) : base(message) {
        }
        
        public EDiskFull(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaEDiskFull : MetaERuntimeError {
            
            public static MetaEDiskFull dn = new MetaEDiskFull();
            
            public MetaEDiskFull() {
                FInstanceTypeHandle = typeof(EDiskFull).TypeHandle;
                FClassParent = MetaERuntimeError.Instance;
            }
            
            static MetaEDiskFull() {
                RuntimeHelpers.RunClassConstructor(typeof(EDiskFull).TypeHandle);
            }
            
            public virtual object bq() {
                return new EDiskFull();
            }
            
            public virtual object bq(string message) {
                return new EDiskFull(message);
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                return new EDiskFull(message, innerException);
            }
        }
    }
    
    /// <summary>
    /// Same layout as `EInvalidFilename`; its shared class reference field is `dp`.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EInvalidInput : ERuntimeError {
        
        static EInvalidInput() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public EInvalidInput() {
        }
        
        public EInvalidInput(string message) : base(message) {
        }
        
        public EInvalidInput(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaEInvalidInput : MetaERuntimeError {
            
            public static MetaEInvalidInput dp = new MetaEInvalidInput();
            
            public MetaEInvalidInput() {
                FInstanceTypeHandle = typeof(EInvalidInput).TypeHandle;
                FClassParent = MetaERuntimeError.Instance;
            }
            
            static MetaEInvalidInput() {
                RuntimeHelpers.RunClassConstructor(typeof(EInvalidInput).TypeHandle);
            }
            
            public virtual object bq() {
                return new EInvalidInput();
            }
            
            public virtual object bq(string message) {
                return new EInvalidInput(message);
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                return new EInvalidInput(message, innerException);
            }
        }
    }
    
    /// <summary>
    /// Derives from `global::System.Exception` rather than `ERuntimeError`, so a catch for
    /// `ERuntimeError` does not catch it.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EClassDelegatorError : global::System.Exception {
        
        static EClassDelegatorError() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public EClassDelegatorError() {
        }
        
        public EClassDelegatorError(string message) : base(message) {
        }
        
        public EClassDelegatorError(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        /// <summary>
        /// Class reference for EClassDelegatorError. Unlike the file exceptions it derives from ClassReference
        /// and sets no FClassParent, because this exception derives directly from global::System.Exception,
        /// not ERuntimeError.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaEClassDelegatorError : ClassReference {
            
            public static MetaEClassDelegatorError dq = new MetaEClassDelegatorError();
            
            public MetaEClassDelegatorError() {
                FInstanceTypeHandle = typeof(EClassDelegatorError).TypeHandle;
            }
            
            static MetaEClassDelegatorError() {
                RuntimeHelpers.RunClassConstructor(typeof(EClassDelegatorError).TypeHandle);
            }
            
            public virtual object bq() {
                return new EClassDelegatorError();
            }
            
            public virtual object bq(string message) {
                return new EClassDelegatorError(message);
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                return new EClassDelegatorError(message, innerException);
            }
        }
    }
    
    /// <summary>
    /// Text device that ties a `Text` record to a file on disk; every piece of open-file state
    /// lives on the `Text` passed in, not in this object.
    /// </summary>
    internal class StreamTextDeviceFactory : ITextDeviceFactory {
        
        /// <summary>
        /// The four mode values are consecutive with `ModeClosed` lowest; `Open` depends on that
        /// order, and on `ModeOutput`'s bits also being set in `ModeInOut` (0xD7B3 &amp; 0xD7B2 =
        /// 0xD7B2).
        /// </summary>
        private const ushort ModeClosed = 0xD7B0;
        private const ushort ModeInput = 0xD7B1;
        private const ushort ModeOutput = 0xD7B2;
        private const ushort ModeInOut = 0xD7B3;
        
        /// <summary>
        /// Runs the unit's class constructor first, because Open reads
        /// Elrevia.Delphi.Units.System.AnsiEncoding.
        /// </summary>
        static StreamTextDeviceFactory() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public StreamTextDeviceFactory() {
        }
        
        /// <summary>
        /// Opens `t.Filename` in the requested `Mode`, replacing the record's reader or writer.
        /// `Mode` is compared against the constants above, not checked for range.
        /// </summary>
        public int Open(Text t, ushort Mode) {
            int result = 0;
            // Only records whose current mode is at most `ModeInOut` are opened: `ModeInput`,
            // `ModeOutput` and `ModeInOut` give 0, 1 and 2. A mode above `ModeInOut` skips the
            // body, leaving the record as it was, and `Open` still returns 0.
            if (t.Mode - ModeInput <= 2) {
                // Input opens a reader using the unit's `AnsiEncoding`; the true argument lets a
                // byte order mark at the start of the file override that encoding.
                if (Mode == ModeInput) {
                    t.Reader = new StreamReader(t.Filename, Elrevia.Delphi.Units.System.AnsiEncoding, true);
                    // Only the stream for the new mode is kept on the record; the other reference
                    // is set to null.
                    t.Writer = null;
                } else if ((Mode & ModeOutput) == ModeOutput) {
                    // `ModeOutput` & `ModeOutput` matches and so does `ModeInOut`, but `ModeInput`
                    // gives 0xD7B0 and does not. The append flag is true only for `ModeInOut`, so
                    // `ModeOutput` truncates the file and `ModeInOut` adds to its end. The writer
                    // uses `StreamWriter`'s default encoding, not `AnsiEncoding`.
                    t.Writer = new StreamWriter(t.Filename, (Mode == ModeInOut));
                    t.Reader = null;
                }
                // `t.Mode` changes only after the stream constructor returns; if it throws
                // (missing file, no access) the exception propagates and the record keeps its
                // previous mode. A `Mode` that matches neither branch still gets stored here
                // without any stream change.
                if (result == 0) {
                    t.Mode = Mode;
                }
            }
            // `result` is never changed in this method, so `Open` returns 0 and failures reach the
            // caller as exceptions.
            return result;
        }
        
        /// <summary>
        /// Flushes any pending writer text, then closes the underlying streams directly. Then
        /// it clears both references and marks the record closed, so a later Open passes the mode
        /// check. This is safe to call on an already closed record and always returns 0.
        /// </summary>
        public int Close(Text t) {
            // Closes the reader's underlying stream rather than disposing the reader object.
            if (t.Reader != null) {
                ((StreamReader)t.Reader).BaseStream.Close();
            }
            // Closing `BaseStream` directly bypasses the writer's own close, so the `Flush` first
            // is what moves buffered text into the file; without it that text would be lost.
            if (t.Writer != null) {
                ((StreamWriter)t.Writer).Flush();
                ((StreamWriter)t.Writer).BaseStream.Close();
            }
            // Both references are dropped even if they were already null, so the record carries no
            // stale stream into the next `Open`.
            t.Reader = null;
            t.Writer = null;
            t.Mode = ModeClosed;
            return 0;
        }
        
        /// <summary>
        /// `Free`, `ClassType`, `FieldAddress` and `Dispatch` are instance forms that pass this
        /// object to the matching `TObjectHelper` method.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// These static forms take the class reference as `Self` instead of an instance, so they
        /// work without creating a factory; each forwards to the `TObjectHelper` method of the same
        /// name.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(MetaStreamTextDeviceFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(MetaStreamTextDeviceFactory Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MetaStreamTextDeviceFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static Type ClassInfo(MetaStreamTextDeviceFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(MetaStreamTextDeviceFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(MetaStreamTextDeviceFactory Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(MetaStreamTextDeviceFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Class reference for StreamTextDeviceFactory. It has only a parameterless bq because StreamTextDeviceFactory has only a parameterless
        /// constructor.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaStreamTextDeviceFactory : ClassReference {
            
            /// <summary>
            /// Shared class reference for the factory, created when this nested type is
            /// initialized.
            /// </summary>
            public static MetaStreamTextDeviceFactory dr = new MetaStreamTextDeviceFactory();
            
            public MetaStreamTextDeviceFactory() {
                FInstanceTypeHandle = typeof(StreamTextDeviceFactory).TypeHandle;
            }
            
            /// <summary>
            /// Forces the factory's class constructor, and through it the System unit's, so
            /// `AnsiEncoding` is ready before any factory made from this reference opens a file.
            /// </summary>
            static MetaStreamTextDeviceFactory() {
                RuntimeHelpers.RunClassConstructor(typeof(StreamTextDeviceFactory).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new factory typed as object; each call gives a separate instance.
            /// </summary>
            public virtual object bq() {
                return new StreamTextDeviceFactory();
            }
        }
    }
}
