/*
 * Supplies the class-reference object for DragImage2 and offers three ways to build one: from a
 * single control with a design surface, from a design container with a surface, or with no
 * arguments. The static constructor installs the shared factory and forces DragImage2's static
 * setup. Each overload simply forwards its arguments to the matching constructor.
 */
namespace Elrevia.Vcl.Design
{
    #region DragImage2 class
    internal partial class DragImage2 : IDragImage, System.IDisposable
    {
        #region DragImage2::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class DragImageFactory : Elrevia.Delphi.ClassReference
        {
            public DragImageFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DragImage2).TypeHandle;
            }
            
            static DragImageFactory()
            {
                Instance = new Elrevia.Vcl.Design.DragImage2.DragImageFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DragImage2).TypeHandle);
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.TControl Control, Elrevia.Vcl.Design.DesignSurface2 ASurface)
            {
                object __result0 = default(object);
                // The compiler binds this overload when the first argument's static type is
                // TControl; the surface is passed along with the control.
                __result0 = new Elrevia.Vcl.Design.DragImage2(Control, ASurface);
                return __result0;
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.Design.DesignContainer Container, Elrevia.Vcl.Design.DesignSurface2 ASurface)
            {
                object __result0 = default(object);
                // The compiler binds this overload when the first argument is typed as
                // DesignContainer, so the constructor receives the container rather than a single
                // control.
                __result0 = new Elrevia.Vcl.Design.DragImage2(Container, ASurface);
                return __result0;
            }
            
            public virtual object CreateInstance()
            {
                object __result0 = default(object);
                // Builds a DragImage2 with neither a source nor a surface supplied.
                __result0 = new Elrevia.Vcl.Design.DragImage2();
                return __result0;
            }
        } //class DragImageFactory
        #endregion DragImage2::Create meta-class
    }
    #endregion DragImage2 class
} //namespace Elrevia.Vcl.Design
