/*
 * Adapts a window-procedure call, given as a handle, message, WParam and LParam, to a TWndMethod
 * delegate that takes a TMessage by reference. WndProc packs the message values into a TMessage,
 * runs the delegate stored by the constructor, and returns whatever Result the handler left in the
 * message. The handle is not passed to the delegate.
 */
namespace Elrevia.Vcl.WinUtils {
    internal partial class TObjectInstance {
        public TWndMethod FWndMethod;
        /// <summary>
        /// The TMessage is passed by reference so that the handler can set Result. If it leaves
        /// Result unset, the return value is whatever the TMessage constructor put there.
        /// FWndMethod must be non-null, because Invoke on a null delegate throws.
        /// </summary>
        public int WndProc([Elrevia.Vcl.Windows.HWND] uint Handle, uint Msg, int WParam, int LParam) {
            Elrevia.Vcl.Messages.TMessage m = new Elrevia.Vcl.Messages.TMessage(Msg, WParam, LParam);
            FWndMethod.Invoke(ref m);
            return m.Result;
        }
        public TObjectInstance(TWndMethod WndMethod) => FWndMethod = WndMethod;
        /// <summary>
        /// These members forward to TObjectHelper and add nothing to WndProc.
        /// </summary>
        public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
        public static string ClassName(ja Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(ja Self, [System.Runtime.InteropServices.In] string Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(ja Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(ja Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(ja Self, Elrevia.Delphi.ClassReference AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(ja Self, [System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(ja Self, System.Reflection.MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Ensures the class constructor of Unit runs before this type is first used.
        /// </summary>
        static TObjectInstance() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
