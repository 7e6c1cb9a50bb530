/*
 * Provides the class-reference object for DeviceContextWindow, whose instances are built from two
 * native handles: a parent window and a device context. Both arrive as IntPtr values marked with
 * THandle, and the factory forwards them untouched.
 */
namespace Elrevia.Vcl.Design
{
    #region DeviceContextWindow class
    internal partial class DeviceContextWindow
    {
        #region DeviceContextWindow::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class DeviceContextWindowFactory : Elrevia.Delphi.ClassReference
        {
            public DeviceContextWindowFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DeviceContextWindow).TypeHandle;
            }
            
            static DeviceContextWindowFactory()
            {
                Instance = new Elrevia.Vcl.Design.DeviceContextWindow.DeviceContextWindowFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DeviceContextWindow).TypeHandle);
            }
            
            public virtual object CreateInstance([THandle] System.IntPtr AParent, [THandle] System.IntPtr ADC)
            {
                object __result0 = default(object);
                // No handle is validated here, so an IntPtr.Zero parent or context reaches the
                // DeviceContextWindow constructor as is. Each call creates a separate object.
                __result0 = new Elrevia.Vcl.Design.DeviceContextWindow(AParent, ADC);
                return __result0;
            }
        } //class DeviceContextWindowFactory
        #endregion DeviceContextWindow::Create meta-class
    }
    #endregion DeviceContextWindow class
} //namespace Elrevia.Vcl.Design
