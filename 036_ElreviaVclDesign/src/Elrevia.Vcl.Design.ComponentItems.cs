/*
 * Supplies the class-reference object for the abstract DesignItemBase and chains it under the
 * TComponentItem class reference through FClassParent. The described type is abstract, so neither
 * creation overload builds anything and both return null. Callers that need an item must use the
 * factory of a concrete subclass.
 */
namespace Elrevia.Vcl.Design
{
    #region DesignItemBase class
    internal abstract partial class DesignItemBase : TComponentItem
    {
        #region DesignItemBase::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class DesignItemBaseFactory : TComponentItem.ComponentItemClass
        {
            public DesignItemBaseFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DesignItemBase).TypeHandle;
                // Links this class reference to its ancestor's shared instance, so the
                // class-reference chain mirrors DesignItemBase's own inheritance from
                // TComponentItem.
                FClassParent = Elrevia.Vcl.Design.TComponentItem.ComponentItemClass.Instance;
            }
            
            static DesignItemBaseFactory()
            {
                Instance = new Elrevia.Vcl.Design.DesignItemBase.DesignItemBaseFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignItemBase).TypeHandle);
            }
            
            /// <summary>
            /// Ignores both the component and the designer and returns null, so any caller must
            /// test the result before using it.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                __result0 = null;
                return __result0;
            }
            
            /// <summary>
            /// Gives the same null result for a MarshalByRefObject argument. The static type of the
            /// first argument decides which of the two overloads the compiler binds.
            /// </summary>
            public virtual object CreateInstance(System.MarshalByRefObject Persistent, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                __result0 = null;
                return __result0;
            }
        } //class DesignItemBaseFactory
        #endregion DesignItemBase::Create meta-class
    }
    #endregion DesignItemBase class
} //namespace Elrevia.Vcl.Design
