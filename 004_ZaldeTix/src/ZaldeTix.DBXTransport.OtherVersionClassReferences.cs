/*
 * Provides class-reference objects for the transport types. Each nested reference records its
 * outer type's handle, keeps one shared instance created in its static constructor, forces the
 * outer type's static constructor, and offers a factory __n44d8890f883820620ec58307 that builds
 * the outer type. Where an outer type derives from another, its reference derives from the base
 * type's reference and sets FClassParent to it; for example, TDBXLocalChannel links to TDbxChannel
 * and TDBXSocketChannelInfo links to TDBXChannelInfo. Factories pass their arguments to the
 * matching constructor, and those of the abstract TDbxChannel and TTransportFilter return null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public abstract partial class TDbxChannel : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class c : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public c()
            {
                // Records TDbxChannel's handle. When a TDBXLocalChannel.f is built, this base
                // constructor runs first and f's constructor then replaces the handle with its
                // own.
                FInstanceTypeHandle = typeof(TDbxChannel).TypeHandle;
            }

            /// <summary>c.initialization</summary>
            static c()
            {
                // Stores the shared reference in dm before TDbxChannel's static constructor runs.
                // TDBXLocalChannel.f reads dm as its parent.
                dm = new TDbxChannel.c();
                RuntimeHelpers.RunClassConstructor(typeof(TDbxChannel).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // TDbxChannel is abstract, so the parameterless factory returns null rather than
                // an instance.
                Result = null;
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TDBXChannelInfo
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class d : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public d()
            {
                // Records TDBXChannelInfo's handle. TDBXSocketChannelInfo.g inherits this
                // constructor and overwrites the handle afterwards.
                FInstanceTypeHandle = typeof(TDBXChannelInfo).TypeHandle;
            }

            /// <summary>d.initialization</summary>
            static d()
            {
                dn = new TDBXChannelInfo.d();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXChannelInfo).TypeHandle);
            }
            #endregion

            /// <summary>
            /// Passes the id straight to the TDBXChannelInfo constructor, so 7 gives new
            /// TDBXChannelInfo(7).
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([In]int AId)
            {
                object Result = default(object);
                Result = new TDBXChannelInfo(AId);
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TDBXCommunicationLayerFactory : IDisposable
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class e : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public e()
            {
                FInstanceTypeHandle = typeof(TDBXCommunicationLayerFactory).TypeHandle;
            }

            /// <summary>e.initialization</summary>
            static e()
            {
                // Stores the shared reference in dp, then forces TDBXCommunicationLayerFactory's
                // static constructor.
                dp = new TDBXCommunicationLayerFactory.e();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXCommunicationLayerFactory).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TDBXCommunicationLayerFactory. Being IDisposable, it is disposed
                // by whoever receives it.
                Result = new TDBXCommunicationLayerFactory();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TDBXLocalChannel : TDbxChannel
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class f : TDbxChannel.c
        {
            #region Constructors
            public f()
            {
                // Overwrites the handle set by the base c constructor, then links to the
                // TDbxChannel reference held in dm.
                FInstanceTypeHandle = typeof(TDBXLocalChannel).TypeHandle;
                FClassParent = TDbxChannel.c.dm;
            }

            /// <summary>f.initialization</summary>
            static f()
            {
                // Stores the shared reference in dq before TDBXLocalChannel's static constructor
                // runs.
                dq = new TDBXLocalChannel.f();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXLocalChannel).TypeHandle);
            }
            #endregion

            /// <summary>
            /// This overload takes ServerName. The parameterless factory inherited from
            /// TDbxChannel.c is not overridden and still returns null on this reference.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([In]string ServerName)
            {
                object Result = default(object);
                Result = new TDBXLocalChannel(ServerName);
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TDBXSocketChannelInfo : TDBXChannelInfo
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class g : TDBXChannelInfo.d
        {
            #region Constructors
            public g()
            {
                // Replaces the TDBXChannelInfo handle written by the base constructor and sets the
                // parent to the TDBXChannelInfo reference in dn.
                FInstanceTypeHandle = typeof(TDBXSocketChannelInfo).TypeHandle;
                FClassParent = TDBXChannelInfo.d.dn;
            }

            /// <summary>g.initialization</summary>
            static g()
            {
                dr = new TDBXSocketChannelInfo.g();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXSocketChannelInfo).TypeHandle);
            }
            #endregion

            /// <summary>
            /// This overload takes an id and an info string. The single-argument factory inherited
            /// from TDBXChannelInfo.d can still be called here, and it builds a plain
            /// TDBXChannelInfo, not a socket one.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([In]int AId, [In]string AInfo)
            {
                object Result = default(object);
                Result = new TDBXSocketChannelInfo(AId, AInfo);
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TFilterProperties : TBaseFilterProperties
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class h : TBaseFilterProperties.__n695912bfc15dad4f20dfbae7
        {
            #region Constructors
            public h()
            {
                // Links this reference to the TBaseFilterProperties reference, mirroring the class
                // hierarchy.
                FInstanceTypeHandle = typeof(TFilterProperties).TypeHandle;
                FClassParent = TBaseFilterProperties.__n695912bfc15dad4f20dfbae7.Instance;
            }

            /// <summary>h.initialization</summary>
            static h()
            {
                ds = new TFilterProperties.h();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterProperties).TypeHandle);
            }
            #endregion

            /// <summary>
            /// Parameterless factory; it uses TFilterProperties' default constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                Result = new TFilterProperties();
                return Result;
            }

            /// <summary>
            /// Overload that forwards the OwnsObjects flag to the TFilterProperties constructor, so
            /// true gives new TFilterProperties(true).
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(bool OwnsObjects)
            {
                object Result = default(object);
                Result = new TFilterProperties(OwnsObjects);
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public abstract partial class TTransportFilter : TFactoryObject
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class i : TFactoryObject.__n69841b63b1f439970fdaa342
        {
            #region Constructors
            public i()
            {
                // Links to the TFactoryObject reference, mirroring TTransportFilter's base class.
                FInstanceTypeHandle = typeof(TTransportFilter).TypeHandle;
                FClassParent = TFactoryObject.__n69841b63b1f439970fdaa342.Instance;
            }

            /// <summary>i.initialization</summary>
            static i()
            {
                dt = new TTransportFilter.i();
                RuntimeHelpers.RunClassConstructor(typeof(TTransportFilter).TypeHandle);
            }
            #endregion

            /// <summary>
            /// Overrides the inherited parameterless factory to return null, because
            /// TTransportFilter is abstract.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                Result = null;
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TTransportFilterCollection : TBaseTransportFilterCollection
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class j : TBaseTransportFilterCollection.__n6ff5cd8ab1c1379fc7fba893
        {
            #region Constructors
            public j()
            {
                // Links to the TBaseTransportFilterCollection reference as parent.
                FInstanceTypeHandle = typeof(TTransportFilterCollection).TypeHandle;
                FClassParent = TBaseTransportFilterCollection.__n6ff5cd8ab1c1379fc7fba893.Instance;
            }

            /// <summary>j.initialization</summary>
            static j()
            {
                du = new TTransportFilterCollection.j();
                RuntimeHelpers.RunClassConstructor(typeof(TTransportFilterCollection).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TTransportFilterCollection built with its parameterless
                // constructor.
                Result = new TTransportFilterCollection();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TTransportFilterItem : TBaseTransportFilterItem
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class k : TBaseTransportFilterItem.__n63776d6f272a36044d2705d2
        {
            #region Constructors
            public k()
            {
                // Links to the TBaseTransportFilterItem reference as parent.
                FInstanceTypeHandle = typeof(TTransportFilterItem).TypeHandle;
                FClassParent = TBaseTransportFilterItem.__n63776d6f272a36044d2705d2.Instance;
            }

            /// <summary>k.initialization</summary>
            static k()
            {
                dv = new TTransportFilterItem.k();
                RuntimeHelpers.RunClassConstructor(typeof(TTransportFilterItem).TypeHandle);
            }
            #endregion

            /// <summary>
            /// Overrides the base item factory and hands the given collection to the
            /// TTransportFilterItem constructor, so each item is built for that collection.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Vcl.TCollection Collection)
            {
                object Result = default(object);
                Result = new TTransportFilterItem(Collection);
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TTransportFilterFactory : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class l : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public l()
            {
                FInstanceTypeHandle = typeof(TTransportFilterFactory).TypeHandle;
            }

            /// <summary>l.initialization</summary>
            static l()
            {
                // Stores the shared reference in dw, then forces TTransportFilterFactory's static
                // constructor.
                dw = new TTransportFilterFactory.l();
                RuntimeHelpers.RunClassConstructor(typeof(TTransportFilterFactory).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TTransportFilterFactory. Being IDisposable, it is disposed by the
                // receiver.
                Result = new TTransportFilterFactory();
                return Result;
            }
        }
    }

    /// <summary>ZaldeTix.DBXTransport</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TTransportFilterTools
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class m : Elrevia.Delphi.ClassReference
        {
            #region Constructors
            public m()
            {
                FInstanceTypeHandle = typeof(TTransportFilterTools).TypeHandle;
            }

            /// <summary>m.initialization</summary>
            static m()
            {
                // Stores the shared reference in dx before TTransportFilterTools' static
                // constructor runs.
                dx = new TTransportFilterTools.m();
                RuntimeHelpers.RunClassConstructor(typeof(TTransportFilterTools).TypeHandle);
            }
            #endregion

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = default(object);
                // Returns a new TTransportFilterTools on every call.
                Result = new TTransportFilterTools();
                return Result;
            }
        }
    }
}
