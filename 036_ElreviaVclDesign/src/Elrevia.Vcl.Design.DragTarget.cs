/*
 * Holds the class-reference object for DragTargetBinding, which joins a drag-target class
 * reference with a source name string. One shared factory is set up in the static constructor, and
 * CreateInstance forwards both values to the binding's constructor.
 */
namespace Elrevia.Vcl.Design
{
    #region DragTargetBinding class
    internal partial class DragTargetBinding
    {
        #region DragTargetBinding::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class DragTargetBindingFactory : Elrevia.Delphi.ClassReference
        {
            public DragTargetBindingFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DragTargetBinding).TypeHandle;
            }
            
            static DragTargetBindingFactory()
            {
                Instance = new Elrevia.Vcl.Design.DragTargetBinding.DragTargetBindingFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DragTargetBinding).TypeHandle);
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.Design.TDragTarget.DragTargetFactory ATargetClass, [System.Runtime.InteropServices.InAttribute()] string ASourceName)
            {
                object __result0 = default(object);
                // ASourceName is passed as given, so an empty or null name is not rejected here.
                // Nothing is looked up before creation, so two calls with the same name produce
                // two separate bindings.
                __result0 = new Elrevia.Vcl.Design.DragTargetBinding(ATargetClass, ASourceName);
                return __result0;
            }
        } //class DragTargetBindingFactory
        #endregion DragTargetBinding::Create meta-class
    }
    #endregion DragTargetBinding class
} //namespace Elrevia.Vcl.Design
