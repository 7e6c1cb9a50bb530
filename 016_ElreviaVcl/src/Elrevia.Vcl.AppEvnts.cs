/*
 * TApplicationEvents is a thin layer over TCustomApplicationEvents. For each handler slot it
 * declares a get_/set_ pair and an event with new, and each of these only forwards to the matching
 * base member while holding this instance's monitor lock, which MethodImplOptions.Synchronized
 * takes on this for instance methods. The nested class abv describes the type: it keeps one
 * instance of itself in biq, links to its parent's descriptor through FClassParent and builds a
 * TApplicationEvents for a given owner. The two static constructors force further type
 * initializers, so the first touch of abv runs the initializers of abv, TApplicationEvents and the
 * AppEvnts unit type.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design.Serialization;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.AppEvnts
{
    [RootDesignerSerializer("", "", false)]
    [TUnitName("Elrevia.Vcl.AppEvnts")]
    public class TApplicationEvents : TCustomApplicationEvents
    {
        /// <summary>
        /// CLSCompliant(false) exempts the type from CLS checks, and ComVisible(false) keeps it out
        /// of COM type export. abv derives from abu and fills in its FInstanceTypeHandle,
        /// FClassParent, biq and factory method.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class abv : abu
        {
            /// <summary>
            /// Runs once, before abv is first used. It first stores a fresh abv in the static biq;
            /// that instance's constructor reads TCustomApplicationEvents.abu.bip, which makes sure
            /// the type holding that member is initialized. Only then does it force
            /// TApplicationEvents' static constructor. RunClassConstructor does nothing if that
            /// initializer has already run.
            /// </summary>
            static abv()
            {
                biq = new TApplicationEvents.abv();
                // Without this call, the TApplicationEvents initializer, and with it the AppEvnts
                // unit initializer, would wait until something touched TApplicationEvents itself.
                // Forcing it here means both have run once abv is ready.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TApplicationEvents).TypeHandle);
            }
            /// <summary>
            /// FInstanceTypeHandle records which runtime type this descriptor stands for.
            /// FClassParent links it to the descriptor held in TCustomApplicationEvents.abu.bip, so
            /// the descriptor chain follows the C# base class chain.
            /// </summary>
            public abv()
                : base()
            {
                FInstanceTypeHandle = typeof(TApplicationEvents).TypeHandle;
                FClassParent = TCustomApplicationEvents.abu.bip;
            }
            /// <summary>
            /// Builds a new TApplicationEvents for AOwner through the public constructor, passing
            /// AOwner unchanged. Because the method overrides an abu member and returns object,
            /// code holding only an abu reference gets the derived component.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result;
                result = new TApplicationEvents(AOwner);
                return result;
            }
        }

        /// <summary>
        /// Returns whatever the base getter yields. Because of Synchronized, the read waits while
        /// another thread holds this instance's lock, whether inside any accessor of this class or
        /// in an outside lock on the same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TActionEvent get_OnActionExecute()
        {
            TActionEvent result;
            result = base.get_OnActionExecute();
            return result;
        }

		/// <summary>
		/// Value goes to the base setter as is. The lock is held for the whole base call, so a
		/// concurrent get_ call or event add/remove on the same object waits until that call
		/// returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnActionExecute(TActionEvent Value)
        {
            base.set_OnActionExecute(Value);
        }
        /// <summary>
        /// Each accessor is its own Synchronized method, so add and remove on one instance never
        /// interleave with each other or with the get_/set_ methods. Here += and -= invoke the base
        /// event's add and remove accessors; no delegate is combined or stored in this class.
        /// </summary>
        public new event TActionEvent OnActionExecute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnActionExecute += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnActionExecute -= value;
            }
        }

        /// <summary>
        /// Same pattern as the OnActionExecute pair, with the same TActionEvent delegate type. Each
        /// later slot differs from it only in the base member it forwards to and in its delegate
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TActionEvent get_OnActionUpdate()
        {
            TActionEvent result;
            result = base.get_OnActionUpdate();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnActionUpdate(TActionEvent Value)
        {
            base.set_OnActionUpdate(Value);
        }
        /// <summary>
        /// Monitor locks are reentrant. Code on the thread that already holds this instance's lock,
        /// such as a base member reached from inside one of these accessors, can call back into
        /// them without blocking; other threads wait.
        /// </summary>
        public new event TActionEvent OnActionUpdate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnActionUpdate += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnActionUpdate -= value;
            }
        }

        /// <summary>
        /// Among this class's members, TNotifyEvent is the delegate type of OnActivate,
        /// OnDeactivate, OnHint, OnMinimize, OnModalBegin, OnModalEnd, OnRestore and OnShutDown. A
        /// handler with that signature fits any of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnActivate()
        {
            TNotifyEvent result;
            result = base.get_OnActivate();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnActivate(TNotifyEvent Value)
        {
            base.set_OnActivate(Value);
        }
        /// <summary>
        /// Adding the same handler twice forwards two separate adds. Whether it then runs twice or
        /// is kept once is up to the base event.
        /// </summary>
        public new event TNotifyEvent OnActivate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnActivate += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnActivate -= value;
            }
        }

        /// <summary>
        /// The returned delegate is a snapshot, because the lock is released on return. Another
        /// thread may replace the handler before the caller uses the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDeactivate()
        {
            TNotifyEvent result;
            result = base.get_OnDeactivate();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDeactivate(TNotifyEvent Value)
        {
            base.set_OnDeactivate(Value);
        }
        public new event TNotifyEvent OnDeactivate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDeactivate += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDeactivate -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TExceptionEvent get_OnException()
        {
            TExceptionEvent result;
            result = base.get_OnException();
            return result;
        }

		/// <summary>
		/// Value is not checked here, so null or any other delegate reaches base.set_OnException
		/// unchanged, and the base decides what null means.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnException(TExceptionEvent Value)
        {
            base.set_OnException(Value);
        }
        public new event TExceptionEvent OnException
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnException += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnException -= value;
            }
        }

        /// <summary>
        /// Every call through this wrapper takes the instance lock, so it also contends with any
        /// outside lock held on the same component. Code that holds that lock while waiting for
        /// another thread that calls these accessors will block both threads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TIdleEvent get_OnIdle()
        {
            TIdleEvent result;
            result = base.get_OnIdle();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnIdle(TIdleEvent Value)
        {
            base.set_OnIdle(Value);
        }
        public new event TIdleEvent OnIdle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnIdle += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnIdle -= value;
            }
        }

        /// <summary>
        /// The value is forwarded without any conversion. This delegate type must therefore stay
        /// the same as the base OnHelp member's type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new THelpEvent get_OnHelp()
        {
            THelpEvent result;
            result = base.get_OnHelp();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnHelp(THelpEvent Value)
        {
            base.set_OnHelp(Value);
        }
        public new event THelpEvent OnHelp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnHelp += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnHelp -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnHint()
        {
            TNotifyEvent result;
            result = base.get_OnHint();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnHint(TNotifyEvent Value)
        {
            base.set_OnHint(Value);
        }
        public new event TNotifyEvent OnHint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnHint += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnHint -= value;
            }
        }

        /// <summary>
        /// All handler slots share one lock, the instance itself, rather than each having its own.
        /// A slow base call for one slot therefore delays readers and writers of every other slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TMessageEvent get_OnMessage()
        {
            TMessageEvent result;
            result = base.get_OnMessage();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMessage(TMessageEvent Value)
        {
            base.set_OnMessage(Value);
        }
        public new event TMessageEvent OnMessage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMessage += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMessage -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMinimize()
        {
            TNotifyEvent result;
            result = base.get_OnMinimize();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMinimize(TNotifyEvent Value)
        {
            base.set_OnMinimize(Value);
        }
        public new event TNotifyEvent OnMinimize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMinimize += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMinimize -= value;
            }
        }

        /// <summary>
        /// OnModalBegin and OnModalEnd are independent slots. Nothing here pairs them or checks
        /// that both are set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnModalBegin()
        {
            TNotifyEvent result;
            result = base.get_OnModalBegin();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnModalBegin(TNotifyEvent Value)
        {
            base.set_OnModalBegin(Value);
        }
        public new event TNotifyEvent OnModalBegin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnModalBegin += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnModalBegin -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnModalEnd()
        {
            TNotifyEvent result;
            result = base.get_OnModalEnd();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnModalEnd(TNotifyEvent Value)
        {
            base.set_OnModalEnd(Value);
        }
        public new event TNotifyEvent OnModalEnd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnModalEnd += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnModalEnd -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnRestore()
        {
            TNotifyEvent result;
            result = base.get_OnRestore();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnRestore(TNotifyEvent Value)
        {
            base.set_OnRestore(Value);
        }
        public new event TNotifyEvent OnRestore
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnRestore += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnRestore -= value;
            }
        }

        /// <summary>
        /// TShowHintEvent is a separate delegate type from the TNotifyEvent used by OnHint, so the
        /// two hint-named slots take handlers of different shapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TShowHintEvent get_OnShowHint()
        {
            TShowHintEvent result;
            result = base.get_OnShowHint();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnShowHint(TShowHintEvent Value)
        {
            base.set_OnShowHint(Value);
        }
        public new event TShowHintEvent OnShowHint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnShowHint += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnShowHint -= value;
            }
        }

        /// <summary>
        /// Setting and adding take separate paths into the base: set_OnShortCut goes through the
        /// base setter, while the OnShortCut event goes through the base add and remove accessors.
        /// This class does not relate the two paths.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TShortCutEvent get_OnShortCut()
        {
            TShortCutEvent result;
            result = base.get_OnShortCut();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnShortCut(TShortCutEvent Value)
        {
            base.set_OnShortCut(Value);
        }
        public new event TShortCutEvent OnShortCut
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnShortCut += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnShortCut -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnShutDown()
        {
            TNotifyEvent result;
            result = base.get_OnShutDown();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnShutDown(TNotifyEvent Value)
        {
            base.set_OnShutDown(Value);
        }
        public new event TNotifyEvent OnShutDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnShutDown += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnShutDown -= value;
            }
        }

        /// <summary>
        /// Last of the forwarded slots, with its own TSettingChangeEvent type. Like the others, it
        /// keeps no state in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TSettingChangeEvent get_OnSettingChange()
        {
            TSettingChangeEvent result;
            result = base.get_OnSettingChange();
            return result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnSettingChange(TSettingChangeEvent Value)
        {
            base.set_OnSettingChange(Value);
        }
        public new event TSettingChangeEvent OnSettingChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnSettingChange += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnSettingChange -= value;
            }
        }
        /// <summary>
        /// Passes AOwner straight to the TCustomApplicationEvents constructor and sets up nothing
        /// else, so every handler slot starts as the base leaves it. abv's factory method creates
        /// instances through this constructor.
        /// </summary>
        public TApplicationEvents(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        /// <summary>
        /// Forces the Elrevia.Vcl.Units.AppEvnts type initializer to run before TApplicationEvents
        /// is first used, whether that use comes through abv or directly. It runs once.
        /// </summary>
        static TApplicationEvents()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.AppEvnts).TypeHandle);
        }
    }
}
