/*
 * Wraps one TWinControl so a host can drive it through IInteropWindow and IInteropVCLControl. Each
 * interface member is an explicit implementation that forwards to a protected internal method of
 * the same name, and that method acts on the wrapped control. FControl is set once by the
 * constructor and is shared by every operation. GetLocation and GetSize report values only after
 * the control's window handle exists, and CreateWnd is what forces that handle. InteropWindowClass
 * is a class reference whose CreateInstance builds a new wrapper, and the static constructors make
 * sure the class constructors of TInteropWindow and Units.Interop run first.
 */
namespace Elrevia.Vcl.Design.Interop
{
    using Elrevia.Studio.Interop;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Controls;
    using System;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Interop")]
    public partial class TInteropWindow : IInteropWindow, IInteropVCLControl
    {
        
        protected internal void CreateWnd()
        {
            // Forces the wrapped control to allocate its window handle, which GetLocation and
            // GetSize check before they report real values.
            FControl.HandleNeeded();
        }
        
        void IInteropVCLControl.CreateWnd()
        {
            this.CreateWnd();
        }
        
        protected internal void DestroyWnd()
        {
        }
        
        void IInteropVCLControl.DestroyWnd()
        {
            this.DestroyWnd();
        }
        
        protected internal void RecreateWnd()
        {
        }
        
        void IInteropVCLControl.RecreateWnd()
        {
            this.RecreateWnd();
        }
        
        protected internal void SetControlHost([System.Runtime.InteropServices.In()] IInteropVCLControlHost AControlHost)
        {
            // Replaces any previously stored host, and a null argument is stored as given.
            FControlHost = AControlHost;
        }
        
        void IInteropVCLControl.SetControlHost(IInteropVCLControlHost AControlHost)
        {
            this.SetControlHost(AControlHost);
        }
        
        IntPtr IInteropWindow.Handle
        {
            get
            {
                // The control handle goes through long before it becomes an IntPtr.
                return ((IntPtr)((long)(FControl.Handle)));
            }
        }
        
        protected internal IntPtr PreProcessMessage(IntPtr hwnd, int msg, IntPtr lparam, IntPtr wparam)
        {
            IntPtr Result;
            // Picks PreProcessMessageEx when IsUnicode returns true for this window, otherwise
            // PreProcessMessage. Both calls get the handle and message as unsigned 32-bit values
            // and the two pointer arguments as int.
            if ((bool)(Windows.IsUnicode(((uint)((long)(hwnd))))))
            {
                Result = ((IntPtr)(Units.Interop.PreProcessMessageEx(((uint)((long)(hwnd))), ((uint)(msg)), ((int)(lparam)), ((int)(wparam)))));
            }
            else
            {
                Result = ((IntPtr)(Units.Interop.PreProcessMessage(((uint)((long)(hwnd))), ((uint)(msg)), ((int)(lparam)), ((int)(wparam)))));
            }
            // The routine's numeric result is widened back into an IntPtr for the caller.
            return Result;
        }
        
        IntPtr IInteropWindow.PreProcessMessage(IntPtr hwnd, int msg, IntPtr lparam, IntPtr wparam)
        {
            return this.PreProcessMessage(hwnd, msg, lparam, wparam);
        }
        
        protected internal bool GetLocation(out int left, out int top)
        {
            bool Result;
            // Outputs are zeroed first, so a caller that gets false still reads 0 and 0.
            left = 0;
            top = 0;
            // For example, before CreateWnd has run this returns false with left = 0 and top = 0,
            // and afterwards it returns true with the control's current Left and Top.
            Result = FControl.HandleAllocated();
            if (Result)
            {
                left = FControl.Left;
                top = FControl.Top;
            }
            return Result;
        }
        
        protected internal bool GetSize(out int width, out int height)
        {
            bool Result;
            // Same zero-then-check pattern as GetLocation, with Width and Height reported only
            // once the handle is allocated.
            width = 0;
            height = 0;
            Result = FControl.HandleAllocated();
            if (Result)
            {
                width = FControl.Width;
                height = FControl.Height;
            }
            return Result;
        }
        
        bool IInteropWindow.GetLocation(out int left, out int top)
        {
            return this.GetLocation(out left, out top);
        }
        
        bool IInteropWindow.GetSize(out int width, out int height)
        {
            return this.GetSize(out width, out height);
        }
        
        protected internal bool SetFocus()
        {
            bool Result;
            // Always reports true, whether or not focus actually moved to the control.
            Result = true;
            FControl.SetFocus();
            return Result;
        }
        
        bool IInteropWindow.SetFocus()
        {
            return this.SetFocus();
        }
        
        protected internal void SetLocation(int left, int top)
        {
            // Keeps the current size: SetLocation(10, 20) on a 100x50 control gives bounds (10,
            // 20, 100, 50).
            FControl.SetBounds(left, top, FControl.Width, FControl.Height);
        }
        
        void IInteropWindow.SetLocation(int left, int top)
        {
            this.SetLocation(left, top);
        }
        
        protected internal void SetSize(int width, int height)
        {
            // Keeps the current position: SetSize(200, 80) on a control at (10, 20) gives bounds
            // (10, 20, 200, 80).
            FControl.SetBounds(FControl.Left, FControl.Top, width, height);
        }
        
        void IInteropWindow.SetSize(int width, int height)
        {
            this.SetSize(width, height);
        }
        
        bool IInteropWindow.IsVCLControl
        {
            get
            {
                // Always true, because every instance wraps a TWinControl.
                return true;
            }
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class InteropWindowClass : ClassReference
        {
            
            public InteropWindowClass()
            {
                // Records TInteropWindow's type handle, so this class reference describes that
                // type.
                FInstanceTypeHandle = typeof(TInteropWindow).TypeHandle;
            }
            
            static InteropWindowClass()
            {
                // Creates the shared alz instance once, then forces TInteropWindow's class
                // constructor, which in turn runs Units.Interop's.
                alz = new InteropWindowClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropWindow).TypeHandle);
            }
            
            public virtual object CreateInstance([System.Runtime.InteropServices.In()] TWinControl AControl)
            {
                // Each call builds a new wrapper around the given control, with no caching.
                return new TInteropWindow(AControl);
            }
        }
        
        static TInteropWindow()
        {
            // Ensures Units.Interop's class constructor has run before PreProcessMessage can call
            // into it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Interop).TypeHandle);
        }
        
        public TInteropWindow([System.Runtime.InteropServices.In()] TWinControl AControl)
        {
            // The control is stored without a check, and every later method dereferences it.
            FControl = AControl;
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static string ClassName(InteropWindowClass Self)
        {
            // The class-level helpers take the class reference as Self and forward to
            // TObjectHelper, so they describe that reference, not an instance.
            return TObjectHelper.ClassName(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs(InteropWindowClass Self, [System.Runtime.InteropServices.In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(InteropWindowClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo(InteropWindowClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom(InteropWindowClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(InteropWindowClass Self, [System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static string MethodName(InteropWindowClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public System.Object FieldAddress([System.Runtime.InteropServices.In()] string AName)
        {
            // Looks up the named field on this instance through TObjectHelper.
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref System.Object Message)
        {
            // Message is passed by reference, so the dispatch target can replace it for the
            // caller.
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
