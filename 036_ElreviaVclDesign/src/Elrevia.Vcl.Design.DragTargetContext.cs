/*
 * Declares the class-reference object for DesignDragTarget, a TDragTarget subclass whose instances
 * are built around a designer. The factory chains to TDragTarget's class reference and overrides
 * its creation method. A caller that holds a TDragTarget factory reference therefore gets a
 * DesignDragTarget when this factory is the one in hand.
 */
namespace Elrevia.Vcl.Design
{
    #region DesignDragTarget class
    internal partial class DesignDragTarget : TDragTarget
    {
        #region DesignDragTarget::Create meta-class
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class DesignDragTargetFactory : TDragTarget.DragTargetFactory
        {
            public DesignDragTargetFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DesignDragTarget).TypeHandle;
                FClassParent = Elrevia.Vcl.Design.TDragTarget.DragTargetFactory.Instance;
            }
            
            static DesignDragTargetFactory()
            {
                Instance = new Elrevia.Vcl.Design.DesignDragTarget.DesignDragTargetFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignDragTarget).TypeHandle);
            }
            
            public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                // The designer goes to the new target's constructor unchanged, and no target is
                // reused between calls.
                __result0 = new Elrevia.Vcl.Design.DesignDragTarget(ADesigner);
                return __result0;
            }
        } //class DesignDragTargetFactory
        #endregion DesignDragTarget::Create meta-class
    }
    #endregion DesignDragTarget class
} //namespace Elrevia.Vcl.Design
