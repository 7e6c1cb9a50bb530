/*
 * Class references for the HTTP layer types follow the same pattern as the other units. The
 * instance constructor sets the type handle and, for derived types, the parent reference; the
 * static constructor stores one shared reference and then initializes the outer type; the factory
 * builds an instance. The references of the abstract TDSHTTPClient and TDSHTTPResponseStream
 * return null from their factories. Their subclasses a and b have references that override or
 * overload those factories to build real objects.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
    /// <summary>ZaldeTix.DSHTTPLayer</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DSHTTPLayer")]
    public partial class TDBXHTTPLayer : TDBXCommunicationLayer, IDisposable
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class n : TDBXCommunicationLayer.__n5483870c2763eb3f07737be5
        {
            #region Constructors
            public n()
            {
                // Overwrites the base reference's handle with TDBXHTTPLayer's and links to the
                // TDBXCommunicationLayer reference, as TDBXHTTPLayer derives from
                // TDBXCommunicationLayer.
                FInstanceTypeHandle = typeof(TDBXHTTPLayer).TypeHandle;
                FClassParent = TDBXCommunicationLayer.__n5483870c2763eb3f07737be5.Instance;
            }

            /// <summary>n.initialization</summary>
            static n()
            {
                dy = new TDBXHTTPLayer.n();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXHTTPLayer).TypeHandle);
            }
            #endregion

            /// <summary>
            /// Overrides the inherited parameterless factory to build a TDBXHTTPLayer.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                Result = new TDBXHTTPLayer();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DSHTTPLayer</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DSHTTPLayer")]
    public abstract partial class TDSHTTPClient
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class o : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public o()
            {
                FInstanceTypeHandle = typeof(TDSHTTPClient).TypeHandle;
            }

            /// <summary>o.initialization</summary>
            static o()
            {
                // Stores the shared reference in dz. The reference for subclass a reads dz as its
                // parent.
                dz = new TDSHTTPClient.o();
                RuntimeHelpers.RunClassConstructor(typeof(TDSHTTPClient).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // TDSHTTPClient is abstract, so its factory returns null.
                Result = null;
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DSHTTPLayer</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DSHTTPLayer")]
    public abstract partial class TDSHTTPResponseStream
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class p : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public p()
            {
                FInstanceTypeHandle = typeof(TDSHTTPResponseStream).TypeHandle;
            }

            /// <summary>p.initialization</summary>
            static p()
            {
                // Stores the shared reference in ea. The reference for subclass b reads ea as its
                // parent.
                ea = new TDSHTTPResponseStream.p();
                RuntimeHelpers.RunClassConstructor(typeof(TDSHTTPResponseStream).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // TDSHTTPResponseStream is abstract, so this factory returns null.
                Result = null;
                return Result;
            }
        }
    }

    internal partial class a : TDSHTTPClient, IDisposable
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class q : TDSHTTPClient.o
        {
            #region Constructors
            public q()
            {
                // Replaces the TDSHTTPClient handle set by the base o constructor and points the
                // parent at the reference in dz.
                FInstanceTypeHandle = typeof(a).TypeHandle;
                FClassParent = TDSHTTPClient.o.dz;
            }

            /// <summary>q.initialization</summary>
            static q()
            {
                eb = new a.q();
                RuntimeHelpers.RunClassConstructor(typeof(a).TypeHandle);
            }
            #endregion

            /// <summary>
            /// This is an override, so calling the factory through a TDSHTTPClient.o variable that
            /// holds this reference builds an a instead of returning null.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                Result = new a();
                return Result;
            }
        }
    }

    internal partial class b : TDSHTTPResponseStream
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class r : TDSHTTPResponseStream.p
        {
            #region Constructors
            public r()
            {
                // Replaces the TDSHTTPResponseStream handle set by the base p constructor and
                // points the parent at the reference in ea.
                FInstanceTypeHandle = typeof(b).TypeHandle;
                FClassParent = TDSHTTPResponseStream.p.ea;
            }

            /// <summary>r.initialization</summary>
            static r()
            {
                ec = new b.r();
                RuntimeHelpers.RunClassConstructor(typeof(b).TypeHandle);
            }
            #endregion

            /// <summary>
            /// This is an overload, not an override: the parameterless factory inherited from p
            /// still returns null. This one forwards both arguments, so (1024, stream) gives new
            /// b(1024, stream).
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(long AContentLength, 
                System.IO.Stream AStream)
            {
                object Result = default(object);
                Result = new b(AContentLength, AStream);
                return Result;
            }
        }
    }
}
