/*
 * Holds the class-reference object for ContainerOverlay, which is built around a windowed
 * container control. The shared factory is created once, and its virtual CreateInstance is the
 * method that the GuidelinePainter factory overrides to build its subclass instead.
 */
namespace Elrevia.Vcl.Design
{
    #region ContainerOverlay class
    internal partial class ContainerOverlay : System.IDisposable
    {
        #region ContainerOverlay::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ContainerOverlayFactory : Elrevia.Delphi.ClassReference
        {
            public ContainerOverlayFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.ContainerOverlay).TypeHandle;
            }
            
            static ContainerOverlayFactory()
            {
                Instance = new Elrevia.Vcl.Design.ContainerOverlay.ContainerOverlayFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ContainerOverlay).TypeHandle);
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.TWinControl AContainer)
            {
                object __result0 = default(object);
                // The container is forwarded without a check, so a null container reaches the
                // overlay's constructor as is.
                __result0 = new Elrevia.Vcl.Design.ContainerOverlay(AContainer);
                return __result0;
            }
        } //class ContainerOverlayFactory
        #endregion ContainerOverlay::Create meta-class
    }
    #endregion ContainerOverlay class
} //namespace Elrevia.Vcl.Design
