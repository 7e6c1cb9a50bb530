/*
 * Gives each of 28 message classes, all derived from TWMNoParams, a nested MetaClass that records
 * the message type's handle and a parent entry and can build instances of that type. Every
 * MetaClass has the same shape. Its static constructor creates one MetaClass instance, stores it
 * in a static field that is different for each class, and then forces the outer message class's
 * static constructor to run. The instance constructor sets FInstanceTypeHandle to the outer type
 * and FClassParent to TWMNoParams.dn.afv, so all 28 share one parent entry. The two CreateInstance
 * overloads return a new outer-class object, either default or built from a TMessage, typed as
 * object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMNCHitMessage : TWMNoParams
    {
        /// <summary>
        /// ComVisible(false) keeps this public nested type out of COM exposure, and
        /// CLSCompliant(false) turns off CLS checks on it; every MetaClass in this file carries the
        /// same pair.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            /// <summary>
            /// base() runs before this body, so the base constructor still sees both fields without
            /// the values this class assigns.
            /// </summary>
            public MetaClass() : base()
            {
                // The handle is for the outer TWMNCHitMessage, not for MetaClass itself, which
                // keeps it matching the type that CreateInstance returns.
                FInstanceTypeHandle = typeof(TWMNCHitMessage).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            /// <summary>
            /// The runtime runs this once, before the first MetaClass instance is created or a
            /// static member is touched; an explicit static constructor makes that timing exact
            /// rather than lazy.
            /// </summary>
            static MetaClass()
            {
                aie = new TWMNCHitMessage.MetaClass();
                // Makes sure TWMNCHitMessage's static constructor has run; if it already has, the
                // call does nothing.
                RuntimeHelpers.RunClassConstructor(typeof(TWMNCHitMessage).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMNCHitMessage();
                return result;
            }
            /// <summary>
            /// The TMessage goes to the TWMNCHitMessage constructor as given; this method neither
            /// checks nor changes it.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMNCHitMessage(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMNCPaint : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            /// <summary>
            /// Every call, including the one from the static constructor below, sets the same two
            /// fields, so any extra MetaClass made through this public constructor matches the
            /// stored one.
            /// </summary>
            public MetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMNCPaint).TypeHandle;
                // All 28 MetaClass types here store this same value, so none of them names another
                // class from this file as its parent.
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // aif is written before the outer class is forced to initialize, so any code in
                // TWMNCPaint's static constructor that reads aif finds it already set.
                aif = new TWMNCPaint.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMNCPaint).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMNCPaint();
                return result;
            }
            /// <summary>
            /// Each call builds a separate TWMNCPaint from the given message; nothing is cached
            /// between calls.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMNCPaint(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMNextDlgCtl : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            /// <summary>
            /// This constructor runs inside the static constructor below, so it reads
            /// TWMNoParams.dn.afv while MetaClass is still being initialized.
            /// </summary>
            public MetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMNextDlgCtl).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                aig = new TWMNextDlgCtl.MetaClass();
                // If TWMNextDlgCtl's static constructor throws, this call raises a
                // TypeInitializationException, and MetaClass's own initialization fails with it.
                RuntimeHelpers.RunClassConstructor(typeof(TWMNextDlgCtl).TypeHandle);
            }
            /// <summary>
            /// Virtual, so a derived metaclass can override it to build another type; callers get
            /// object and must cast the result.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TWMNextDlgCtl();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMNextDlgCtl(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMNotify : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // typeof yields the handle without creating a TWMNotify, so setting up the
                // metaclass never runs the outer constructors.
                FInstanceTypeHandle = typeof(TWMNotify).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // The instance is built with the public constructor, so it is configured like any
                // other MetaClass; aih just keeps one ready-made copy.
                aih = new TWMNotify.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMNotify).TypeHandle);
            }
            /// <summary>
            /// Returns a fresh TWMNotify in its default state on every call.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TWMNotify();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMNotify(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMNotifyFormat : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            /// <summary>
            /// When copying this block for another message class, change the typeof here, the field
            /// in the static constructor and both new expressions together, or the recorded handle
            /// and the created type will disagree.
            /// </summary>
            public MetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMNotifyFormat).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // aii belongs to this class alone; pointing a copied block at another class's
                // field would overwrite the metaclass stored there.
                aii = new TWMNotifyFormat.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMNotifyFormat).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMNotifyFormat();
                return result;
            }
            /// <summary>
            /// Same as the parameterless overload except that the TWMNotifyFormat is built from
            /// Message, so its state comes from the caller.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMNotifyFormat(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMPaint : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // For example, calling CreateInstance on this metaclass returns an object whose
                // runtime type handle equals this one, because both use TWMPaint.
                FInstanceTypeHandle = typeof(TWMPaint).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            /// <summary>
            /// The runtime lets only one thread run a static constructor, so aij is assigned once
            /// even when several threads reach MetaClass together.
            /// </summary>
            static MetaClass()
            {
                aij = new TWMPaint.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaint).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMPaint();
                return result;
            }
            /// <summary>
            /// Passes Message straight to the TWMPaint constructor; which TMessage contents that
            /// constructor uses is decided there, not here.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMPaint(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMPaintClipboard : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMPaintClipboard).TypeHandle;
                // The parent entry is read from TWMNoParams.dn each time an instance is made, so
                // it holds whatever that member contains at that moment.
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // Order matters: the stored instance exists before RunClassConstructor triggers
                // TWMPaintClipboard's initialization.
                aik = new TWMPaintClipboard.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaintClipboard).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMPaintClipboard();
                return result;
            }
            /// <summary>
            /// As with the parameterless overload, the result is typed object even though it is
            /// always a TWMPaintClipboard.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMPaintClipboard(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMPaletteChanged : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Ties this metaclass to TWMPaletteChanged; nothing else in the block refers to
                // the handle.
                FInstanceTypeHandle = typeof(TWMPaletteChanged).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // Touching ail, or any static member of MetaClass, is enough to trigger this
                // static constructor.
                ail = new TWMPaletteChanged.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteChanged).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMPaletteChanged();
                return result;
            }
            /// <summary>
            /// A new TWMPaletteChanged is built per call, so two calls with the same message give
            /// two distinct objects.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMPaletteChanged(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMPaletteIsChanging : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Only the outer type differs from the other blocks; FClassParent is the same
                // shared value.
                FInstanceTypeHandle = typeof(TWMPaletteIsChanging).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                aim = new TWMPaletteIsChanging.MetaClass();
                // Forces TWMPaletteIsChanging to initialize together with its metaclass, so its
                // static state is ready before CreateInstance is first used.
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteIsChanging).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMPaletteIsChanging();
                return result;
            }
            /// <summary>
            /// Virtual like its sibling, so an override can change how the message is turned into
            /// an object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMPaletteIsChanging(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMParentNotify : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Both field assignments come after base(), so the base setup cannot overwrite
                // them.
                FInstanceTypeHandle = typeof(TWMParentNotify).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // ain holds the single instance made here; other MetaClass instances built later
                // are separate objects.
                ain = new TWMParentNotify.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMParentNotify).TypeHandle);
            }
            /// <summary>
            /// Builds a TWMParentNotify without message data, which is what the parameterless outer
            /// constructor produces.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TWMParentNotify();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMParentNotify(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMPower : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // The handle stays fixed for the life of the instance because nothing else in this
                // class writes it.
                FInstanceTypeHandle = typeof(TWMPower).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // aio is set exactly once, on first use of MetaClass, and no later code in this
                // block reassigns it.
                aio = new TWMPower.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPower).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMPower();
                return result;
            }
            /// <summary>
            /// Message is not checked here; any handling of unusual input happens in the TWMPower
            /// constructor.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMPower(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMQueryEndSession : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Keep this typeof in step with the new TWMQueryEndSession expressions below, or
                // the handle will describe a different type than the one created.
                FInstanceTypeHandle = typeof(TWMQueryEndSession).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                aip = new TWMQueryEndSession.MetaClass();
                // A second RunClassConstructor on the same type, such as from elsewhere, has no
                // effect once TWMQueryEndSession is initialized.
                RuntimeHelpers.RunClassConstructor(typeof(TWMQueryEndSession).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMQueryEndSession();
                return result;
            }
            /// <summary>
            /// Returns a TWMQueryEndSession built from the supplied message.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMQueryEndSession(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMQuit : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Fills the fields for TWMQuit; the surrounding code is identical to every other
                // MetaClass constructor here.
                FInstanceTypeHandle = typeof(TWMQuit).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // The new instance runs the constructor above, so aiq already carries the TWMQuit
                // handle and parent entry when stored.
                aiq = new TWMQuit.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMQuit).TypeHandle);
            }
            /// <summary>
            /// Each call returns a new TWMQuit; callers own the result and nothing here keeps a
            /// reference to it.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TWMQuit();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMQuit(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMRenderFormat : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // The handle lets code that holds only this metaclass learn which message type it
                // produces without calling CreateInstance.
                FInstanceTypeHandle = typeof(TWMRenderFormat).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // air is filled before TWMRenderFormat's static constructor is forced, the same
                // order the other blocks use.
                air = new TWMRenderFormat.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMRenderFormat).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMRenderFormat();
                return result;
            }
            /// <summary>
            /// Builds the result from Message; for a default object, use the parameterless
            /// overload.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMRenderFormat(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSetCursor : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // A copy of this block for a new message class needs only the outer type name and
                // the static field name changed.
                FInstanceTypeHandle = typeof(TWMSetCursor).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // ais gets its value during type initialization, so it is already set by the time
                // MetaClass finishes initializing.
                ais = new TWMSetCursor.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMSetCursor).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSetCursor();
                return result;
            }
            /// <summary>
            /// Returns object rather than TWMSetCursor, so callers must cast, for example to
            /// TWMSetCursor, before using message members.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSetCursor(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSetFocus : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // base() finishes first; the two assignments then bind this metaclass to
                // TWMSetFocus and the shared parent.
                FInstanceTypeHandle = typeof(TWMSetFocus).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                ait = new TWMSetFocus.MetaClass();
                // If TWMSetFocus is already initialized, this call does nothing and only ait's
                // assignment has any effect.
                RuntimeHelpers.RunClassConstructor(typeof(TWMSetFocus).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSetFocus();
                return result;
            }
            /// <summary>
            /// No overload here takes null-aware paths; Message is passed on exactly as received.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSetFocus(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSetFont : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Handle of TWMSetFont, the same type both CreateInstance overloads construct.
                FInstanceTypeHandle = typeof(TWMSetFont).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // aiu is written once, during the single run of this static constructor.
                aiu = new TWMSetFont.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMSetFont).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSetFont();
                return result;
            }
            /// <summary>
            /// Creates a TWMSetFont around the caller's message, one new object per call.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSetFont(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSetHotKey : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // These fields are set per instance, so every MetaClass built for TWMSetHotKey
                // carries the same pair of values.
                FInstanceTypeHandle = typeof(TWMSetHotKey).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                aiv = new TWMSetHotKey.MetaClass();
                // Brings TWMSetHotKey's static constructor forward to MetaClass initialization
                // instead of its first direct use.
                RuntimeHelpers.RunClassConstructor(typeof(TWMSetHotKey).TypeHandle);
            }
            /// <summary>
            /// Default construction, with no message data supplied.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TWMSetHotKey();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSetHotKey(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSetIcon : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Only typeof(TWMSetIcon) distinguishes this constructor from its siblings.
                FInstanceTypeHandle = typeof(TWMSetIcon).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // aiw is the stored instance for this class; the parameterless constructor above
                // is what fills it.
                aiw = new TWMSetIcon.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMSetIcon).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSetIcon();
                return result;
            }
            /// <summary>
            /// Hands Message to the TWMSetIcon constructor; this method returns whatever that
            /// constructor builds.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSetIcon(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSetRedraw : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // The handle refers to TWMSetRedraw and is independent of the parent entry set
                // next.
                FInstanceTypeHandle = typeof(TWMSetRedraw).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // aix is assigned inside type initialization, so readers never see MetaClass
                // half-initialized from another thread.
                aix = new TWMSetRedraw.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMSetRedraw).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSetRedraw();
                return result;
            }
            /// <summary>
            /// Overridable, so a derived metaclass could return a subtype of TWMSetRedraw for the
            /// same message.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSetRedraw(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMShowWindow : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Records TWMShowWindow as the type this metaclass stands for.
                FInstanceTypeHandle = typeof(TWMShowWindow).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                aiz = new TWMShowWindow.MetaClass();
                // Ensures TWMShowWindow's static members are initialized before the first
                // metaclass instance is handed out.
                RuntimeHelpers.RunClassConstructor(typeof(TWMShowWindow).TypeHandle);
            }
            /// <summary>
            /// Each call allocates a new TWMShowWindow.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TWMShowWindow();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMShowWindow(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSize : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // TWMSize's handle; keeping it equal to the created type is the one invariant each
                // block must hold.
                FInstanceTypeHandle = typeof(TWMSize).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // aja is the stored instance for TWMSize; the static constructor never runs again
                // for this MetaClass.
                aja = new TWMSize.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMSize).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSize();
                return result;
            }
            /// <summary>
            /// Builds a TWMSize from the message; no size data is read or validated in this method.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSize(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSizeClipboard : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Same shared parent value as the other blocks; the hierarchy recorded here is one
                // level under TWMNoParams.
                FInstanceTypeHandle = typeof(TWMSizeClipboard).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // ajb is assigned before the outer type initializes, matching the order in every
                // other block.
                ajb = new TWMSizeClipboard.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMSizeClipboard).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSizeClipboard();
                return result;
            }
            /// <summary>
            /// A fresh TWMSizeClipboard per call, built from Message.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSizeClipboard(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSpoolerStatus : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Fixes the instance type to TWMSpoolerStatus for every metaclass object of this
                // kind.
                FInstanceTypeHandle = typeof(TWMSpoolerStatus).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                ajc = new TWMSpoolerStatus.MetaClass();
                // The outer initialization is tied to MetaClass initialization, so using ajc
                // guarantees TWMSpoolerStatus is initialized too.
                RuntimeHelpers.RunClassConstructor(typeof(TWMSpoolerStatus).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSpoolerStatus();
                return result;
            }
            /// <summary>
            /// The message is not inspected here; the constructor decides what to read from it.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSpoolerStatus(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMStyleChange : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Only the typeof differs from the sibling constructors; any shared change must be
                // made in all 28.
                FInstanceTypeHandle = typeof(TWMStyleChange).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // ajd gets one instance for the life of the application domain, since static
                // constructors do not rerun.
                ajd = new TWMStyleChange.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMStyleChange).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMStyleChange();
                return result;
            }
            /// <summary>
            /// Returns the new TWMStyleChange typed as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMStyleChange(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSysCommand : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Ties this metaclass to TWMSysCommand so the handle and CreateInstance agree.
                FInstanceTypeHandle = typeof(TWMSysCommand).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                aje = new TWMSysCommand.MetaClass();
                // A failure in TWMSysCommand's static constructor surfaces here as a
                // TypeInitializationException and leaves MetaClass unusable.
                RuntimeHelpers.RunClassConstructor(typeof(TWMSysCommand).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSysCommand();
                return result;
            }
            /// <summary>
            /// Creates a TWMSysCommand from the given message on each call.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSysCommand(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMSysDeadChar : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // The handle names TWMSysDeadChar; the parent entry is the shared TWMNoParams
                // value.
                FInstanceTypeHandle = typeof(TWMSysDeadChar).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // ajf is filled with an instance whose fields were set by the constructor above.
                ajf = new TWMSysDeadChar.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMSysDeadChar).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMSysDeadChar();
                return result;
            }
            /// <summary>
            /// One new TWMSysDeadChar per call, built from Message.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMSysDeadChar(Message);
                return result;
            }
        }

    }

    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMTimer : TWMNoParams
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TWMNoParams.dn
        {
            public MetaClass() : base()
            {
                // Last of the 28 blocks; it follows the same pattern with TWMTimer as the outer
                // type.
                FInstanceTypeHandle = typeof(TWMTimer).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }

            static MetaClass()
            {
                // ajh is written before TWMTimer is forced to initialize, as in every block above.
                ajh = new TWMTimer.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWMTimer).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TWMTimer();
                return result;
            }
            /// <summary>
            /// Builds a TWMTimer from the message and returns it as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result = new TWMTimer(Message);
                return result;
            }
        }

    }
}
