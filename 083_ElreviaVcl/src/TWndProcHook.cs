/*
 * Subclasses a native window so managed code sees its messages first. The constructor wraps
 * WndProc via WinUtils.MakeObjectInstance into the TFNWndProc that Hook installs. Hook saves the
 * window's current procedure and installs the new one, Unhook puts the saved one back, and Dispose
 * unhooks and then frees the wrapped procedure. Each message goes to OnMessage first and reaches
 * the saved procedure through CallWindowProc only if the handler leaves Handled false.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.NetControlContainer")]
    public class TWndProcHook : IDisposable
    {
        /// <summary>
        /// Metaclass that records TWndProcHook's type handle and creates instances through the
        /// parameterless constructor.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTWndProcHook : ClassReference
        {
            public MetaTWndProcHook()
            {
                this.FInstanceTypeHandle = typeof(TWndProcHook).TypeHandle;
            }

            /// <summary>
            /// Creates the metaclass instance, then forces TWndProcHook's static constructor.
            /// </summary>
            static MetaTWndProcHook()
            {
                q = new TWndProcHook.MetaTWndProcHook();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWndProcHook).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object tWndProcHook = new TWndProcHook();
                return tWndProcHook;
            }
        }

        /// <summary>
        /// The window currently hooked. Zero means none, and Unhook uses that to skip restoring.
        /// </summary>
        internal uint FHandle;
        /// <summary>
        /// The procedure that was installed before Hook. Every unhandled message is forwarded to
        /// it, and Unhook writes it back.
        /// </summary>
        internal IntPtr FOldWndProc;
        /// <summary>
        /// Created in the constructor and released only in Dispose, so it lives across repeated
        /// Hook and Unhook calls.
        /// </summary>
        internal TFNWndProc FNewWndProc;
        /// <summary>
        /// A single handler slot; the add accessor replaces it rather than combining.
        /// </summary>
        internal TMessageEvent FOnMessage;
        protected internal bool Disposed_;
        internal void DoMessage(ref TMessage aMsg, ref bool aHandled)
        {
            if (this.FOnMessage != null)
            {
                this.FOnMessage(ref aMsg, ref aHandled);
            }
        }

        /// <summary>
        /// Example: with no handler, handled stays false and the message goes straight to the saved
        /// procedure, with its result copied into aMsg.Result. A handler that sets Handled to true
        /// keeps the message from that procedure, and aMsg.Result stays as the handler left it.
        /// </summary>
        protected internal void WndProc(ref TMessage aMsg)
        {
            bool handled = false;

            this.DoMessage(ref aMsg, ref handled);

            if (handled == false)
            {
                aMsg.Result = (int)Units.Windows.CallWindowProc(this.FOldWndProc, this.FHandle, (uint)aMsg.Msg, aMsg.WParam, aMsg.LParam);
            }
        }

        public TWndProcHook()
        {
            this.FNewWndProc = WinUtils.MakeObjectInstance(new TWndMethod(this.WndProc));
        }

        /// <summary>
        /// Unhook runs before FreeObjectInstance, so the window no longer points at FNewWndProc
        /// when it is released. Disposed_ makes later calls no-ops.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.Disposed_ == false)
            {
                this.Unhook();
                WinUtils.FreeObjectInstance(this.FNewWndProc);
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Reads the window's value at index -4 into FOldWndProc, then writes FNewWndProc to the
        /// same index, so from then on messages enter WndProc. The read must come before the write,
        /// or the saved value would be the new procedure itself.
        /// </summary>
        public void Hook([HWND] uint aHandle)
        {
            this.FHandle = aHandle;
            this.FOldWndProc = (IntPtr)Units.Windows.GetWindowLong(this.FHandle, -4);
            Units.Windows.SetWindowLong(this.FHandle, -4, this.FNewWndProc);
        }

        /// <summary>
        /// Writes the saved procedure back and zeroes FHandle, so calling Unhook again, or before
        /// any Hook, does nothing.
        /// </summary>
        public void Unhook()
        {
            if (this.FHandle != 0)
            {
                Units.Windows.SetWindowLong(this.FHandle, -4, (int)this.FOldWndProc);
                this.FHandle = 0;
            }
        }

        /// <summary>
        /// Synchronized locks this, which is the same monitor used by the add and remove accessors
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMessageEvent get_OnMessage()
        {
            TMessageEvent onMessage = this.FOnMessage;
            return onMessage;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMessage(TMessageEvent Value)
        {
            this.FOnMessage = Value;
        }

        /// <summary>
        /// add replaces the stored handler. remove clears it only when handed the identical
        /// delegate reference.
        /// </summary>
        [Browsable(false)]
        public event TMessageEvent OnMessage
        {
            add
            {
                lock (this)
                {
                    this.FOnMessage = value;
                }
            }

            remove
            {
                lock (this)
                {
                    if ((object)this.FOnMessage == (object)value)
                    {
                        this.FOnMessage = null;
                    }
                }
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(0x4)]
        public static string ClassName(TWndProcHook.MetaTWndProcHook Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(0x4)]
        public static bool ClassNameIs(TWndProcHook.MetaTWndProcHook Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(0x4)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(TWndProcHook.MetaTWndProcHook Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(0x4)]
        public static Type ClassInfo(TWndProcHook.MetaTWndProcHook Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(0x4)]
        public static bool InheritsFrom(TWndProcHook.MetaTWndProcHook Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(0x4)]
        public static System.Reflection.MemberInfo MethodAddress(TWndProcHook.MetaTWndProcHook Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(0x4)]
        public static string MethodName(TWndProcHook.MetaTWndProcHook Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the NetControlContainer unit's static constructor, which initializes Windows and
        /// the other units listed there.
        /// </summary>
        static TWndProcHook()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControlContainer).TypeHandle);
        }
    }

    /// <summary>
    /// Handler signature for OnMessage. Both arguments are passed by reference, so a handler can
    /// rewrite the message and set Handled to stop forwarding.
    /// </summary>
    public delegate void TMessageEvent(ref TMessage Msg, ref bool Handled);
}
