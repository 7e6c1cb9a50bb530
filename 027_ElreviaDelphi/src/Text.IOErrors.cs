using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using b = Elrevia.Delphi.ClassReference;
using ax = Elrevia.Delphi.ERuntimeError.MetaERuntimeError;
namespace Elrevia.Delphi {
    [TUnitName("Elrevia.Delphi.System")]
    public class EInvalidFilename : ERuntimeError {
        
        /// <summary>
        /// Runs the unit's class constructor first, so unit-level state exists before any instance
        /// of this exception is created or thrown.
        /// </summary>
        static EInvalidFilename() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public EInvalidFilename() {
        }
        
        public EInvalidFilename(string message) : base(message) {
        }
        
        public EInvalidFilename(string message, global::System.Exception innerException) : base(message, innerException) {
        }
        
        /// <summary>
        /// Class reference for EInvalidFilename. The single shared instance dj stands for the class
        /// itself, and the bq overloads construct instances through it.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bb : ax {
            
            public static bb dj = new bb();
            
            public bb() {
                // Ties this class reference to the exception type it describes. FClassParent links
                // it to ax.Instance as its parent reference.
                FInstanceTypeHandle = typeof(EInvalidFilename).TypeHandle;
                FClassParent = ax.Instance;
            }
            
            /// <summary>
            /// Makes sure the exception's own static constructor, and so the unit's, has run before
            /// the class reference is used.
            /// </summary>
            static bb() {
                RuntimeHelpers.RunClassConstructor(typeof(EInvalidFilename).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new EInvalidFilename();
                return result;
            }
            
            public virtual object bq(string message) {
                object result = new EInvalidFilename(message);
                return result;
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                object result = new EInvalidFilename(message, innerException);
                return result;
            }
        }
    }
    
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
        
        /// <summary>
        /// Class reference for ETooManyOpenFiles, built the same way as the one for
        /// EInvalidFilename.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bc : ax {
            
            public static bc dk = new bc();
            
            public bc() {
                FInstanceTypeHandle = typeof(ETooManyOpenFiles).TypeHandle;
                FClassParent = ax.Instance;
            }
            
            static bc() {
                RuntimeHelpers.RunClassConstructor(typeof(ETooManyOpenFiles).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new ETooManyOpenFiles();
                return result;
            }
            
            public virtual object bq(string message) {
                object result = new ETooManyOpenFiles(message);
                return result;
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                object result = new ETooManyOpenFiles(message, innerException);
                return result;
            }
        }
    }
    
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
        
        /// <summary>
        /// Class reference for EAccessDenied, built the same way as the one for EInvalidFilename.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bd : ax {
            
            public static bd dl = new bd();
            
            public bd() {
                FInstanceTypeHandle = typeof(EAccessDenied).TypeHandle;
                FClassParent = ax.Instance;
            }
            
            static bd() {
                RuntimeHelpers.RunClassConstructor(typeof(EAccessDenied).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new EAccessDenied();
                return result;
            }
            
            public virtual object bq(string message) {
                object result = new EAccessDenied(message);
                return result;
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                object result = new EAccessDenied(message, innerException);
                return result;
            }
        }
    }
    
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
        
        /// <summary>
        /// Class reference for EEndOfFile, built the same way as the one for EInvalidFilename.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class be : ax {
            
            public static be dm = new be();
            
            public be() {
                FInstanceTypeHandle = typeof(EEndOfFile).TypeHandle;
                FClassParent = ax.Instance;
            }
            
            static be() {
                RuntimeHelpers.RunClassConstructor(typeof(EEndOfFile).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new EEndOfFile();
                return result;
            }
            
            public virtual object bq(string message) {
                object result = new EEndOfFile(message);
                return result;
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                object result = new EEndOfFile(message, innerException);
                return result;
            }
        }
    }
    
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
        
        /// <summary>
        /// Class reference for EDiskFull, built the same way as the one for EInvalidFilename.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bf : ax {
            
            public static bf dn = new bf();
            
            public bf() {
                FInstanceTypeHandle = typeof(EDiskFull).TypeHandle;
                FClassParent = ax.Instance;
            }
            
            static bf() {
                RuntimeHelpers.RunClassConstructor(typeof(EDiskFull).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new EDiskFull();
                return result;
            }
            
            public virtual object bq(string message) {
                object result = new EDiskFull(message);
                return result;
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                object result = new EDiskFull(message, innerException);
                return result;
            }
        }
    }
    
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
        
        /// <summary>
        /// Class reference for EInvalidInput, built the same way as the one for EInvalidFilename.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bg : ax {
            
            public static bg dp = new bg();
            
            public bg() {
                FInstanceTypeHandle = typeof(EInvalidInput).TypeHandle;
                FClassParent = ax.Instance;
            }
            
            static bg() {
                RuntimeHelpers.RunClassConstructor(typeof(EInvalidInput).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new EInvalidInput();
                return result;
            }
            
            public virtual object bq(string message) {
                object result = new EInvalidInput(message);
                return result;
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                object result = new EInvalidInput(message, innerException);
                return result;
            }
        }
    }
    
    [TUnitName("Elrevia.Delphi.System")]
    public class EClassDelegatorError : global::System.Exception {
        
        /// <summary>
        /// Runs the unit's class constructor before first use, as the file exception types do.
        /// </summary>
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
        /// Class reference for EClassDelegatorError. Unlike the file exceptions it derives from b
        /// and sets no FClassParent, because this exception derives directly from global::System.Exception,
        /// not ERuntimeError.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bh : b {
            
            public static bh dq = new bh();
            
            public bh() {
                FInstanceTypeHandle = typeof(EClassDelegatorError).TypeHandle;
            }
            
            static bh() {
                RuntimeHelpers.RunClassConstructor(typeof(EClassDelegatorError).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new EClassDelegatorError();
                return result;
            }
            
            public virtual object bq(string message) {
                object result = new EClassDelegatorError(message);
                return result;
            }
            
            public virtual object bq(string message, global::System.Exception innerException) {
                object result = new EClassDelegatorError(message, innerException);
                return result;
            }
        }
    }
    
    /// <summary>
    /// Text device factory backed by StreamReader and StreamWriter. The four mode constants share
    /// their high bits, and the low two bits tell the modes apart.
    /// </summary>
    internal class g : ITextDeviceFactory {
        
        private const ushort ModeClosed = 0xD7B0;
        private const ushort ModeInput = 0xD7B1;
        private const ushort ModeOutput = 0xD7B2;
        private const ushort ModeInOut = 0xD7B3;
        
        /// <summary>
        /// Runs the unit's class constructor first, because Open reads
        /// Elrevia.Delphi.Units.System.AnsiEncoding.
        /// </summary>
        static g() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
        
        public g() {
        }
        
        /// <summary>
        /// Opens the file named by t.Filename in the requested mode, with only one of reader and
        /// writer in use. Exceptions from the stream constructors, such as a missing file or denied
        /// access, propagate to the caller instead of becoming a nonzero result. t.Mode then keeps
        /// its old value.
        /// </summary>
        public int Open(Text t, ushort Mode) {
            int result = 0;
            // t.Mode is a ushort, so the subtraction is done in int and can go negative. Any
            // current mode up to ModeInOut passes, including ModeClosed (0xD7B0 - 0xD7B1 = -1). A
            // mode above ModeInOut skips the whole block and returns 0 with the reader, writer and
            // mode left untouched.
            if (t.Mode - ModeInput <= 2) {
                if (Mode == ModeInput) {
                    // With BOM detection on, a byte order mark at the start of the file overrides
                    // AnsiEncoding. AnsiEncoding applies only to files without one.
                    t.Reader = new StreamReader(t.Filename, Elrevia.Delphi.Units.System.AnsiEncoding, true);
                    t.Writer = null;
                } else if ((Mode & ModeOutput) == ModeOutput) {
                    // The second argument is the append flag, so only ModeInOut appends to an
                    // existing file. ModeOutput truncates it or creates it. No encoding is passed,
                    // so the writer uses StreamWriter's default UTF-8.
                    t.Writer = new StreamWriter(t.Filename, (Mode == ModeInOut));
                    t.Reader = null;
                }
                // result is never changed above, so the mode is always stored once the range check
                // passes. That includes a Mode that opened neither stream, such as ModeClosed,
                // which leaves the previous reader and writer in place.
                if (result == 0) {
                    t.Mode = Mode;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Flushes any pending writer text, then closes the underlying streams directly. Then
        /// it clears both references and marks the record closed, so a later Open passes the mode
        /// check. This is safe to call on an already closed record and always returns 0.
        /// </summary>
        public int Close(Text t) {
            // The casts assume Reader and Writer hold the StreamReader and StreamWriter that Open
            // created. Anything else throws InvalidCastException before the fields are cleared.
            if (t.Reader != null) {
                ((StreamReader)(object)(t.Reader)).BaseStream.Close();
            }
            if (t.Writer != null) {
                ((StreamWriter)(object)(t.Writer)).Flush();
                ((StreamWriter)(object)(t.Writer)).BaseStream.Close();
            }
            t.Reader = null;
            t.Writer = null;
            // Setting ModeClosed here is what lets the next Open pass its range check.
            t.Mode = ModeClosed;
            return 0;
        }
        
        /// <summary>
        /// These members forward to TObjectHelper, giving this class the object-style API without a
        /// common base class.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(b))]
        public b ClassType() {
            b result = TObjectHelper.ClassType(this);
            return result;
        }
        
        [TMethodAttribute(4u)]
        public static string ClassName(bi Self) {
            string result = TObjectHelper.ClassName(Self);
            return result;
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(bi Self, [In] string Name) {
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(b))]
        public static b ClassParent(bi Self) {
            b result = TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [TMethodAttribute(4u)]
        public static Type ClassInfo(bi Self) {
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(bi Self, b AClass) {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(bi Self, [In] string AName) {
            MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(bi Self, MemberInfo ACode) {
            string result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([In] string AName) {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Class reference for g. It has only a parameterless bq because g has only a parameterless
        /// constructor.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bi : b {
            
            public static bi dr = new bi();
            
            public bi() {
                FInstanceTypeHandle = typeof(g).TypeHandle;
            }
            
            static bi() {
                RuntimeHelpers.RunClassConstructor(typeof(g).TypeHandle);
            }
            
            public virtual object bq() {
                object result = new g();
                return result;
            }
        }
    }
}
