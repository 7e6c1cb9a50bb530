/*
 * Gives DesignItem2 a class-reference object that sits under DesignItemBase's factory and, unlike
 * that abstract parent, actually constructs items. Creation takes the root component, the designer
 * and the hosting TWinControl, and passes them on in that order.
 */
namespace Elrevia.Vcl.Design
{
    #region DesignItem2 class
    internal partial class DesignItem2 : DesignItemBase, IItem, IInternalItem, IControlDragger, IWinControlProvider, IItemEx, IItemGuidelines
    {
        #region DesignItem2::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class DesignItemFactory : DesignItemBase.DesignItemBaseFactory
        {
            public DesignItemFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DesignItem2).TypeHandle;
                // Chains this reference to DesignItemBase's factory, matching DesignItem2's base
                // class, so the class-reference chain follows the same hierarchy as the item
                // types.
                FClassParent = Elrevia.Vcl.Design.DesignItemBase.DesignItemBaseFactory.Instance;
            }
            
            static DesignItemFactory()
            {
                Instance = new Elrevia.Vcl.Design.DesignItem2.DesignItemFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignItem2).TypeHandle);
            }
            
            public virtual object CreateInstance(System.ComponentModel.Component Root, Elrevia.Vcl.Design.IDesigner Designer, TWinControl Container)
            {
                object __result0 = default(object);
                // The arguments reach the DesignItem2 constructor unchanged; a null Root, Designer
                // or Container is not screened here.
                __result0 = new Elrevia.Vcl.Design.DesignItem2(Root, Designer, Container);
                return __result0;
            }
        } //class DesignItemFactory
        #endregion DesignItem2::Create meta-class
    }
    #endregion DesignItem2 class
} //namespace Elrevia.Vcl.Design
