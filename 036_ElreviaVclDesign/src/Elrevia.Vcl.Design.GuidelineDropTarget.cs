/*
 * Defines the class-reference object for DropTargetHandler, which is created around an
 * IDropTarget. A single shared factory is made in the static constructor, which then forces
 * DropTargetHandler's own static initialization to run.
 */
namespace Elrevia.Vcl.Design
{
    #region DropTargetHandler class
    internal partial class DropTargetHandler
    {
        #region DropTargetHandler::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class DropTargetHandlerFactory : Elrevia.Delphi.ClassReference
        {
            public DropTargetHandlerFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DropTargetHandler).TypeHandle;
            }
            
            static DropTargetHandlerFactory()
            {
                Instance = new Elrevia.Vcl.Design.DropTargetHandler.DropTargetHandlerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DropTargetHandler).TypeHandle);
            }
            
            public virtual object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDropTarget ADropTarget)
            {
                object __result0 = default(object);
                // The IDropTarget argument is marked In and passed unchanged. Each call yields a
                // new handler, even for the same drop target.
                __result0 = new Elrevia.Vcl.Design.DropTargetHandler(ADropTarget);
                return __result0;
            }
        } //class DropTargetHandlerFactory
        #endregion DropTargetHandler::Create meta-class
    }
    #endregion DropTargetHandler class
} //namespace Elrevia.Vcl.Design
