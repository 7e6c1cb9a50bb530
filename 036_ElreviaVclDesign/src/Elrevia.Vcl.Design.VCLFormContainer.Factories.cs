/*
 * Builds the class-reference objects for the form-container types: sizer, shape and
 * virtual-display controls, the container form with its wrapper and hosts, a native form list and
 * a family of custom modules. Each factory records the type it describes and, when it derives from
 * another factory, links that ancestor's shared instance through FClassParent. Each creates one
 * shared instance in its static constructor and then forces the described type's static
 * initialization. The module factories share and override the ARoot, ADesigner creation signature,
 * so a caller holding a CustomModuleClass reference builds whichever module the chosen factory
 * stands for.
 */
namespace Elrevia.Vcl.Design
{
    #region TControlSizer class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TControlSizer : TGraphicControl
    {
        #region TControlSizer::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ControlSizerFactory : TGraphicControl.GraphicControlClass
        {
            public ControlSizerFactory()
            {
                // The type handle lets the shared ClassReference machinery know which concrete
                // type this factory describes.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TControlSizer).TypeHandle;
                // Ties the sizer's class reference to TGraphicControl's, matching TControlSizer's
                // base class.
                FClassParent = TGraphicControl.GraphicControlClass.Instance;
            }
            
            static ControlSizerFactory()
            {
                Instance = new Elrevia.Vcl.Design.TControlSizer.ControlSizerFactory();
                // Order matters here: Instance is set before TControlSizer's class constructor is
                // run, so any static code in the sizer that reads this factory finds it already
                // assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TControlSizer).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object __result0 = default(object);
                // Because this overrides the owner-based hook, creation through a
                // GraphicControlClass reference that holds this factory yields a TControlSizer.
                // AOwner is not checked.
                __result0 = new Elrevia.Vcl.Design.TControlSizer(AOwner);
                return __result0;
            }
        } //class ControlSizerFactory
        #endregion TControlSizer::Create meta-class
    }
    #endregion TControlSizer class

    #region TFormShape class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TFormShape : TShape
    {
        #region TFormShape::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class FormShapeFactory : TShape.ShapeClass
        {
            public FormShapeFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TFormShape).TypeHandle;
                // The parent link follows TFormShape's base class, TShape.
                FClassParent = TShape.ShapeClass.Instance;
            }
            
            static FormShapeFactory()
            {
                Instance = new Elrevia.Vcl.Design.TFormShape.FormShapeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TFormShape).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object __result0 = default(object);
                // Each call yields a new shape. The owner is passed unchanged and may be null as
                // far as this factory is concerned.
                __result0 = new Elrevia.Vcl.Design.TFormShape(AOwner);
                return __result0;
            }
        } //class FormShapeFactory
        #endregion TFormShape::Create meta-class
    }
    #endregion TFormShape class

    #region TVirtualDisplay class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TVirtualDisplay : TWinControl
    {
        #region TVirtualDisplay::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class VirtualDisplayFactory : TWinControl.WinControlClass
        {
            public VirtualDisplayFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TVirtualDisplay).TypeHandle;
                // The parent link points at TWinControl's class reference, the base of
                // TVirtualDisplay.
                FClassParent = TWinControl.WinControlClass.Instance;
            }
            
            static VirtualDisplayFactory()
            {
                Instance = new Elrevia.Vcl.Design.TVirtualDisplay.VirtualDisplayFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TVirtualDisplay).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object __result0 = default(object);
                // Creation through a WinControlClass reference that holds this factory yields a
                // TVirtualDisplay owned by AOwner.
                __result0 = new Elrevia.Vcl.Design.TVirtualDisplay(AOwner);
                return __result0;
            }
        } //class VirtualDisplayFactory
        #endregion TVirtualDisplay::Create meta-class
    }
    #endregion TVirtualDisplay class

    #region TFormContainerForm class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TFormContainerForm : TForm, IDesignNotification
    {
        #region TFormContainerForm::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class FormContainerFormFactory : TForm.FormClass
        {
            public FormContainerFormFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TFormContainerForm).TypeHandle;
                // The container form's class reference hangs under TForm's, matching its base
                // class.
                FClassParent = TForm.FormClass.Instance;
            }
            
            static FormContainerFormFactory()
            {
                Instance = new Elrevia.Vcl.Design.TFormContainerForm.FormContainerFormFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TFormContainerForm).TypeHandle);
            }
            
            /// <summary>
            /// This designer-based creation is declared virtual rather than override, so it is new
            /// at this level. Only code holding a FormContainerFormFactory-typed reference, or one
            /// of a derived factory, can call it.
            /// </summary>
            public virtual object CreateInstance([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                __result0 = new Elrevia.Vcl.Design.TFormContainerForm(ADesigner);
                return __result0;
            }
            
            /// <summary>
            /// Overrides the inherited owner-based form hook. Dummy and APosition carry
            /// default-value attributes of 0 and the option enum's default, and all three arguments
            /// are forwarded unchanged to the matching TFormContainerForm constructor.
            /// </summary>
            public override object CreateInstanceWithDummy(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.TCustomForm.CustomFormOption))] Elrevia.Vcl.TCustomForm.CustomFormOption APosition)
            {
                object __result0 = default(object);
                __result0 = new Elrevia.Vcl.Design.TFormContainerForm(AOwner, Dummy, APosition);
                return __result0;
            }
        } //class FormContainerFormFactory
        #endregion TFormContainerForm::Create meta-class
    }
    #endregion TFormContainerForm class

    #region FormContainerWrapper class
    internal partial class FormContainerWrapper : IInteropFormDesignerWrapper, IInteropEditHandler, System.IDisposable
    {
        #region FormContainerWrapper::Create meta-class
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class FormContainerWrapperFactory : Elrevia.Delphi.ClassReference
        {
            public FormContainerWrapperFactory()
            {
                // This factory derives straight from ClassReference, so it sets no FClassParent
                // link.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.FormContainerWrapper).TypeHandle;
            }
            
            static FormContainerWrapperFactory()
            {
                Instance = new Elrevia.Vcl.Design.FormContainerWrapper.FormContainerWrapperFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FormContainerWrapper).TypeHandle);
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.Design.TFormContainerForm AContainerForm)
            {
                object __result0 = default(object);
                // The wrapper is built around an existing container form, for example one made
                // through FormContainerFormFactory, so that form has to be created first. Each
                // call wraps it in a new, separate wrapper object.
                __result0 = new Elrevia.Vcl.Design.FormContainerWrapper(AContainerForm);
                return __result0;
            }
        } //class FormContainerWrapperFactory
        #endregion FormContainerWrapper::Create meta-class
    }
    #endregion FormContainerWrapper class

    #region NativeFormHost class
    internal partial class NativeFormHost : TCustomForm
    {
        #region NativeFormHost::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class NativeFormHostFactory : TCustomForm.CustomFormClass
        {
            public NativeFormHostFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.NativeFormHost).TypeHandle;
                // NativeFormHost's class reference sits under TCustomForm's, matching its base
                // class.
                FClassParent = TCustomForm.CustomFormClass.Instance;
            }
            
            static NativeFormHostFactory()
            {
                Instance = new Elrevia.Vcl.Design.NativeFormHost.NativeFormHostFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NativeFormHost).TypeHandle);
            }
            
            /// <summary>
            /// A creation path new at this level: it takes an interop win-control interface instead
            /// of an owner component and passes it on unchanged.
            /// </summary>
            public virtual object CreateInstance([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IInteropNativeVCLWinControl AInteropVCLWinControl)
            {
                object __result0 = default(object);
                __result0 = new Elrevia.Vcl.Design.NativeFormHost(AInteropVCLWinControl);
                return __result0;
            }
            
            public override object CreateInstanceWithDummy(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.TCustomForm.CustomFormOption))] Elrevia.Vcl.TCustomForm.CustomFormOption APosition)
            {
                object __result0 = default(object);
                // Overrides the same owner, Dummy and APosition hook that TFormContainerForm's
                // factory overrides, so a CustomFormClass-typed caller holding this factory gets a
                // NativeFormHost.
                __result0 = new Elrevia.Vcl.Design.NativeFormHost(AOwner, Dummy, APosition);
                return __result0;
            }
        } //class NativeFormHostFactory
        #endregion NativeFormHost::Create meta-class
    }
    #endregion NativeFormHost class

    #region NativeFormList class
    internal partial class NativeFormList : TObjectList
    {
        #region NativeFormList::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ObjectCollectionFactory : TObjectList.ObjectListClass
        {
            public ObjectCollectionFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.NativeFormList).TypeHandle;
                // The list's class reference links under TObjectList's, matching NativeFormList's
                // base class.
                FClassParent = TObjectList.ObjectListClass.Instance;
            }
            
            static ObjectCollectionFactory()
            {
                Instance = new Elrevia.Vcl.Design.NativeFormList.ObjectCollectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NativeFormList).TypeHandle);
            }
            
            public virtual object CreateInstance()
            {
                object __result0 = default(object);
                // Uses the list's parameterless constructor, so the ownership setting is whatever
                // NativeFormList chooses by default.
                __result0 = new Elrevia.Vcl.Design.NativeFormList();
                return __result0;
            }
            
            public virtual object CreateInstance(bool AOwnsObjects)
            {
                object __result0 = default(object);
                // Passes the caller's ownership flag through unchanged. The two overloads differ
                // only in whether the flag is supplied.
                __result0 = new Elrevia.Vcl.Design.NativeFormList(AOwnsObjects);
                return __result0;
            }
        } //class ObjectCollectionFactory
        #endregion NativeFormList::Create meta-class
    }
    #endregion NativeFormList class

    #region TCustomFormCustomModule class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TCustomFormCustomModule : TCustomModule, ICustomDesignForm80
    {
        #region TCustomFormCustomModule::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class CustomFormModuleFactory : TCustomModule.CustomModuleClass
        {
            public CustomFormModuleFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TCustomFormCustomModule).TypeHandle;
                // This module's class reference, like the other module factories here except the
                // frame ones, links directly to CustomModuleClass.
                FClassParent = Elrevia.Vcl.Design.TCustomModule.CustomModuleClass.Instance;
            }
            
            static CustomFormModuleFactory()
            {
                Instance = new Elrevia.Vcl.Design.TCustomFormCustomModule.CustomFormModuleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TCustomFormCustomModule).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                // A caller holding a CustomModuleClass reference to this factory gets a
                // TCustomFormCustomModule for the given root and designer, with neither argument
                // checked.
                __result0 = new Elrevia.Vcl.Design.TCustomFormCustomModule(ARoot, ADesigner);
                return __result0;
            }
        } //class CustomFormModuleFactory
        #endregion TCustomFormCustomModule::Create meta-class
    }
    #endregion TCustomFormCustomModule class

    #region DesignFormHost class
    internal partial class DesignFormHost : IHostForm, System.IDisposable
    {
        #region DesignFormHost::Create meta-class
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class HostFormAdapterFactory : Elrevia.Delphi.ClassReference
        {
            public HostFormAdapterFactory()
            {
                // Like FormContainerWrapper's factory, this one derives straight from
                // ClassReference and records no parent.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DesignFormHost).TypeHandle;
            }
            
            static HostFormAdapterFactory()
            {
                Instance = new Elrevia.Vcl.Design.DesignFormHost.HostFormAdapterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignFormHost).TypeHandle);
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.Design.TFormContainerForm AForm)
            {
                object __result0 = default(object);
                // Builds an IHostForm implementation around an existing container form. The
                // factory keeps no reference to the form or to the result.
                __result0 = new Elrevia.Vcl.Design.DesignFormHost(AForm);
                return __result0;
            }
        } //class HostFormAdapterFactory
        #endregion DesignFormHost::Create meta-class
    }
    #endregion DesignFormHost class

    #region TEmbeddedDataModuleCustomModule class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TEmbeddedDataModuleCustomModule : TCustomModule, ICustomDesignForm80
    {
        #region TEmbeddedDataModuleCustomModule::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class EmbeddedDataModuleFactory : TCustomModule.CustomModuleClass
        {
            public EmbeddedDataModuleFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TEmbeddedDataModuleCustomModule).TypeHandle;
                // The embedded data-module class reference links directly to CustomModuleClass.
                FClassParent = Elrevia.Vcl.Design.TCustomModule.CustomModuleClass.Instance;
            }
            
            static EmbeddedDataModuleFactory()
            {
                Instance = new Elrevia.Vcl.Design.TEmbeddedDataModuleCustomModule.EmbeddedDataModuleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TEmbeddedDataModuleCustomModule).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                // The root and designer are forwarded unchanged to the embedded data-module
                // constructor.
                __result0 = new Elrevia.Vcl.Design.TEmbeddedDataModuleCustomModule(ARoot, ADesigner);
                return __result0;
            }
            
            [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
            public override Elrevia.Delphi.ClassReference DesignClass()
            {
                Elrevia.Delphi.ClassReference __result0 = default(Elrevia.Delphi.ClassReference);
                // Reports TForm's shared class reference rather than this module's own, so a
                // caller asking this factory which class to design is given the form class.
                __result0 = TForm.FormClass.Instance;
                return __result0;
            }
        } //class EmbeddedDataModuleFactory
        #endregion TEmbeddedDataModuleCustomModule::Create meta-class
    }
    #endregion TEmbeddedDataModuleCustomModule class

    #region TIDESourceModuleCustomModule class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TIDESourceModuleCustomModule : TCustomModule, ICustomDesignForm80
    {
        #region TIDESourceModuleCustomModule::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class IdeSourceModuleFactory : TCustomModule.CustomModuleClass
        {
            public IdeSourceModuleFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TIDESourceModuleCustomModule).TypeHandle;
                // The IDE source-module class reference also links directly to CustomModuleClass.
                FClassParent = Elrevia.Vcl.Design.TCustomModule.CustomModuleClass.Instance;
            }
            
            static IdeSourceModuleFactory()
            {
                Instance = new Elrevia.Vcl.Design.TIDESourceModuleCustomModule.IdeSourceModuleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TIDESourceModuleCustomModule).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                // Builds a TIDESourceModuleCustomModule from the root and designer, neither of
                // which is checked.
                __result0 = new Elrevia.Vcl.Design.TIDESourceModuleCustomModule(ARoot, ADesigner);
                return __result0;
            }
            
            [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
            public override Elrevia.Delphi.ClassReference DesignClass()
            {
                Elrevia.Delphi.ClassReference __result0 = default(Elrevia.Delphi.ClassReference);
                // Gives the same answer as the embedded data-module factory: TForm's shared class
                // reference is the design class.
                __result0 = TForm.FormClass.Instance;
                return __result0;
            }
        } //class IdeSourceModuleFactory
        #endregion TIDESourceModuleCustomModule::Create meta-class
    }
    #endregion TIDESourceModuleCustomModule class

    #region TEmbeddedWinControlCustomModule class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TEmbeddedWinControlCustomModule : TCustomModule, ICustomDesignForm80
    {
        #region TEmbeddedWinControlCustomModule::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class EmbeddedWinControlModuleFactory : TCustomModule.CustomModuleClass
        {
            /// <summary>
            /// Unlike the embedded data-module and IDE source-module factories, this one does not
            /// override DesignClass, so that answer comes from the inherited implementation.
            /// </summary>
            public EmbeddedWinControlModuleFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TEmbeddedWinControlCustomModule).TypeHandle;
                FClassParent = Elrevia.Vcl.Design.TCustomModule.CustomModuleClass.Instance;
            }
            
            static EmbeddedWinControlModuleFactory()
            {
                Instance = new Elrevia.Vcl.Design.TEmbeddedWinControlCustomModule.EmbeddedWinControlModuleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TEmbeddedWinControlCustomModule).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                // The frame module factories below derive from this one and override this method,
                // so this body runs only when the factory in hand is
                // EmbeddedWinControlModuleFactory itself.
                __result0 = new Elrevia.Vcl.Design.TEmbeddedWinControlCustomModule(ARoot, ADesigner);
                return __result0;
            }
        } //class EmbeddedWinControlModuleFactory
        #endregion TEmbeddedWinControlCustomModule::Create meta-class
    }
    #endregion TEmbeddedWinControlCustomModule class

    #region TFrameModule class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TFrameModule : TEmbeddedWinControlCustomModule
    {
        #region TFrameModule::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class FrameModuleFactory : TEmbeddedWinControlCustomModule.EmbeddedWinControlModuleFactory
        {
            public FrameModuleFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TFrameModule).TypeHandle;
                // The parent link goes to the embedded win-control module factory, one level
                // deeper than the other modules, which link straight to CustomModuleClass.
                FClassParent = Elrevia.Vcl.Design.TEmbeddedWinControlCustomModule.EmbeddedWinControlModuleFactory.Instance;
            }
            
            static FrameModuleFactory()
            {
                Instance = new Elrevia.Vcl.Design.TFrameModule.FrameModuleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TFrameModule).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                // For example, a call to CreateInstance(root, designer) on an
                // EmbeddedWinControlModuleFactory-typed variable that holds
                // FrameModuleFactory.Instance runs this override and returns a TFrameModule.
                __result0 = new Elrevia.Vcl.Design.TFrameModule(ARoot, ADesigner);
                return __result0;
            }
        } //class FrameModuleFactory
        #endregion TFrameModule::Create meta-class
    }
    #endregion TFrameModule class

    #region TIDEFrameModule class
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TIDEFrameModule : TFrameModule
    {
        #region TIDEFrameModule::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class IdeFrameModuleFactory : TFrameModule.FrameModuleFactory
        {
            public IdeFrameModuleFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TIDEFrameModule).TypeHandle;
                // This completes a three-level chain: IdeFrameModuleFactory, then
                // FrameModuleFactory, then EmbeddedWinControlModuleFactory, then
                // CustomModuleClass.
                FClassParent = Elrevia.Vcl.Design.TFrameModule.FrameModuleFactory.Instance;
            }
            
            static IdeFrameModuleFactory()
            {
                Instance = new Elrevia.Vcl.Design.TIDEFrameModule.IdeFrameModuleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TIDEFrameModule).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner)
            {
                object __result0 = default(object);
                // Called through any of the ancestor factory types while holding this factory, the
                // same call now returns a TIDEFrameModule.
                __result0 = new Elrevia.Vcl.Design.TIDEFrameModule(ARoot, ADesigner);
                return __result0;
            }
        } //class IdeFrameModuleFactory
        #endregion TIDEFrameModule::Create meta-class
    }
    #endregion TIDEFrameModule class
} //namespace Elrevia.Vcl.Design
