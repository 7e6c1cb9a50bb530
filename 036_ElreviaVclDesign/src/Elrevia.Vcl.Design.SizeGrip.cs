/*
 * Declares the class-reference object for OwnedComponentControl, a TCustomControl descendant
 * constructed with an owning component. The factory sits under the custom-control class reference
 * and overrides its creation method. Creating through that base reference while holding this
 * factory therefore yields an OwnedComponentControl.
 */
namespace Elrevia.Vcl.Design
{
    #region OwnedComponentControl class
    internal partial class OwnedComponentControl : TCustomControl
    {
        #region OwnedComponentControl::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class OwnedComponentControlFactory : TCustomControl.CustomControlClass
        {
            public OwnedComponentControlFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.OwnedComponentControl).TypeHandle;
                FClassParent = TCustomControl.CustomControlClass.Instance;
            }
            
            static OwnedComponentControlFactory()
            {
                Instance = new Elrevia.Vcl.Design.OwnedComponentControl.OwnedComponentControlFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.OwnedComponentControl).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object __result0 = default(object);
                // AOwner may be any Component, and the factory passes it on without checking its
                // type or testing for null.
                __result0 = new Elrevia.Vcl.Design.OwnedComponentControl(AOwner);
                return __result0;
            }
        } //class OwnedComponentControlFactory
        #endregion OwnedComponentControl::Create meta-class
    }
    #endregion OwnedComponentControl class
} //namespace Elrevia.Vcl.Design
