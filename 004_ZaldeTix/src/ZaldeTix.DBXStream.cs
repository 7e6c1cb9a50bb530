/*
 * Supplies a class-reference object for each type of this unit, giving each type one shared
 * reference and a factory method. Each nested reference's instance constructor records its outer
 * type's handle in FInstanceTypeHandle. Its static constructor builds the shared reference, stores
 * it in a static field and then forces the outer type's static constructor. The factory
 * __n44d8890f883820620ec58307 creates a new outer instance and passes through any constructor
 * arguments, except for the abstract TDBXCharDecoder, whose factory returns null. The
 * TDBXJSonError reference also links FClassParent to the TDBXError reference, mirroring the
 * inheritance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public partial class TDBXBcdFormat
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class s : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public s()
            {
                // Ties this reference to TDBXBcdFormat, so every TDBXBcdFormat.s instance carries
                // the same handle.
                FInstanceTypeHandle = typeof(TDBXBcdFormat).TypeHandle;
            }

            /// <summary>s.initialization</summary>
            static s()
            {
                // The shared reference is stored before the outer type's static constructor is
                // forced, so ed is already assigned when that constructor runs.
                ed = new TDBXBcdFormat.s();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXBcdFormat).TypeHandle);
            }
            #endregion

            /// <summary>
            /// Builds a fresh TDBXBcdFormat on each call and returns it typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                Result = new TDBXBcdFormat();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public partial class TDBXBinaryStream : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class t : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public t()
            {
                FInstanceTypeHandle = typeof(TDBXBinaryStream).TypeHandle;
            }

            /// <summary>t.initialization</summary>
            static t()
            {
                // Same order as the other references: ee is stored first, then TDBXBinaryStream's
                // static constructor runs.
                ee = new TDBXBinaryStream.t();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXBinaryStream).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Each call returns a new TDBXBinaryStream. The type is IDisposable, so the
                // receiver of the object has to dispose it.
                Result = new TDBXBinaryStream();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public partial class TDBXFieldPacker
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class u : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public u()
            {
                FInstanceTypeHandle = typeof(TDBXFieldPacker).TypeHandle;
            }

            /// <summary>u.initialization</summary>
            static u()
            {
                // Stores the shared reference in ef, then initializes TDBXFieldPacker.
                ef = new TDBXFieldPacker.u();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXFieldPacker).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TDBXFieldPacker built with its parameterless constructor.
                Result = new TDBXFieldPacker();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public abstract partial class TDBXCharDecoder : IDisposable
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class v : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public v()
            {
                FInstanceTypeHandle = typeof(TDBXCharDecoder).TypeHandle;
            }

            /// <summary>v.initialization</summary>
            static v()
            {
                eg = new TDBXCharDecoder.v();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXCharDecoder).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // TDBXCharDecoder is abstract and cannot be constructed, so this factory returns
                // null instead of an instance.
                Result = null;
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public partial class TDBXColumnFlags
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class w : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public w()
            {
                FInstanceTypeHandle = typeof(TDBXColumnFlags).TypeHandle;
            }

            /// <summary>w.initialization</summary>
            static w()
            {
                // Stores the shared reference in eh before TDBXColumnFlags' static constructor is
                // forced.
                eh = new TDBXColumnFlags.w();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXColumnFlags).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TDBXColumnFlags on every call; no instance is cached.
                Result = new TDBXColumnFlags();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public partial class TDBXFieldHeader
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class x : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public x()
            {
                FInstanceTypeHandle = typeof(TDBXFieldHeader).TypeHandle;
            }

            /// <summary>x.initialization</summary>
            static x()
            {
                ei = new TDBXFieldHeader.x();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXFieldHeader).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TDBXFieldHeader built with its parameterless constructor.
                Result = new TDBXFieldHeader();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public partial class TDBXJSonError : TDBXError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class y : TDBXError.__naf6ea51b89a986d40786ab4b
        {
            #region Constructors
            public y()
            {
                // Besides the type handle, this constructor records TDBXError's reference as the
                // parent. Following FClassParent from here therefore reaches the TDBXError
                // reference, just as TDBXJSonError derives from TDBXError.
                FInstanceTypeHandle = typeof(TDBXJSonError).TypeHandle;
                FClassParent = TDBXError.__naf6ea51b89a986d40786ab4b.Instance;
            }

            /// <summary>y.initialization</summary>
            static y()
            {
                // Stores the shared reference in ej, then forces TDBXJSonError's static
                // constructor.
                ej = new TDBXJSonError.y();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXJSonError).TypeHandle);
            }
            #endregion

            /// <summary>
            /// Takes the same three arguments as the TDBXJSonError constructor and passes them
            /// through in order, so (code, text, inner exception) becomes new TDBXJSonError(code,
            /// text, inner exception).
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([In]int ErrorCode, [In]string Message, 
                [In]Exception Ex)
            {
                object Result = default(object);
                Result = new TDBXJSonError(ErrorCode, Message, Ex);
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public partial class TDBXJSonErrorCodes
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class z : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public z()
            {
                FInstanceTypeHandle = typeof(TDBXJSonErrorCodes).TypeHandle;
            }

            /// <summary>z.initialization</summary>
            static z()
            {
                ek = new TDBXJSonErrorCodes.z();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXJSonErrorCodes).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TDBXJSonErrorCodes built with its parameterless constructor.
                Result = new TDBXJSonErrorCodes();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXStream</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXStream")]
    public sealed partial class TDBXJSonStreamReader : IDisposable
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class aa : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public aa()
            {
                FInstanceTypeHandle = typeof(TDBXJSonStreamReader).TypeHandle;
            }

            /// <summary>aa.initialization</summary>
            static aa()
            {
                // Stores the shared reference in el before TDBXJSonStreamReader's static
                // constructor runs.
                el = new TDBXJSonStreamReader.aa();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXJSonStreamReader).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Each call returns a new TDBXJSonStreamReader. The type is IDisposable, so the
                // receiver disposes it.
                Result = new TDBXJSonStreamReader();
                return Result;
            }
        }
    }
}
