/*
 * Provides the class-reference object for XorDragBoxesPainter, which extends TXorDragBoxes and is
 * built from a windowed control and a design surface. Its factory hangs under the TXorDragBoxes
 * factory through FClassParent and keeps one shared instance created by the static constructor.
 */
namespace Elrevia.Vcl.Design
{
    #region XorDragBoxesPainter class
    internal partial class XorDragBoxesPainter : TXorDragBoxes, IDragBoxes, IDragBoxesEx, IGuidelinePainter, System.IDisposable
    {
        #region XorDragBoxesPainter::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class XorDragBoxesPainterFactory : TXorDragBoxes.XorDragBoxesFactory
        {
            public XorDragBoxesPainterFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.XorDragBoxesPainter).TypeHandle;
                // Links to the ancestor factory so the class-reference chain follows
                // XorDragBoxesPainter's base class.
                FClassParent = Elrevia.Vcl.Design.TXorDragBoxes.XorDragBoxesFactory.Instance;
            }
            
            static XorDragBoxesPainterFactory()
            {
                Instance = new Elrevia.Vcl.Design.XorDragBoxesPainter.XorDragBoxesPainterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.XorDragBoxesPainter).TypeHandle);
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.TWinControl Control, Elrevia.Vcl.Design.DesignSurface2 Surface)
            {
                object __result0 = default(object);
                // This overload is declared virtual rather than override, so it is new to this
                // factory and a derived factory may replace it. Both arguments reach the painter's
                // constructor unchanged.
                __result0 = new Elrevia.Vcl.Design.XorDragBoxesPainter(Control, Surface);
                return __result0;
            }
        } //class XorDragBoxesPainterFactory
        #endregion XorDragBoxesPainter::Create meta-class
    }
    #endregion XorDragBoxesPainter class
} //namespace Elrevia.Vcl.Design
