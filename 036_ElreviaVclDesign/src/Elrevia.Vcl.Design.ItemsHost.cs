/*
 * Provides the class-reference object for OwnerControl, a TCustomControl descendant created with
 * an owning component. The factory links to the custom-control class reference and overrides the
 * owner-based creation method it inherits.
 */
namespace Elrevia.Vcl.Design
{
    #region OwnerControl class
    internal partial class OwnerControl : TCustomControl
    {
        #region OwnerControl::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class OwnerControlFactory : TCustomControl.CustomControlClass
        {
            public OwnerControlFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.OwnerControl).TypeHandle;
                FClassParent = TCustomControl.CustomControlClass.Instance;
            }
            
            static OwnerControlFactory()
            {
                Instance = new Elrevia.Vcl.Design.OwnerControl.OwnerControlFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.OwnerControl).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object __result0 = default(object);
                // Because this is an override, it runs when the create call goes through a
                // CustomControlClass-typed reference that holds this factory, so such callers get
                // an OwnerControl rather than a plain custom control.
                __result0 = new Elrevia.Vcl.Design.OwnerControl(AOwner);
                return __result0;
            }
        } //class OwnerControlFactory
        #endregion OwnerControl::Create meta-class
    }
    #endregion OwnerControl class
} //namespace Elrevia.Vcl.Design
