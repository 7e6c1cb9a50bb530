/*
 * Defines the class-reference object for GuidelinePainter, a ContainerOverlay subclass that also
 * implements IGuidelinePainter. Its factory derives from ContainerOverlayFactory, records that
 * parent in FClassParent and keeps a shared instance set up by the static constructor. Code that
 * chooses a factory at run time and calls CreateInstance with a container gets either a painter or
 * a plain overlay, depending on which factory it holds.
 */
namespace Elrevia.Vcl.Design
{
    #region GuidelinePainter class
    internal partial class GuidelinePainter : ContainerOverlay, IGuidelinePainter
    {
        #region GuidelinePainter::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class GuidelinePainterFactory : ContainerOverlay.ContainerOverlayFactory
        {
            public GuidelinePainterFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.GuidelinePainter).TypeHandle;
                // Points the parent link at the base overlay factory so the class-reference chain
                // follows GuidelinePainter's own base type.
                FClassParent = Elrevia.Vcl.Design.ContainerOverlay.ContainerOverlayFactory.Instance;
            }
            
            static GuidelinePainterFactory()
            {
                Instance = new Elrevia.Vcl.Design.GuidelinePainter.GuidelinePainterFactory();
                // RunClassConstructor is called after Instance has been assigned, so any static
                // setup in GuidelinePainter that reads this factory finds it already set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.GuidelinePainter).TypeHandle);
            }
            
            /// <summary>
            /// Declared override: a call through a ContainerOverlayFactory-typed
            /// reference reaches this method and builds a GuidelinePainter.
            /// </summary>
            public override object CreateInstance(Elrevia.Vcl.TWinControl AContainer)
            {
                object __result0 = default(object);
                __result0 = new Elrevia.Vcl.Design.GuidelinePainter(AContainer);
                return __result0;
            }
        } //class GuidelinePainterFactory
        #endregion GuidelinePainter::Create meta-class
    }
    #endregion GuidelinePainter class
} //namespace Elrevia.Vcl.Design
