/*
 * Attaches a nested TMetaClass to each listed message class, all of which derive from TWMNoParams,
 * so code can hold a class reference and create messages through it. Each metaclass's static
 * constructor builds one instance, stores it in a static field named after the message, and then
 * forces the message class's own type initializer to run. The instance constructor records the
 * message type's handle and links to the TWMNoParams metaclass as parent, so the metaclass chain
 * mirrors the class inheritance. The two Create overloads build a message either empty or from a
 * TMessage, and return it as object.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	#region From Messages

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMNCHitMessage : TWMNoParams
	{
		/// <summary>
		/// Hides the inherited TWMNoParams.TMetaClass with new, so TWMNCHitMessage.TMetaClass
		/// resolves to this class while it can still be used wherever a TWMNoParams.TMetaClass is
		/// expected. ComVisible(false) keeps it out of COM exposure, and CLSCompliant(false)
		/// exempts it from CLS checks.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            /// <summary>
            /// base() runs first, so the two assignments below overwrite anything the TWMNoParams
            /// metaclass constructor put in these fields.
            /// </summary>
            public TMetaClass() : base()
            {
                // The handle names the concrete type this metaclass stands for, which is
                // TWMNCHitMessage itself and not the nested TMetaClass.
                FInstanceTypeHandle = typeof(TWMNCHitMessage).TypeHandle;
                // The parent is the shared TWMNoParams metaclass object rather than a new one, so
                // FClassParent here reaches the same object that every sibling metaclass in this
                // file points to.
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			/// <summary>
			/// Runs once, before the first access to this metaclass type, which makes
			/// WMNCHitMessageMetaClass a single shared instance.
			/// </summary>
			static TMetaClass() 
			{
				// The field is set before the outer type's initializer is forced below, so by the
				// time TWMNCHitMessage's static setup runs, the field already holds the instance.
				WMNCHitMessageMetaClass = new TMetaClass();
				// RunClassConstructor runs TWMNCHitMessage's static constructor if it has not run
				// yet and does nothing otherwise, so touching the metaclass also initializes the
				// message class.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNCHitMessage).TypeHandle);
			}

            /// <summary>
            /// Builds an empty message with the parameterless constructor. The return type is
            /// object, so a caller holding only a metaclass reference can create the instance
            /// without naming TWMNCHitMessage.
            /// </summary>
            public virtual object Create()
            {
                return new TWMNCHitMessage();
            }

            /// <summary>
            /// Wraps a raw TMessage by passing it to the TWMNCHitMessage(TMessage) constructor,
            /// which decides what is kept from Message.
            /// </summary>
            public virtual object Create(TMessage Message)
            {
                return new TWMNCHitMessage(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMNCPaint : TWMNoParams
	{
		/// <summary>
		/// Same shape as the metaclass above, bound to TWMNCPaint. Another message class would
		/// follow this pattern with its own handle, static field and Create bodies.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMNCPaint).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// If this assignment moved after RunClassConstructor, TWMNCPaint's initializer
				// would run while WMNCPaintMetaClass was still unset.
				WMNCPaintMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNCPaint).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMNCPaint();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMNCPaint(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMNextDlgCtl : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // Only this handle and the Create bodies tell TWMNextDlgCtl's metaclass apart from
                // its siblings. If they named different types, the metaclass would describe one
                // type and build another.
                FInstanceTypeHandle = typeof(TWMNextDlgCtl).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMNextDlgCtlMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNextDlgCtl).TypeHandle);
			}

            public virtual object Create()
            {
                // Each call yields a distinct TWMNextDlgCtl, because nothing is cached on the
                // metaclass.
                return new TWMNextDlgCtl();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMNextDlgCtl(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMNotify : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMNotify).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// WMNotifyMetaClass receives the one instance this static constructor creates. No
				// second instance is made here on later accesses.
				WMNotifyMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNotify).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMNotify();
            }

            /// <summary>
            /// This overload is for when a TMessage is at hand. Code holding a raw message and only
            /// WMNotifyMetaClass can obtain a TWMNotify from it without naming the type.
            /// </summary>
            public virtual object Create(TMessage Message)
            {
                return new TWMNotify(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMNotifyFormat : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            /// <summary>
            /// Public, so calling it outside the static constructor produces a second
            /// TWMNotifyFormat metaclass object, separate from WMNotifyFormatMetaClass.
            /// </summary>
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMNotifyFormat).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMNotifyFormatMetaClass = new TMetaClass();
				// After this line TWMNotifyFormat's static state is initialized, whether the first
				// access came through the message class or through its metaclass.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNotifyFormat).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMNotifyFormat();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMNotifyFormat(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMPaint : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMPaint).TypeHandle;
                // Points at the TWMNoParams metaclass and not at another message's metaclass, so
                // TWMPaint sits directly below TWMNoParams in the metaclass chain, as it does in
                // the class hierarchy.
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMPaintMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaint).TypeHandle);
			}

            public virtual object Create()
            {
                // Returned as object, so a cast to TWMPaint or TWMNoParams is needed to reach
                // message members.
                return new TWMPaint();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMPaint(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMPaintClipboard : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // Fixed per metaclass: every object this constructor makes records
                // TWMPaintClipboard, whoever calls it.
                FInstanceTypeHandle = typeof(TWMPaintClipboard).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMPaintClipboardMetaClass = new TMetaClass();
				// Forcing TWMPaintClipboard's initializer here means the message class is ready
				// once its metaclass has been touched, even if no TWMPaintClipboard has been
				// created yet.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaintClipboard).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMPaintClipboard();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMPaintClipboard(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMPaletteChanged : TWMNoParams
	{
		/// <summary>
		/// Nested inside TWMPaletteChanged, so it is reached as TWMPaletteChanged.TMetaClass and
		/// calls that class's constructors directly.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMPaletteChanged).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMPaletteChangedMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteChanged).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMPaletteChanged();
            }

            /// <summary>
            /// Message is passed through unchanged. How a default or partly filled TMessage is
            /// treated is decided by the TWMPaletteChanged(TMessage) constructor.
            /// </summary>
            public virtual object Create(TMessage Message)
            {
                return new TWMPaletteChanged(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMPaletteIsChanging : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMPaletteIsChanging).TypeHandle;
                // Reading WMNoParamsMetaClass here takes whatever value that member holds when
                // this constructor runs. The link is not refreshed later.
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// Builds the TWMPaletteIsChanging singleton through the instance constructor
				// above, so it carries the same handle and parent as any other instance would.
				WMPaletteIsChangingMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteIsChanging).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMPaletteIsChanging();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMPaletteIsChanging(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMParentNotify : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // Changing this to a sibling's type would make WMParentNotifyMetaClass report the
                // wrong type while Create still returns TWMParentNotify.
                FInstanceTypeHandle = typeof(TWMParentNotify).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMParentNotifyMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMParentNotify).TypeHandle);
			}

            public virtual object Create()
            {
                // Parameterless path: the message fields keep whatever defaults TWMParentNotify's
                // constructor gives them.
                return new TWMParentNotify();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMParentNotify(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMPower : TWMNoParams
	{
		/// <summary>
		/// The metaclass for TWMPower mirrors the others exactly. Only the type named in typeof,
		/// the static field and the objects built by Create differ.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMPower).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMPowerMetaClass = new TMetaClass();
				// Repeated calls are harmless: once TWMPower's type initializer has run,
				// RunClassConstructor does nothing.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMPower).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMPower();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMPower(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMQueryEndSession : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // The handle is stored, not a Type object. Code reading FInstanceTypeHandle can
                // resolve it to TWMQueryEndSession with Type.GetTypeFromHandle.
                FInstanceTypeHandle = typeof(TWMQueryEndSession).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMQueryEndSessionMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMQueryEndSession).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMQueryEndSession();
            }

            public virtual object Create(TMessage Message)
            {
                // For example, a TMessage received from a message loop becomes a
                // TWMQueryEndSession here, which offers the message-specific view of the same
                // data.
                return new TWMQueryEndSession(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMQuit : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // Records TWMQuit as the instance type. Create below must keep building the same
                // type for the metaclass to stay consistent.
                FInstanceTypeHandle = typeof(TWMQuit).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// WMQuitMetaClass is assigned exactly once, here, during type initialization of
				// this nested class.
				WMQuitMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMQuit).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMQuit();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMQuit(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMRenderFormat : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMRenderFormat).TypeHandle;
                // Every sibling shares this parent object, so a change to the TWMNoParams
                // metaclass is seen through all of them, TWMRenderFormat's included.
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMRenderFormatMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMRenderFormat).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMRenderFormat();
            }

            public virtual object Create(TMessage Message)
            {
                // Overload resolution picks this method whenever the argument is a TMessage,
                // including when it is passed through a metaclass reference.
                return new TWMRenderFormat(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSetCursor : TWMNoParams
	{
		/// <summary>
		/// Metaclass for TWMSetCursor. The new modifier matters because the base class exposes its
		/// own TMetaClass, and without new the compiler warns about the hidden member.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMSetCursor).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// The static field is assigned before the RunClassConstructor call, so
				// TWMSetCursor's static constructor can read WMSetCursorMetaClass and find it
				// already set.
				WMSetCursorMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetCursor).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSetCursor();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMSetCursor(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSetFocus : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            /// <summary>
            /// The constructor body depends on base() having set up inherited state first, so its
            /// two lines only specialize the handle and the parent.
            /// </summary>
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMSetFocus).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMSetFocusMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetFocus).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSetFocus();
            }

            public virtual object Create(TMessage Message)
            {
                // Returns a TWMSetFocus built from Message. The metaclass itself stores nothing
                // from the call.
                return new TWMSetFocus(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSetFont : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // Ties this metaclass to TWMSetFont. The static field WMSetFontMetaClass and both
                // Create methods below rely on the same type.
                FInstanceTypeHandle = typeof(TWMSetFont).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMSetFontMetaClass = new TMetaClass();
				// Ensures TWMSetFont's type initializer has run before the static constructor of
				// its metaclass finishes.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetFont).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSetFont();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMSetFont(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSetHotKey : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // Same handle rule as its siblings: this is the message type TWMSetHotKey, not the
                // nested metaclass type.
                FInstanceTypeHandle = typeof(TWMSetHotKey).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMSetHotKeyMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetHotKey).TypeHandle);
			}

            public virtual object Create()
            {
                // Virtual, so a further derived metaclass can override it to return its own
                // message type while callers keep using this signature.
                return new TWMSetHotKey();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMSetHotKey(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSetIcon : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMSetIcon).TypeHandle;
                // All the metaclasses in this file set their parent to WMNoParamsMetaClass, and
                // TWMSetIcon's does too, matching the TWMNoParams base class it derives from.
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMSetIconMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetIcon).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSetIcon();
            }

            public virtual object Create(TMessage Message)
            {
                // Hands Message to TWMSetIcon's constructor and returns the new object, without
                // keeping a reference to it.
                return new TWMSetIcon(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSetRedraw : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMSetRedraw).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// WMSetRedrawMetaClass is the canonical TWMSetRedraw metaclass. Code comparing
				// metaclasses by reference should use this field rather than creating new ones.
				WMSetRedrawMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSetRedraw).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSetRedraw();
            }

            public virtual object Create(TMessage Message)
            {
                // Through this overload, one TMessage can be viewed as a TWMSetRedraw without the
                // caller naming that class.
                return new TWMSetRedraw(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMShowWindow : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMShowWindow).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// Stores the TWMShowWindow metaclass first and then initializes TWMShowWindow.
				// Keep this order in any copy of the pattern.
				WMShowWindowMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMShowWindow).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMShowWindow();
            }

            public virtual object Create(TMessage Message)
            {
                // Both Create overloads return a new TWMShowWindow. The TMessage overload differs
                // only in the constructor it calls.
                return new TWMShowWindow(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSize : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // For TWMSize the handle is fixed at construction, and nothing in this class
                // changes it afterwards.
                FInstanceTypeHandle = typeof(TWMSize).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMSizeMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSize).TypeHandle);
			}

            public virtual object Create()
            {
                // Produces a TWMSize with no source message. Use the TMessage overload to carry
                // message data.
                return new TWMSize();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMSize(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSizeClipboard : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMSizeClipboard).TypeHandle;
                // As with the other siblings, the TWMSizeClipboard metaclass links straight to the
                // TWMNoParams metaclass, with no intermediate metaclass between them.
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// Builds the single TWMSizeClipboard metaclass that the static field holds.
				WMSizeClipboardMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSizeClipboard).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSizeClipboard();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMSizeClipboard(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSpoolerStatus : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMSpoolerStatus).TypeHandle;
                // The parent link for TWMSpoolerStatus is set after base(), so it replaces any
                // parent value the base constructor assigned.
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMSpoolerStatusMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSpoolerStatus).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSpoolerStatus();
            }

            public virtual object Create(TMessage Message)
            {
                // Returns a TWMSpoolerStatus initialized from Message, typed as object to match
                // the metaclass factory signature.
                return new TWMSpoolerStatus(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMStyleChange : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // Every object this constructor makes records TWMStyleChange, so the handle alone
                // distinguishes this metaclass from its siblings.
                FInstanceTypeHandle = typeof(TWMStyleChange).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMStyleChangeMetaClass = new TMetaClass();
				// Forcing TWMStyleChange's initializer keeps the message class ready for the
				// Create calls below, whenever they first happen.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMStyleChange).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMStyleChange();
            }

            public virtual object Create(TMessage Message)
            {
                return new TWMStyleChange(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSysCommand : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // TWMSysCommand is recorded here. A class derived from TWMSysCommand would need
                // its own metaclass to report its own type.
                FInstanceTypeHandle = typeof(TWMSysCommand).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMSysCommandMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSysCommand).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSysCommand();
            }

            public virtual object Create(TMessage Message)
            {
                // Builds a TWMSysCommand around Message. Callers that need the derived type cast
                // the returned object.
                return new TWMSysCommand(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMSysDeadChar : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TWMSysDeadChar).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				// A single TWMSysDeadChar metaclass, stored in WMSysDeadCharMetaClass, before
				// TWMSysDeadChar's type initializer is forced on the next line.
				WMSysDeadCharMetaClass = new TMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMSysDeadChar).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMSysDeadChar();
            }

            public virtual object Create(TMessage Message)
            {
                // Same factory contract as the siblings: one TMessage in, one new TWMSysDeadChar
                // out.
                return new TWMSysDeadChar(Message);
            }
		}
	}

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMTimer : TWMNoParams
	{
		[System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        new public class TMetaClass : TWMNoParams.TMetaClass
        {
            public TMetaClass() : base()
            {
                // TWMTimer is the last metaclass in this group and sets its handle the same way as
                // the others.
                FInstanceTypeHandle = typeof(TWMTimer).TypeHandle;
                FClassParent = TWMNoParams.TMetaClass.WMNoParamsMetaClass;
            }

			static TMetaClass() 
			{
				WMTimerMetaClass = new TMetaClass();
				// Without this call, TWMTimer's static constructor would run only on the first
				// direct use of TWMTimer, not when its metaclass is first touched.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMTimer).TypeHandle);
			}

            public virtual object Create()
            {
                return new TWMTimer();
            }

            public virtual object Create(TMessage Message)
            {
                // Creates a TWMTimer from Message through its TMessage constructor and returns it
                // as object.
                return new TWMTimer(Message);
            }
		}
	}

	#endregion From Messages
}
