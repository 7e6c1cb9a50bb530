/*
 * Provides the class-reference object for DragObjectGroup, whose instances pair a drag-object
 * class reference with an integer group number. The shared factory is created once in the static
 * constructor, which then forces DragObjectGroup's static initialization.
 */
namespace Elrevia.Vcl.Design
{
    #region DragObjectGroup class
    internal partial class DragObjectGroup
    {
        #region DragObjectGroup::Create meta-class
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class DragObjectGroupFactory : Elrevia.Delphi.ClassReference
        {
            public DragObjectGroupFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DragObjectGroup).TypeHandle;
            }
            
            static DragObjectGroupFactory()
            {
                Instance = new Elrevia.Vcl.Design.DragObjectGroup.DragObjectGroupFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DragObjectGroup).TypeHandle);
            }
            
            public virtual object CreateInstance([Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.TDragObject.DragObjectClass))] Elrevia.Vcl.TDragObject.DragObjectClass AClass, int AGroup)
            {
                object __result0 = default(object);
                // AClass is a class reference, not an object, so the group is tied to a kind of
                // drag object. AGroup is passed unchanged, with no range check on negative or
                // large values.
                __result0 = new Elrevia.Vcl.Design.DragObjectGroup(AClass, AGroup);
                return __result0;
            }
        } //class DragObjectGroupFactory
        #endregion DragObjectGroup::Create meta-class
    }
    #endregion DragObjectGroup class
} //namespace Elrevia.Vcl.Design
