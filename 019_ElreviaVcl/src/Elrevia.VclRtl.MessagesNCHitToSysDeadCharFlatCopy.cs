/*
 * Defines a set of message classes that derive from TWMNoParams, each with a nested meta class
 * deriving from TWMNoParams.eb that reports the message type at runtime and builds instances of
 * it. All meta classes follow the same sequence. Their static constructor creates a meta instance,
 * stores it in a per-class static field (agd through ahe), and then forces the outer message
 * class's type initializer to run. Their instance constructor records the outer type's handle in
 * FInstanceTypeHandle and sets FClassParent to TWMNoParams.eb.adu. A caller holding a meta object
 * creates messages through either CreateInstance overload, one with no arguments and one taking a
 * TMessage, and both return the new message typed as object.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    /// <summary>
    /// TWMNCHitMessage derives from TWMNoParams and carries the unit name Elrevia.Vcl.Messages; its
    /// body here is the nested meta class that reports its type and constructs it.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMNCHitMessage : TWMNoParams
    {
        /// <summary>
        /// MetaTWMNCHitMessage describes TWMNCHitMessage at runtime; its attributes keep it out of
        /// COM visibility and mark it as not CLS-compliant.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMNCHitMessage : TWMNoParams.eb
        {
            /// <summary>
            /// The instance constructor fills the two descriptive fields after base() has run, so
            /// any values base() leaves in them are replaced by this type's values.
            /// </summary>
            public MetaTWMNCHitMessage() : 
                    base()
            {
                // FInstanceTypeHandle holds the runtime handle of TWMNCHitMessage, the type
                // CreateInstance builds, not the handle of the meta class itself.
                FInstanceTypeHandle = typeof(TWMNCHitMessage).TypeHandle;
                // FClassParent takes TWMNoParams.eb.adu, the same value every meta class in this
                // file assigns; each of their message classes derives directly from TWMNoParams.
                FClassParent = TWMNoParams.eb.adu;
            }
            /// <summary>
            /// The static constructor runs once, before MetaTWMNCHitMessage is first used, and its
            /// order matters: the meta instance is built and stored first, then the message class's
            /// type initializer is forced.
            /// </summary>
            static MetaTWMNCHitMessage()
            {
                // Building the instance here runs the instance constructor above, so agd ends up
                // with a meta object whose FInstanceTypeHandle already names TWMNCHitMessage.
                agd = new TWMNCHitMessage.MetaTWMNCHitMessage();
                // RunClassConstructor makes sure any static initialization of TWMNCHitMessage has
                // completed once the meta class is ready; a type initializer runs at most once, so
                // a repeat call does nothing more.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNCHitMessage).TypeHandle);
            }
            /// <summary>
            /// The parameterless overload returns a new TWMNCHitMessage typed as object, so callers
            /// must cast it back to use it as a message.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMNCHitMessage();
                return result;
            }
            /// <summary>
            /// Passes the given TMessage straight to the TWMNCHitMessage constructor and returns
            /// the new message as object; a null Message is handed on without any check here.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMNCHitMessage(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMNCPaint follows the same pattern: MetaTWMNCPaint records typeof(TWMNCPaint) and the
    /// parent TWMNoParams.eb.adu, and builds TWMNCPaint objects.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMNCPaint : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMNCPaint : TWMNoParams.eb
        {
            public MetaTWMNCPaint() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMNCPaint).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMNCPaint()
            {
                // age receives the meta instance before the next call, so age is already set if
                // TWMNCPaint's static initialization runs during that call.
                age = new TWMNCPaint.MetaTWMNCPaint();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNCPaint).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMNCPaint();
                return result;
            }
            /// <summary>
            /// Builds a TWMNCPaint from the given TMessage; the parameterless overload above does
            /// the same without a source message.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMNCPaint(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMNextDlgCtl pairs with MetaTWMNextDlgCtl, whose CreateInstance overloads return new
    /// TWMNextDlgCtl objects typed as object.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMNextDlgCtl : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMNextDlgCtl : TWMNoParams.eb
        {
            public MetaTWMNextDlgCtl() : 
                    base()
            {
                // The handle stored is that of TWMNextDlgCtl, not of MetaTWMNextDlgCtl, so code
                // reading FInstanceTypeHandle sees the message type this meta class produces.
                FInstanceTypeHandle = typeof(TWMNextDlgCtl).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMNextDlgCtl()
            {
                // agf is written inside the static constructor, so it is assigned once per type
                // load, before any instance of MetaTWMNextDlgCtl is created elsewhere or any of
                // its static members is used.
                agf = new TWMNextDlgCtl.MetaTWMNextDlgCtl();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNextDlgCtl).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMNextDlgCtl();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMNextDlgCtl(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMNotify and MetaTWMNotify repeat the pattern; only the target type and the static field
    /// agg differ from the neighbouring classes.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMNotify : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMNotify : TWMNoParams.eb
        {
            public MetaTWMNotify() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMNotify).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMNotify()
            {
                // Stores the new MetaTWMNotify in agg, and the next statement then makes sure
                // TWMNotify's static initialization has run.
                agg = new TWMNotify.MetaTWMNotify();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNotify).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMNotify();
                return result;
            }
            /// <summary>
            /// Wraps the TMessage in a new TWMNotify; each call yields a fresh object, so two calls
            /// with the same Message return distinct instances.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMNotify(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMNotifyFormat has the meta class MetaTWMNotifyFormat, which sets FInstanceTypeHandle to
    /// TWMNotifyFormat and FClassParent to TWMNoParams.eb.adu.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMNotifyFormat : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMNotifyFormat : TWMNoParams.eb
        {
            /// <summary>
            /// base() runs first, and then the two assignments below set this type's handle and
            /// parent on the new meta object.
            /// </summary>
            public MetaTWMNotifyFormat() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMNotifyFormat).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMNotifyFormat()
            {
                agh = new TWMNotifyFormat.MetaTWMNotifyFormat();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNotifyFormat).TypeHandle);
            }
            /// <summary>
            /// Returns a new TWMNotifyFormat with no source message, typed as object.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMNotifyFormat();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMNotifyFormat(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMPaint is described by MetaTWMPaint, which is stored in agi when the meta class is first
    /// initialized.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMPaint : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMPaint : TWMNoParams.eb
        {
            public MetaTWMPaint() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMPaint).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMPaint()
            {
                // agi is filled before RunClassConstructor is called for TWMPaint, in the same
                // order as every other meta class in this file.
                agi = new TWMPaint.MetaTWMPaint();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaint).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMPaint();
                return result;
            }
            /// <summary>
            /// Builds a TWMPaint from the given message; as with all overloads here, nothing is
            /// validated before the constructor is called.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMPaint(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMPaintClipboard repeats the pattern with MetaTWMPaintClipboard and the static field agj.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMPaintClipboard : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMPaintClipboard : TWMNoParams.eb
        {
            public MetaTWMPaintClipboard() : 
                    base()
            {
                // typeof names TWMPaintClipboard directly, so every MetaTWMPaintClipboard instance
                // reports that same type handle.
                FInstanceTypeHandle = typeof(TWMPaintClipboard).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMPaintClipboard()
            {
                agj = new TWMPaintClipboard.MetaTWMPaintClipboard();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaintClipboard).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMPaintClipboard();
                return result;
            }
            /// <summary>
            /// Creates a TWMPaintClipboard from the TMessage and returns it as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMPaintClipboard(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMPaletteChanged pairs with MetaTWMPaletteChanged, which reports TWMPaletteChanged's type
    /// handle and builds its instances.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMPaletteChanged : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMPaletteChanged : TWMNoParams.eb
        {
            public MetaTWMPaletteChanged() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMPaletteChanged).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMPaletteChanged()
            {
                // agk gets a new MetaTWMPaletteChanged, and the following call then runs
                // TWMPaletteChanged's type initializer if it has not run yet.
                agk = new TWMPaletteChanged.MetaTWMPaletteChanged();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteChanged).TypeHandle);
            }
            /// <summary>
            /// Parameterless factory that returns a new TWMPaletteChanged typed as object.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMPaletteChanged();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMPaletteChanged(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMPaletteIsChanging pairs with MetaTWMPaletteIsChanging, whose static constructor stores an
    /// instance of it in agl.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMPaletteIsChanging : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMPaletteIsChanging : TWMNoParams.eb
        {
            public MetaTWMPaletteIsChanging() : 
                    base()
            {
                // FInstanceTypeHandle is the only field set here whose value differs between meta
                // classes in this file; the FClassParent value below is the same for all of them.
                FInstanceTypeHandle = typeof(TWMPaletteIsChanging).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMPaletteIsChanging()
            {
                agl = new TWMPaletteIsChanging.MetaTWMPaletteIsChanging();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteIsChanging).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMPaletteIsChanging();
                return result;
            }
            /// <summary>
            /// Builds a TWMPaletteIsChanging from the TMessage; the result is returned as object,
            /// not as the message type.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMPaletteIsChanging(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMParentNotify follows the same scheme, with MetaTWMParentNotify held in agm.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMParentNotify : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMParentNotify : TWMNoParams.eb
        {
            public MetaTWMParentNotify() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMParentNotify).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            /// <summary>
            /// Runs once for MetaTWMParentNotify: it stores a new meta object in agm and then
            /// forces TWMParentNotify's type initializer.
            /// </summary>
            static MetaTWMParentNotify()
            {
                agm = new TWMParentNotify.MetaTWMParentNotify();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMParentNotify).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMParentNotify();
                return result;
            }
            /// <summary>
            /// Returns a new TWMParentNotify built from the given TMessage.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMParentNotify(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMPower is described by MetaTWMPower, which produces TWMPower instances through its two
    /// CreateInstance overloads.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMPower : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMPower : TWMNoParams.eb
        {
            public MetaTWMPower() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMPower).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMPower()
            {
                // agn receives the new MetaTWMPower, and TWMPower's static initialization is
                // forced right after.
                agn = new TWMPower.MetaTWMPower();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPower).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMPower();
                return result;
            }
            /// <summary>
            /// Same as the parameterless overload, except that the new TWMPower is built from
            /// Message.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMPower(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMQueryEndSession pairs with MetaTWMQueryEndSession, whose meta instance is kept in ago.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMQueryEndSession : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMQueryEndSession : TWMNoParams.eb
        {
            public MetaTWMQueryEndSession() : 
                    base()
            {
                // Records TWMQueryEndSession's handle, so the meta object names the message type
                // it creates rather than its own type.
                FInstanceTypeHandle = typeof(TWMQueryEndSession).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMQueryEndSession()
            {
                ago = new TWMQueryEndSession.MetaTWMQueryEndSession();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMQueryEndSession).TypeHandle);
            }
            /// <summary>
            /// Returns a new TWMQueryEndSession typed as object.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMQueryEndSession();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMQueryEndSession(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMQuit pairs with MetaTWMQuit, whose meta instance is kept in agp.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMQuit : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMQuit : TWMNoParams.eb
        {
            public MetaTWMQuit() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMQuit).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMQuit()
            {
                // Stores a new MetaTWMQuit in agp, and RunClassConstructor then makes sure
                // TWMQuit's static initialization has run.
                agp = new TWMQuit.MetaTWMQuit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMQuit).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMQuit();
                return result;
            }
            /// <summary>
            /// Builds a TWMQuit from the TMessage and returns it as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMQuit(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMRenderFormat is described and built by MetaTWMRenderFormat, whose meta instance is stored
    /// in agq.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMRenderFormat : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMRenderFormat : TWMNoParams.eb
        {
            public MetaTWMRenderFormat() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMRenderFormat).TypeHandle;
                // The parent value is TWMNoParams.eb.adu, the same one used by every meta class in
                // this file; each of their message classes derives from TWMNoParams.
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMRenderFormat()
            {
                agq = new TWMRenderFormat.MetaTWMRenderFormat();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMRenderFormat).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMRenderFormat();
                return result;
            }
            /// <summary>
            /// Creates a TWMRenderFormat from the message and returns it as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMRenderFormat(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSetCursor pairs with MetaTWMSetCursor, whose meta instance is stored in agr.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSetCursor : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMSetCursor : TWMNoParams.eb
        {
            public MetaTWMSetCursor() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSetCursor).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSetCursor()
            {
                // agr is assigned inside the static constructor, so it is set once, before the
                // first use of MetaTWMSetCursor goes ahead.
                agr = new TWMSetCursor.MetaTWMSetCursor();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetCursor).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSetCursor();
                return result;
            }
            /// <summary>
            /// Builds a TWMSetCursor from the given TMessage.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSetCursor(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSetFocus pairs with MetaTWMSetFocus, whose meta instance is held in ags.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSetFocus : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMSetFocus : TWMNoParams.eb
        {
            public MetaTWMSetFocus() : 
                    base()
            {
                // Stores TWMSetFocus's runtime handle for any later reader of FInstanceTypeHandle
                // on this meta object.
                FInstanceTypeHandle = typeof(TWMSetFocus).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSetFocus()
            {
                ags = new TWMSetFocus.MetaTWMSetFocus();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetFocus).TypeHandle);
            }
            /// <summary>
            /// Returns a new TWMSetFocus with no source message.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSetFocus();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSetFocus(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSetFont pairs with MetaTWMSetFont, whose meta instance is kept in agt.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSetFont : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMSetFont : TWMNoParams.eb
        {
            public MetaTWMSetFont() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSetFont).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSetFont()
            {
                // agt is set first, and only then is TWMSetFont's type initializer forced.
                agt = new TWMSetFont.MetaTWMSetFont();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetFont).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSetFont();
                return result;
            }
            /// <summary>
            /// Builds a TWMSetFont from Message and returns it as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSetFont(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSetHotKey pairs with MetaTWMSetHotKey, whose meta instance is stored in agu.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSetHotKey : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMSetHotKey : TWMNoParams.eb
        {
            /// <summary>
            /// Instance constructor that runs base() first and then sets this type's handle and the
            /// shared parent value.
            /// </summary>
            public MetaTWMSetHotKey() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSetHotKey).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSetHotKey()
            {
                agu = new TWMSetHotKey.MetaTWMSetHotKey();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetHotKey).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSetHotKey();
                return result;
            }
            /// <summary>
            /// Creates a TWMSetHotKey from the TMessage.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSetHotKey(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSetIcon pairs with MetaTWMSetIcon, whose meta instance is kept in agv.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSetIcon : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMSetIcon : TWMNoParams.eb
        {
            public MetaTWMSetIcon() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSetIcon).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSetIcon()
            {
                // Stores the new meta object in agv before forcing TWMSetIcon's static
                // initialization.
                agv = new TWMSetIcon.MetaTWMSetIcon();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetIcon).TypeHandle);
            }
            /// <summary>
            /// Returns a new TWMSetIcon typed as object.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSetIcon();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSetIcon(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSetRedraw pairs with MetaTWMSetRedraw, whose meta instance is kept in agw.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSetRedraw : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMSetRedraw : TWMNoParams.eb
        {
            public MetaTWMSetRedraw() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSetRedraw).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSetRedraw()
            {
                // agw receives the meta instance, and the next call runs TWMSetRedraw's type
                // initializer at most once.
                agw = new TWMSetRedraw.MetaTWMSetRedraw();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetRedraw).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSetRedraw();
                return result;
            }
            /// <summary>
            /// Builds a TWMSetRedraw from the TMessage.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSetRedraw(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMShowWindow pairs with MetaTWMShowWindow, whose meta instance is stored in agy.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMShowWindow : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMShowWindow : TWMNoParams.eb
        {
            public MetaTWMShowWindow() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMShowWindow).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMShowWindow()
            {
                // Stores the new MetaTWMShowWindow in agy and then forces TWMShowWindow's type
                // initializer.
                agy = new TWMShowWindow.MetaTWMShowWindow();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMShowWindow).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMShowWindow();
                return result;
            }
            /// <summary>
            /// Creates a TWMShowWindow from the given message.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMShowWindow(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSize pairs with MetaTWMSize, whose meta instance is kept in agz.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSize : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMSize : TWMNoParams.eb
        {
            public MetaTWMSize() : 
                    base()
            {
                // FInstanceTypeHandle names TWMSize, the type that both CreateInstance overloads
                // construct.
                FInstanceTypeHandle = typeof(TWMSize).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSize()
            {
                agz = new TWMSize.MetaTWMSize();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSize).TypeHandle);
            }
            /// <summary>
            /// Returns a new TWMSize typed as object.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSize();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSize(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSizeClipboard pairs with MetaTWMSizeClipboard, whose meta instance is kept in aha.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSizeClipboard : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMSizeClipboard : TWMNoParams.eb
        {
            public MetaTWMSizeClipboard() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSizeClipboard).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSizeClipboard()
            {
                // aha is filled before TWMSizeClipboard's static initialization is forced.
                aha = new TWMSizeClipboard.MetaTWMSizeClipboard();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSizeClipboard).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSizeClipboard();
                return result;
            }
            /// <summary>
            /// Builds a TWMSizeClipboard from the TMessage.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSizeClipboard(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSpoolerStatus pairs with MetaTWMSpoolerStatus, whose meta instance is stored in ahb.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSpoolerStatus : TWMNoParams
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTWMSpoolerStatus : TWMNoParams.eb
        {
            public MetaTWMSpoolerStatus() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSpoolerStatus).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSpoolerStatus()
            {
                // Stores a new MetaTWMSpoolerStatus in ahb and then makes sure TWMSpoolerStatus's
                // type initializer has run.
                ahb = new TWMSpoolerStatus.MetaTWMSpoolerStatus();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSpoolerStatus).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSpoolerStatus();
                return result;
            }
            /// <summary>
            /// Creates a TWMSpoolerStatus from the given TMessage and returns it as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSpoolerStatus(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMStyleChange pairs with MetaTWMStyleChange, whose meta instance is kept in ahc.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMStyleChange : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMStyleChange : TWMNoParams.eb
        {
            public MetaTWMStyleChange() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMStyleChange).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMStyleChange()
            {
                // ahc is set before the forced initialization of TWMStyleChange, following the
                // same order as the other meta classes.
                ahc = new TWMStyleChange.MetaTWMStyleChange();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMStyleChange).TypeHandle);
            }
            /// <summary>
            /// Returns a new TWMStyleChange with no source message.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMStyleChange();
                return result;
            }
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMStyleChange(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSysCommand pairs with MetaTWMSysCommand, whose meta instance is stored in ahd.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSysCommand : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMSysCommand : TWMNoParams.eb
        {
            public MetaTWMSysCommand() : 
                    base()
            {
                // Records TWMSysCommand's handle so the meta object reports the type it
                // constructs.
                FInstanceTypeHandle = typeof(TWMSysCommand).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSysCommand()
            {
                ahd = new TWMSysCommand.MetaTWMSysCommand();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSysCommand).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSysCommand();
                return result;
            }
            /// <summary>
            /// Builds a TWMSysCommand from the TMessage.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSysCommand(Message);
                return result;
            }
        }
    
    }
    
    /// <summary>
    /// TWMSysDeadChar pairs with MetaTWMSysDeadChar, whose meta instance is kept in ahe.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public class TWMSysDeadChar : TWMNoParams
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTWMSysDeadChar : TWMNoParams.eb
        {
            public MetaTWMSysDeadChar() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TWMSysDeadChar).TypeHandle;
                FClassParent = TWMNoParams.eb.adu;
            }
            static MetaTWMSysDeadChar()
            {
                // Stores the new MetaTWMSysDeadChar in ahe, and the next call then forces
                // TWMSysDeadChar's type initializer.
                ahe = new TWMSysDeadChar.MetaTWMSysDeadChar();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSysDeadChar).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result;
                result = new TWMSysDeadChar();
                return result;
            }
            /// <summary>
            /// Creates a TWMSysDeadChar from the given TMessage and returns it as object.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object result;
                result = new TWMSysDeadChar(Message);
                return result;
            }
        }
    
    }
}
