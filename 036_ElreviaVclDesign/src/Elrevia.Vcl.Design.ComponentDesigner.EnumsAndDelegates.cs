/*
 * Declares the enums, bit-set enums and callback delegates used by the design-time units, plus two
 * small classes. Each bit-set enum either shifts 1 by the value of a matching ordinal enum, or
 * spells out the same powers of two, so every ordinal maps to exactly one bit. ProxyObject answers
 * method-lookup, method-property and unit-name queries by forwarding each one to SubTypeRegistry
 * with SubTypeRegistry.Registry2.Root2 as the first argument. TDesignerOleDropTarget holds a
 * previously registered IDropTarget and passes each drag call through to it, answering 0 when
 * there is none. Each class has a nested ClassReference subclass whose static constructor forces
 * the outer type's static constructor, which in turn forces a units class's static constructor, so
 * first use of either type initializes its unit.
 */
using System;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design {
    /// <summary>
    /// Each type here carries TUnitNameAttribute with a unit-name string, and the file mixes
    /// several such strings, so the attribute, not the file, records which unit a type belongs to.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public enum TDeleteWarnResult : byte {
        dwYes,
        dwNo,
        dwCancel
    }

    /// <summary>
    /// A plain ordinal enum stored in a byte: members take 0 through 5 in declaration order, so
    /// inserting a member shifts every later value, and any number stored earlier would then map to
    /// a different member.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public enum TDesignDialog : byte {
        ddAlign,
        ddSize,
        ddScale,
        ddTabOrder,
        ddCreationOrder,
        ddSaveTemplate
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public enum TDesignCommand : byte {
        dmAlignToGrid,
        dmFlipAllChildren,
        dmFlipSelectedChildren,
        dmTextDFM,
        dmViewAsText,
        dmRevert
    }

    /// <summary>
    /// Ten codes numbered 0 through 9, with ncModuleDeleted as 0, the value a zero-initialized
    /// field of this type holds.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public enum TNotifyCode : byte {
        ncModuleDeleted,
        ncModuleRenamed,
        ncEditorModified,
        ncFormModified,
        ncEditorSelected,
        ncFormSelected,
        ncBeforeSave,
        ncAfterSave,
        ncFormSaving,
        ncProjResModified
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public enum TQueryRedirectLinksResult : byte {
        qrYes,
        qrNo,
        qrCancel
    }

    /// <summary>
    /// The four outcomes take 0 through 3, with rrCancel last.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public enum TRecoveryResult : byte {
        rrDelete,
        rrRename,
        rrCreate,
        rrCancel
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public delegate void TGetRootProc(IRoot AForm);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public enum TRootReadErrorResult : byte {
        rerOK,
        rerCancel,
        rerIgnoreAll
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public delegate bool TIterateMethodsProc(object Obj, MemberInfo Prop);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public delegate void TRootActivatedEvent(object Sender, ICustomModule CustomModule);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public delegate System.ComponentModel.Component TGetTopLevelComponentFunc(System.ComponentModel.Component Ignoring);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public delegate void TGroupChangeProc(int AGroup);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate void TEnableDemandLoadReportProc(bool Detailed);

    /// <summary>
    /// dlDefault is 0, so a field of this type that is never assigned reads as dlDefault.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public enum TDemandLoadState : byte {
        dlDefault,
        dlDisable,
        dlEnable
    }

    /// <summary>
    /// The nine actions take 0 through 8, in the same order as TInteropEditAction, so casting
    /// between the two by number keeps the same name, for example eaPaste and ieaPaste are both 4.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public enum TEditAction : byte {
        eaUndo,
        eaRedo,
        eaCut,
        eaCopy,
        eaPaste,
        eaDelete,
        eaSelectAll,
        eaPrint,
        eaElide
    }

    /// <summary>
    /// Each value equals 1 shifted by the value of the same-named member of TEditStates, for
    /// example esCanPaste is 4 there, giving 16 here. The numbers are written out rather than
    /// derived, so adding a state means changing both enums by hand.
    /// </summary>
    [Serializable, Flags()]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TEditStates))]
    public enum TEditState : ushort {
        esCanUndo = 1,
        esCanRedo = 2,
        esCanCut = 4,
        esCanCopy = 8,
        esCanPaste = 16,
        esCanDelete = 32,
        esCanEditOle = 64,
        esCanPrint = 128,
        esCanSelectAll = 256,
        esCanCreateTemplate = 512,
        /// <summary>
        /// esCanElide is bit 10. The ushort storage leaves bits 11 through 15 free, up to 32768.
        /// </summary>
        esCanElide = 1024
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate void TForceDemandLoadStateProc(TDemandLoadState DemandLoadState);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public enum TPropKind : byte {
        pkProperties,
        pkEvents
    }

    /// <summary>
    /// The values 0 through 14 are the bit positions used by TPropertyAttributes, so reordering
    /// these members would silently change which bit each attribute sets.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public enum TPropertyAttribute : byte {
        paValueList,
        paSubProperties,
        paDialog,
        paMultiSelect,
        paAutoUpdate,
        paSortList,
        paReadOnly,
        paRevertable,
        paFullWidthName,
        paVolatileSubProperties,
        paVCL,
        paNotNestable,
        paDisplayReadOnly,
        paCustomDropDown,
        paValueEditable
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate void TGetWideStrProc(string S);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate void TGetPropProc(IProperty Prop);

    /// <summary>
    /// Given one IProperty, the delegate returns a bool verdict for that editor.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate bool TPropertyEditorFilterFunc(IProperty ATestEditor);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate void TRegisterDesignNotification(IDesignNotification DesignNotification);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate void TRegisterIDropTarget(IDropTarget ADropTarget);

    /// <summary>
    /// Has the same thirteen members in the same order as TGuideType, so both give 0 through 12 and
    /// a numeric cast keeps the name.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public enum TDesignerGuideType : byte {
        gtAlignLeft,
        gtAlignTop,
        gtAlignRight,
        gtAlignBottom,
        gtMarginLeft,
        gtMarginTop,
        gtMarginRight,
        gtMarginBottom,
        gtPaddingLeft,
        gtPaddingTop,
        gtPaddingRight,
        gtPaddingBottom,
        gtBaseline
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
    public enum TDesignBoxStyle : byte {
        dbsSelection,
        dbsItem
    }

    /// <summary>
    /// dkNone is 0, the value of an unset key code, and dkChar is last at 9.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
    public enum TDesignKeyCode : byte {
        dkNone,
        dkDelete,
        dkLeft,
        dkUp,
        dkRight,
        dkDown,
        dkTab,
        dkEnter,
        dkEscape,
        dkChar
    }

    /// <summary>
    /// daNone is 0, so a drag action that is never assigned reads as no action.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
    public enum TDragAction : byte {
        daNone,
        daCreate,
        daSelect,
        daMove,
        daSize
    }

    /// <summary>
    /// These values, 0 through 12, are the bit positions that TGuideTypes shifts by.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
    public enum TGuideType : byte {
        gtAlignLeft,
        gtAlignTop,
        gtAlignRight,
        gtAlignBottom,
        gtMarginLeft,
        gtMarginTop,
        gtMarginRight,
        gtMarginBottom,
        gtPaddingLeft,
        gtPaddingTop,
        gtPaddingRight,
        gtPaddingBottom,
        gtBaseline
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
    public enum TZOrder : byte {
        zoFront,
        zoBack
    }

    /// <summary>
    /// Internal to the assembly. The eight grips run clockwise from the top-left corner, taking 0
    /// through 7, so code that steps through them by number walks around the rectangle.
    /// </summary>
    internal enum GripPosition : byte {
        gTopLeft,
        gTop,
        gTopRight,
        gRight,
        gBottomRight,
        gBottom,
        gBottomLeft,
        gLeft
    }

    /// <summary>
    /// The values 0 through 3 are the bit positions behind TLocalMenuTypes.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignMenus")]
    public enum TLocalMenuType : byte {
        lmBase,
        lmModule,
        lmSelection,
        lmComponent
    }

    /// <summary>
    /// ADesigner is an out parameter, so C# requires every handler to assign it on each return
    /// path.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public delegate void TGetDesignerEvent(object Sender, out IDesigner ADesigner);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignerTypes")]
    public enum TShowState : byte {
        ssNormal,
        ssMinimized,
        ssMaximized
    }

    /// <summary>
    /// Both parameters are typed object and marked with the IInterface attribute.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ToolUtils")]
    public delegate void TIInterfaceEvent([Elrevia.Delphi.IInterface]object Unk, [Elrevia.Delphi.IInterface]object UnkParam);

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
    public delegate void TSprigAction(TSprig AItem);

    /// <summary>
    /// dsNormal is 0 and is the default for an unassigned field.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
    public enum TSprigDeleteStyle : byte {
        dsNormal,
        dsIgnore,
        dsAbort,
        dsCustom
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Update")]
    public enum TUpdateFilterState : byte {
        usFilter,
        usReading,
        usWriting
    }

    /// <summary>
    /// umNone is 0, the mode of an unassigned field.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Update")]
    public enum TUpdateMode : byte {
        umNone,
        umUpdate,
        umFilter
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
    public delegate void TNotifyActionListChange();

    /// <summary>
    /// The values sdWidth 0 and sdHeight 1 are the shift counts used by TSizeDimensions.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
    public enum TSizeDimension : byte {
        sdWidth,
        sdHeight
    }

    /// <summary>
    /// sdWidth is 1 &lt;&lt; 0 = 1 and sdHeight is 1 &lt;&lt; 1 = 2, so a set holding both
    /// dimensions is 3.
    /// </summary>
    [Serializable]
    [Flags]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TSizeDimension))]
    public enum TSizeDimensions : byte {
        sdWidth = 1 << (int)TSizeDimension.sdWidth,
        sdHeight = 1 << (int)TSizeDimension.sdHeight
    }

    /// <summary>
    /// The bits are written as literals 1, 2, 4 and 8 rather than derived from another enum. gaLeft
    /// | gaTop is 3, and the byte storage leaves four bits unused.
    /// </summary>
    [Serializable]
    [Flags]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(AnchorSide))]
    public enum TMoveAffects : byte {
        gaLeft = 1,
        gaTop = 2,
        gaRight = 4,
        gaBottom = 8
    }

    /// <summary>
    /// The literal bits 1, 2 and 4 let states combine. dsVisible | dsZoomed is 5.
    /// </summary>
    [Serializable, Flags()]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignerTypes")]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(WindowState))]
    public enum TDesignerState : byte {
        dsVisible = 1,
        dsIconic = 2,
        dsZoomed = 4
    }

    /// <summary>
    /// Each bit is 1 shifted by the TPropertyAttribute value. paValueEditable is 14, giving 16384.
    /// The ushort holds shifts up to 15. A member at position 16 would produce 65536, which C#
    /// rejects at compile time as a constant that does not fit a ushort.
    /// </summary>
    [Serializable, Flags()]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TPropertyAttribute))]
    public enum TPropertyAttributes : ushort {
        paValueList = 1 << (int)TPropertyAttribute.paValueList,
        paSubProperties = 1 << (int)TPropertyAttribute.paSubProperties,
        paDialog = 1 << (int)TPropertyAttribute.paDialog,
        paMultiSelect = 1 << (int)TPropertyAttribute.paMultiSelect,
        paAutoUpdate = 1 << (int)TPropertyAttribute.paAutoUpdate,
        paSortList = 1 << (int)TPropertyAttribute.paSortList,
        paReadOnly = 1 << (int)TPropertyAttribute.paReadOnly,
        paRevertable = 1 << (int)TPropertyAttribute.paRevertable,
        paFullWidthName = 1 << (int)TPropertyAttribute.paFullWidthName,
        paVolatileSubProperties = 1 << (int)TPropertyAttribute.paVolatileSubProperties,
        paVCL = 1 << (int)TPropertyAttribute.paVCL,
        paNotNestable = 1 << (int)TPropertyAttribute.paNotNestable,
        paDisplayReadOnly = 1 << (int)TPropertyAttribute.paDisplayReadOnly,
        paCustomDropDown = 1 << (int)TPropertyAttribute.paCustomDropDown,
        paValueEditable = 1 << (int)TPropertyAttribute.paValueEditable
    }

    /// <summary>
    /// Holds 0 through 10 in a byte. These are the bit positions behind TEditState's literal
    /// values, and TEditState's element-type attribute names this enum.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
    public enum TEditStates : byte {
        esCanUndo,
        esCanRedo,
        esCanCut,
        esCanCopy,
        esCanPaste,
        esCanDelete,
        esCanEditOle,
        esCanPrint,
        esCanSelectAll,
        esCanCreateTemplate,
        esCanElide
    }

    /// <summary>
    /// gtBaseline is 1 &lt;&lt; 12 = 4096. Thirteen bits do not fit in a byte, hence ushort.
    /// </summary>
    [Serializable, Flags()]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TGuideType))]
    public enum TGuideTypes : ushort {
        gtAlignLeft = 1 << (int)TGuideType.gtAlignLeft,
        gtAlignTop = 1 << (int)TGuideType.gtAlignTop,
        gtAlignRight = 1 << (int)TGuideType.gtAlignRight,
        gtAlignBottom = 1 << (int)TGuideType.gtAlignBottom,
        gtMarginLeft = 1 << (int)TGuideType.gtMarginLeft,
        gtMarginTop = 1 << (int)TGuideType.gtMarginTop,
        gtMarginRight = 1 << (int)TGuideType.gtMarginRight,
        gtMarginBottom = 1 << (int)TGuideType.gtMarginBottom,
        gtPaddingLeft = 1 << (int)TGuideType.gtPaddingLeft,
        gtPaddingTop = 1 << (int)TGuideType.gtPaddingTop,
        gtPaddingRight = 1 << (int)TGuideType.gtPaddingRight,
        gtPaddingBottom = 1 << (int)TGuideType.gtPaddingBottom,
        gtBaseline = 1 << (int)TGuideType.gtBaseline
    }

    /// <summary>
    /// lmComponent is 1 &lt;&lt; 3 = 8. A byte holds at most eight such members.
    /// </summary>
    [Serializable, Flags()]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignMenus")]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TLocalMenuType))]
    public enum TLocalMenuTypes : byte {
        lmBase = 1 << (int)TLocalMenuType.lmBase,
        lmModule = 1 << (int)TLocalMenuType.lmModule,
        lmSelection = 1 << (int)TLocalMenuType.lmSelection,
        lmComponent = 1 << (int)TLocalMenuType.lmComponent
    }

    /// <summary>
    /// ComVisible together with a fixed Guid exposes the enum to COM under a stable identity. The
    /// members mirror TEditAction one for one, with values 0 through 8.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("0E35B830-AFA3-4E43-9BB7-E2C8357A3DE1")]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Interop")]
    public enum TInteropEditAction : byte {
        ieaUndo,
        ieaRedo,
        ieaCut,
        ieaCopy,
        ieaPaste,
        ieaDelete,
        ieaSelectAll,
        ieaPrint,
        ieaElide
    }

    /// <summary>
    /// Repeats TEditState's bit values and adds iesNone = 0, so casting either way keeps each flag.
    /// For example, esCanCut | esCanCopy is 12, which reads back as iesCanCut | iesCanCopy, and an
    /// empty TEditState becomes iesNone.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("89200A42-C029-49BE-96AB-6AD77EE04A35")]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Interop")]
    public enum TInteropEditState : ushort {
        iesNone = 0,
        iesCanUndo = 1,
        iesCanRedo = 2,
        iesCanCut = 4,
        iesCanCopy = 8,
        iesCanPaste = 16,
        iesCanDelete = 32,
        iesCanEditOle = 64,
        iesCanPrint = 128,
        iesCanSelectAll = 256,
        iesCanCreateTemplate = 512,
        iesCanElide = 1024
    }

    /// <summary>
    /// Three sizes, numbered 0 through 2, with iis16x16 as the zero value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("CEFFE9EC-15B2-4DD4-BF8B-D1EEDA860FC7")]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Interop")]
    public enum TInteropIconSize : byte {
        iis16x16,
        iis24x24,
        iis32x32
    }

    internal partial class ProxyObject : Elrevia.Delphi.IProxySystemSupport, IProxyTypInfoSupport {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ProxyObjectClass : ClassReference {

            /// <summary>
            /// Stores ProxyObject's type handle in FInstanceTypeHandle, so this class reference
            /// stands for ProxyObject instances.
            /// </summary>
            public ProxyObjectClass() {
                FInstanceTypeHandle = typeof(ProxyObject).TypeHandle;
            }

            /// <summary>
            /// After the assignment, forces ProxyObject's static constructor, which in turn forces
            /// Units.Proxies'. The runtime does not run a type initializer twice, so later forcing
            /// has no further effect.
            /// </summary>
            static ProxyObjectClass() {
                yd = new ProxyObject.ProxyObjectClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ProxyObject).TypeHandle);
            }

            /// <summary>
            /// Returns a new ProxyObject typed as object, so callers cast the result themselves.
            /// </summary>
            public virtual object CreateInstance() {
                object Result = new ProxyObject();
                return Result;
            }
        }

        /// <summary>
        /// Adds nothing of its own: SubTypeRegistry.Registry2.Root2 goes first, followed by the
        /// class and name, and the bool result and the out ACode come straight back from
        /// SubTypeRegistry.
        /// </summary>
        bool Elrevia.Delphi.IProxySystemSupport.GetMethodAddress([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]ClassReference AClass, [System.Runtime.InteropServices.In]string AName, out MemberInfo ACode) {
            bool Result = SubTypeRegistry.GetMethodAddress(SubTypeRegistry.Registry2.Root2, AClass, AName, out ACode);
            return Result;
        }

        /// <summary>
        /// GetMethodProp, SetMethodProp and GetUnitName below follow the same forwarding pattern,
        /// each passing SubTypeRegistry.Registry2.Root2 first and returning the registry's bool and
        /// out values unchanged.
        /// </summary>
        bool IProxyTypInfoSupport.GetMethodProp(object AInstance, MemberInfo APropInfo, out Elrevia.Delphi.TMethod AMethod) {
            bool Result = SubTypeRegistry.GetMethodProp(SubTypeRegistry.Registry2.Root2, AInstance, APropInfo, out AMethod);
            return Result;
        }

        bool IProxyTypInfoSupport.SetMethodProp(object AInstance, MemberInfo APropInfo, [System.Runtime.InteropServices.In]Elrevia.Delphi.TMethod AMethod) {
            bool Result = SubTypeRegistry.SetMethodProp(SubTypeRegistry.Registry2.Root2, AInstance, APropInfo, AMethod);
            return Result;
        }

        bool IProxyTypInfoSupport.GetUnitName(Type ATypeInfo, out string AUnitName) {
            bool Result = SubTypeRegistry.GetUnitName(SubTypeRegistry.Registry2.Root2, ATypeInfo, out AUnitName);
            return Result;
        }

        /// <summary>
        /// Free and ClassType hand the instance to TObjectHelper.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]public ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Each class-side method here is static and takes the class reference as Self, passing it
        /// to the matching TObjectHelper method.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]public static string ClassName(ProxyObject.ProxyObjectClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static bool ClassNameIs(ProxyObject.ProxyObjectClass Self, [System.Runtime.InteropServices.In]string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)][return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
public static ClassReference ClassParent(ProxyObject.ProxyObjectClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static Type ClassInfo(ProxyObject.ProxyObjectClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static bool InheritsFrom(ProxyObject.ProxyObjectClass Self, ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static MemberInfo MethodAddress(ProxyObject.ProxyObjectClass Self, [System.Runtime.InteropServices.In]string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static string MethodName(ProxyObject.ProxyObjectClass Self, MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Instance-side helper that passes this object and the field name to TObjectHelper.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In]string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(
                this, AName);
        }

        /// <summary>
        /// Message is passed by ref, so if TObjectHelper.Dispatch replaces the object, the caller
        /// sees the new one.
        /// </summary>
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(
                this, ref Message);
        }

        /// <summary>
        /// Makes Units.Proxies initialize before ProxyObject is first used.
        /// </summary>
        static ProxyObject() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.Proxies).TypeHandle);
        }

        /// <summary>
        /// Parameterless constructor used by ProxyObjectClass.CreateInstance.
        /// </summary>
        public ProxyObject() {
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public partial class TDesignerOleDropTarget : IDropTarget {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class OleDropTargetClass : ClassReference {

            /// <summary>
            /// Same pattern as ProxyObjectClass: marks this class reference as standing for
            /// TDesignerOleDropTarget.
            /// </summary>
            public OleDropTargetClass() {
                FInstanceTypeHandle = typeof(TDesignerOleDropTarget).TypeHandle;
            }

            /// <summary>
            /// Forces TDesignerOleDropTarget's static constructor, which in turn forces
            /// Units.DesignEditors'.
            /// </summary>
            static OleDropTargetClass() {
                zu = new TDesignerOleDropTarget.OleDropTargetClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDesignerOleDropTarget).TypeHandle);
            }

            /// <summary>
            /// For a null literal or an IDropTarget-typed argument, C# picks this overload because
            /// IDropTarget is more specific than object. Only arguments of other static types reach
            /// the object overload and its COM query path.
            /// </summary>
            public virtual object CreateInstance([System.Runtime.InteropServices.DefaultParameterValue(null)]IDropTarget AOldDropTarget) {
                object Result = new TDesignerOleDropTarget(AOldDropTarget);
                return Result;
            }

            public virtual object CreateInstance(object AOldDropTarget) {
                object Result = new TDesignerOleDropTarget(AOldDropTarget);
                return Result;
            }

            /// <summary>
            /// Creates a wrapper with no previous target, so every drag method on it returns 0.
            /// </summary>
            public virtual object CreateInstance() {
                object Result = new TDesignerOleDropTarget();
                return Result;
            }
        }
        /// <summary>
        /// Forwards to the previous target with dwEffect by ref, so that target's effect choice
        /// reaches the caller. With no previous target, it returns 0, which is S_OK as an HRESULT,
        /// and leaves dwEffect as given.
        /// </summary>
        [return: HRESULT]
        protected internal int DragEnter(IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect) {
            int result;
            if (FOldDropTarget != null)
                result = FOldDropTarget.DragEnter(dataObj, grfKeyState, pt, ref dwEffect);
            else result = 0;
            return result;
        }

        [return: HRESULT]
        protected internal int DragOver(int grfKeyState, TPoint pt, ref int dwEffect) {
            int result;
            if (FOldDropTarget != null)
                result = FOldDropTarget.DragOver(grfKeyState, pt, ref dwEffect);
            else result = 0;
            return result;
        }

        [return: HRESULT]
        protected internal int DragLeave() {
            int result;
            if (FOldDropTarget != null)
                result = FOldDropTarget.DragLeave();
            else result = 0;
            return result;
        }

        /// <summary>
        /// The explicit interface member routes COM-side calls through the protected DragLeave, so
        /// both paths share its null check.
        /// </summary>
        int IDropTarget.DragLeave() {
            return DragLeave();
        }

        [return: HRESULT]
        protected internal int Drop(IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect) {
            int result;
            if (FOldDropTarget != null)
                result = FOldDropTarget.Drop(dataObj, grfKeyState, pt, ref dwEffect);
            else result = 0;
            return result;
        }

        /// <summary>
        /// Keeps the given target as is. Null leaves FOldDropTarget null, so every drag call
        /// answers 0.
        /// </summary>
        public TDesignerOleDropTarget([System.Runtime.InteropServices.DefaultParameterValue(null)]IDropTarget AOldDropTarget) {
            FOldDropTarget = AOldDropTarget;
        }

        /// <summary>
        /// Takes any object and keeps it only if a COM QueryInterface for the interface id in lriid
        /// succeeds and the resulting wrapper is an IDropTarget. Otherwise FOldDropTarget stays
        /// null.
        /// </summary>
        public TDesignerOleDropTarget(object AOldDropTarget) {
            IntPtr intUnknown;
            Guid lriid = new Guid("00000122-0000-0000-C000-000000000046");
            IntPtr pObj;
            // GetIUnknownForObject adds a reference that must be released below. A null argument
            // yields IntPtr.Zero and skips the rest.
            intUnknown = (AOldDropTarget != null) ? System.Runtime.InteropServices.Marshal.GetIUnknownForObject(AOldDropTarget) : IntPtr.Zero;
            // QueryInterface returns 0 on success and hands back pObj with a reference of its own.
            if ((intUnknown != IntPtr.Zero) && (System.Runtime.InteropServices.Marshal.QueryInterface(intUnknown, ref lriid, out pObj) == 0)) {
                // The as cast gives null when the wrapper is not an IDropTarget, which leaves the
                // field null.
                FOldDropTarget = (System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pObj) as IDropTarget);
                // Releases the reference taken by QueryInterface only after the managed wrapper
                // exists, since the wrapper holds its own reference.
                System.Runtime.InteropServices.Marshal.Release(pObj);
            }
            // Balances GetIUnknownForObject whether or not QueryInterface succeeded.
            if (intUnknown != IntPtr.Zero)
                System.Runtime.InteropServices.Marshal.Release(intUnknown);
        }

        /// <summary>
        /// Free and ClassType forward this instance to TObjectHelper.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]public ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-side helpers take the class reference as Self and forward it to TObjectHelper, the
        /// same way ProxyObject's do.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]public static string ClassName(TDesignerOleDropTarget.OleDropTargetClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static bool ClassNameIs(TDesignerOleDropTarget.OleDropTargetClass Self, [System.Runtime.InteropServices.In]string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)][return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
public static ClassReference ClassParent(TDesignerOleDropTarget.OleDropTargetClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static Type ClassInfo(TDesignerOleDropTarget.OleDropTargetClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static bool InheritsFrom(TDesignerOleDropTarget.OleDropTargetClass Self, ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static MemberInfo MethodAddress(TDesignerOleDropTarget.OleDropTargetClass Self, [System.Runtime.InteropServices.In]string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]public static string MethodName(TDesignerOleDropTarget.OleDropTargetClass Self, MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In]string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(
                this, AName);
        }

        /// <summary>
        /// By ref, so a replacement message set by TObjectHelper.Dispatch is visible to the caller.
        /// </summary>
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(
                this, ref Message);
        }

        /// <summary>
        /// Makes Units.DesignEditors initialize before this type is first used.
        /// </summary>
        static TDesignerOleDropTarget() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
        }

        /// <summary>
        /// Leaves FOldDropTarget null, so this instance answers 0 to every drag call.
        /// OleDropTargetClass.CreateInstance() uses this constructor.
        /// </summary>
        public TDesignerOleDropTarget() {
        }
    }
}
