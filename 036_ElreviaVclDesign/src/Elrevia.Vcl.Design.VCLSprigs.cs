/*
 * Provides class-reference objects for three sprig types: control sprigs, root sprigs for windowed
 * controls, and windowed-control sprigs, which derive from control sprigs. Each factory links to
 * its ancestor factory and creates sprigs from an item, from an item with an owning sprig where
 * that overload exists, or from no arguments, always forwarding the arguments unchanged. The
 * control-sprig factory also decides whether a palette class may be placed over a parent sprig.
 * The windowed-control factory inherits that decision because it does not override it.
 */
namespace Elrevia.Vcl.Design
{
    #region TControlSprig class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public partial class TControlSprig : TComponentSprig
    {
        #region TControlSprig::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ControlSprigFactory : TComponentSprig.ComponentSprigFactory
        {
            public ControlSprigFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TControlSprig).TypeHandle;
                // Chains to the component-sprig factory, matching TControlSprig's base class.
                FClassParent = Elrevia.Vcl.Design.TComponentSprig.ComponentSprigFactory.Instance;
            }
            
            static ControlSprigFactory()
            {
                Instance = new Elrevia.Vcl.Design.TControlSprig.ControlSprigFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TControlSprig).TypeHandle);
            }
            
            public override bool PaletteOverTo(Elrevia.Vcl.Design.TSprig AParent, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
            {
                // A null AParent fails both type tests, so the left side of the || is true, the ||
                // stops there and false is returned without touching Item. AClass is never
                // consulted.
                bool __result0 = default(bool);
                // Because && binds tighter than || and the conditional operator binds loosest,
                // this reads as ((not a TControlSprig and not a TWinControlRootSprig) or bit 0 of
                // ControlStyle clear) ? false : true. The result is true only when the parent is
                // one of those two sprig kinds and its item, read as a TControl, has bit 0 set.
                // ControlStyle is read only after a type test has passed. For example, a
                // TControlSprig parent with ControlStyle 1 gives true, with 2 gives false, and any
                // other sprig type gives false.
                __result0 = !(AParent is Elrevia.Vcl.Design.TControlSprig) && !(AParent is Elrevia.Vcl.Design.TWinControlRootSprig) || ((int)(AParent.Item as Elrevia.Vcl.TControl).ControlStyle & 1) == 0 ? false : true;
                return __result0;
            }
            
            public virtual object CreateInstance(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner)
            {
                object __result0 = default(object);
                // This overload is new in this factory and takes both the item and the sprig that
                // owns it.
                __result0 = new Elrevia.Vcl.Design.TControlSprig(AItem, AOwner);
                return __result0;
            }
            
            public virtual object CreateInstance()
            {
                object __result0 = default(object);
                // Builds a control sprig with no item or owner supplied.
                __result0 = new Elrevia.Vcl.Design.TControlSprig();
                return __result0;
            }
            
            public override object CreateInstance(System.MarshalByRefObject AItem)
            {
                object __result0 = default(object);
                // Overrides the single-item creation inherited from the component-sprig factory,
                // so creating through that base reference while holding this factory yields a
                // TControlSprig.
                __result0 = new Elrevia.Vcl.Design.TControlSprig(AItem);
                return __result0;
            }
        } //class ControlSprigFactory
        #endregion TControlSprig::Create meta-class
    }
    #endregion TControlSprig class

    #region TWinControlRootSprig class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public partial class TWinControlRootSprig : TRootSprig
    {
        #region TWinControlRootSprig::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class WinControlRootSprigFactory : TRootSprig.RootSprigFactory
        {
            public WinControlRootSprigFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TWinControlRootSprig).TypeHandle;
                // The root-sprig factory links to TRootSprig's factory, outside the control-sprig
                // chain, so it neither inherits nor overrides PaletteOverTo here.
                FClassParent = Elrevia.Vcl.Design.TRootSprig.RootSprigFactory.Instance;
            }
            
            static WinControlRootSprigFactory()
            {
                Instance = new Elrevia.Vcl.Design.TWinControlRootSprig.WinControlRootSprigFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TWinControlRootSprig).TypeHandle);
            }
            
            public virtual object CreateInstance()
            {
                object __result0 = default(object);
                __result0 = new Elrevia.Vcl.Design.TWinControlRootSprig();
                return __result0;
            }
            
            public override object CreateInstance(System.MarshalByRefObject AItem)
            {
                object __result0 = default(object);
                // Overrides the inherited single-item hook, so a RootSprigFactory-typed caller
                // that holds this factory gets a TWinControlRootSprig. Unlike the other two
                // factories, it offers no overload that takes an owner.
                __result0 = new Elrevia.Vcl.Design.TWinControlRootSprig(AItem);
                return __result0;
            }
        } //class WinControlRootSprigFactory
        #endregion TWinControlRootSprig::Create meta-class
    }
    #endregion TWinControlRootSprig class

    #region TWinControlSprig class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public partial class TWinControlSprig : TControlSprig
    {
        #region TWinControlSprig::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class WinControlSprigFactory : TControlSprig.ControlSprigFactory
        {
            public WinControlSprigFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TWinControlSprig).TypeHandle;
                // The parent link goes to the control-sprig factory, so this factory's
                // PaletteOverTo is the control-sprig rule shown above.
                FClassParent = Elrevia.Vcl.Design.TControlSprig.ControlSprigFactory.Instance;
            }
            
            static WinControlSprigFactory()
            {
                Instance = new Elrevia.Vcl.Design.TWinControlSprig.WinControlSprigFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TWinControlSprig).TypeHandle);
            }
            
            public override object CreateInstance(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner)
            {
                object __result0 = default(object);
                // All three creation overloads are overrides, so any create call made through a
                // ControlSprigFactory-typed reference that holds this factory builds a
                // TWinControlSprig instead.
                __result0 = new Elrevia.Vcl.Design.TWinControlSprig(AItem, AOwner);
                return __result0;
            }
            
            public override object CreateInstance()
            {
                object __result0 = default(object);
                // The no-argument form likewise returns a windowed-control sprig rather than a
                // plain control sprig.
                __result0 = new Elrevia.Vcl.Design.TWinControlSprig();
                return __result0;
            }
            
            public override object CreateInstance(System.MarshalByRefObject AItem)
            {
                object __result0 = default(object);
                // The single-item form follows the same pattern, overriding the component-sprig
                // hook two levels up.
                __result0 = new Elrevia.Vcl.Design.TWinControlSprig(AItem);
                return __result0;
            }
        } //class WinControlSprigFactory
        #endregion TWinControlSprig::Create meta-class
    }
    #endregion TWinControlSprig class
} //namespace Elrevia.Vcl.Design
