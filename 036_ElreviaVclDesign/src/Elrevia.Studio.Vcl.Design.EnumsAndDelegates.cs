/*
 * Declares the enums, flag sets and callback delegate types that the designer units share, each
 * tagged with the unit it belongs to, plus two classes. Several plain enums have a paired Flags
 * set: each bit value is 1 shifted left by the matching element's ordinal, and TSetElementType
 * links the set to its element enum. TDesignerOleDropTarget implements IDropTarget by passing
 * every drag call to an optional wrapped target. SystemProxy implements two proxy interfaces by
 * forwarding each call to DelegatingProxyType. In both classes, nested class-reference types have
 * static constructors that force the outer type's static initialisation, and through it a unit
 * type's.
 */
namespace Elrevia.Vcl.Design {
	using System;
	using System.Runtime;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Security.Permissions;
	using Microsoft.Win32;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Studio.ToolsAPI;
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate void TRegisterIDropTarget(IDropTarget ADropTarget);
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate void TRegisterDesignNotification(IDesignNotification DesignNotification);
	
	/// <summary>
	/// The member order matters: TInteropEditAction lists the same actions in the same order, so
	/// their ordinals line up.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TEditAction : byte {
		eaUndo, eaRedo, eaCut, eaCopy, eaPaste, eaDelete, eaSelectAll, eaPrint, 
		eaElide
	}
	
	/// <summary>
	/// This is the bit form of TEditStates, which reverses the naming of the other pairs: here the
	/// singular name is the set. Each bit is 1 shifted by that member's ordinal. For example,
	/// esCanPaste is ordinal 4, so its bit is 16, and a state that allows copy and paste is 8 | 16
	/// = 24.
	/// </summary>
	[TSetElementType(typeof(TEditStates))]
	[Serializable, Flags]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TEditState : ushort {
		esCanUndo = 1, esCanRedo = 2, esCanCut = 4, esCanCopy = 8, esCanPaste = 16, 
		esCanDelete = 32, esCanEditOle = 64, esCanPrint = 128, esCanSelectAll = 256, 
		esCanCreateTemplate = 512, esCanElide = 1024
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TDemandLoadState : byte {
		dlDefault, dlDisable, dlEnable
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TPropKind : byte {
		pkProperties, pkEvents
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TPropertyAttribute : byte {
		paValueList, paSubProperties, paDialog, paMultiSelect, paAutoUpdate, paSortList, 
		paReadOnly, paRevertable, paFullWidthName, paVolatileSubProperties, paVCL, paNotNestable, 
		paDisplayReadOnly, paCustomDropDown, paValueEditable
	}
	
	/// <summary>
	/// Each bit is 1 shifted by the ordinal in TPropertyAttribute. For example, paReadOnly is
	/// ordinal 6 there and 64 here. All fifteen bits together give 32767, which fits in ushort.
	/// </summary>
	[TSetElementType(typeof(TPropertyAttribute))]
	[Serializable, Flags]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TPropertyAttributes : ushort {
		paValueList = 1, paSubProperties = 2, paDialog = 4, paMultiSelect = 8, paAutoUpdate = 16, 
		paSortList = 32, paReadOnly = 64, paRevertable = 128, paFullWidthName = 256, paVolatileSubProperties = 512, 
		paVCL = 1024, paNotNestable = 2048, paDisplayReadOnly = 4096, paCustomDropDown = 8192, paValueEditable = 16384
	}
	
	/// <summary>
	/// The names and their order match TGuideType, so ordinals convert between the two enums one to
	/// one.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TDesignerGuideType : byte {
		gtAlignLeft, gtAlignTop, gtAlignRight, gtAlignBottom, gtMarginLeft, gtMarginTop, 
		gtMarginRight, gtMarginBottom, gtPaddingLeft, gtPaddingTop, gtPaddingRight, gtPaddingBottom, 
		gtBaseline
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate bool TPropertyEditorFilterFunc(IProperty ATestEditor);
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate void TGetPropProc(IProperty Prop);
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate void TEnableDemandLoadReportProc(bool Detailed);
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate void TForceDemandLoadStateProc(TDemandLoadState DemandLoadState);
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate void TGetWideStrProc(String S);
	
	/// <summary>
	/// The designer comes back through an out parameter, so every handler must assign ADesigner
	/// before it returns.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public delegate void TGetDesignerEvent(Object Sender, out IDesigner ADesigner);
	
	#region Type TEditStates
	
	/// <summary>
	/// These ordinals are the bit positions used by TEditState: esCanUndo is 0 and maps to 1, and
	/// esCanElide is 10 and maps to 1024.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public enum TEditStates : byte {
		esCanUndo, esCanRedo, esCanCut, esCanCopy, esCanPaste, esCanDelete, esCanEditOle, 
		esCanPrint, esCanSelectAll, esCanCreateTemplate, esCanElide
	}
	
	#endregion
	
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public enum TNotifyCode : byte {
		ncModuleDeleted, ncModuleRenamed, ncEditorModified, ncFormModified, ncEditorSelected, 
		ncFormSelected, ncBeforeSave, ncAfterSave, ncFormSaving, ncProjResModified
	}
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public enum TDeleteWarnResult : byte {
		dwYes, dwNo, dwCancel
	}
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public enum TRecoveryResult : byte {
		rrDelete, rrRename, rrCreate, rrCancel
	}
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public enum TQueryRedirectLinksResult : byte {
		qrYes, qrNo, qrCancel
	}
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public delegate void TGetRootProc(IRoot AForm);
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public enum TRootReadErrorResult : byte {
		rerOK, rerCancel, rerIgnoreAll
	}
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public delegate void TRootActivatedEvent(Object Sender, ICustomModule CustomModule);
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public enum TDesignCommand : byte {
		dmAlignToGrid, dmFlipAllChildren, dmFlipSelectedChildren, dmTextDFM, dmViewAsText, 
		dmRevert
	}
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public enum TDesignDialog : byte {
		ddAlign, ddSize, ddScale, ddTabOrder, ddCreationOrder, ddSaveTemplate
	}
	
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public delegate bool TIterateMethodsProc(Object Obj, MemberInfo Prop);
	
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public enum TDesignKeyCode : byte {
		dkNone, dkDelete, dkLeft, dkUp, dkRight, dkDown, dkTab, dkEnter, 
		dkEscape, dkChar
	}
	
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public enum TDesignBoxStyle : byte {
		dbsSelection, dbsItem
	}
	
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public enum TDragAction : byte {
		daNone, daCreate, daSelect, daMove, daSize
	}
	
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public enum TGuideType : byte {
		gtAlignLeft, gtAlignTop, gtAlignRight, gtAlignBottom, gtMarginLeft, gtMarginTop, 
		gtMarginRight, gtMarginBottom, gtPaddingLeft, gtPaddingTop, gtPaddingRight, gtPaddingBottom, 
		gtBaseline
	}
	
	/// <summary>
	/// The bit values follow TGuideType's ordinals. For example, gtBaseline is ordinal 12, so its
	/// bit is 4096, and all thirteen flags together make 8191.
	/// </summary>
	[TSetElementType(typeof(TGuideType))]
	[Serializable, Flags]
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public enum TGuideTypes : ushort {
		gtAlignLeft = 1, gtAlignTop = 2, gtAlignRight = 4, gtAlignBottom = 8, gtMarginLeft = 16, 
		gtMarginTop = 32, gtMarginRight = 64, gtMarginBottom = 128, gtPaddingLeft = 256, 
		gtPaddingTop = 512, gtPaddingRight = 1024, gtPaddingBottom = 2048, gtBaseline = 4096
	}
	
	/// <summary>
	/// The four edge bits combine, so a move that affects left and top is 1 | 2 = 3.
	/// </summary>
	[TSetElementType(typeof(GuideAnchor))]
	[Serializable, Flags]
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public enum TMoveAffects : byte {
		gaLeft = 1, gaTop = 2, gaRight = 4, gaBottom = 8
	}
	
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public enum TZOrder : byte {
		zoFront, zoBack
	}
	
	internal enum ResizeHandle : byte {
		gTopLeft, gTop, gTopRight, gRight, gBottomRight, gBottom, gBottomLeft, gLeft
	}
	
	/// <summary>
	/// Window-state bits combine, so a visible, zoomed designer is 1 | 4 = 5.
	/// </summary>
	[TSetElementType(typeof(DesignWindowState))]
	[Serializable, Flags]
	[TUnitName("Elrevia.Vcl.Design.DesignerTypes")]
	public enum TDesignerState : byte {
		dsVisible = 1, dsIconic = 2, dsZoomed = 4
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignerTypes")]
	public enum TShowState : byte {
		ssNormal, ssMinimized, ssMaximized
	}
	
	#region Set Types State, Width ...
	[TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public enum TSizeDimension : byte { sdWidth, sdHeight }
	
	/// <summary>
	/// The set that contains both dimensions is sdWidth | sdHeight = 3.
	/// </summary>
	[TSetElementType(typeof(TSizeDimension))]
	[Serializable, Flags]
	[TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public enum TSizeDimensions : byte { sdWidth = 1, sdHeight = 2}
	
	#endregion
	
	[TUnitName("Elrevia.Vcl.Design.Update")]
	public enum TUpdateMode : byte {
		umNone, umUpdate, umFilter
	}
	
	[TUnitName("Elrevia.Vcl.Design.Update")]
	public enum TUpdateFilterState : byte {
		usFilter, usReading, usWriting
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignMenus")]
	public enum TLocalMenuType : byte {
		lmBase, lmModule, lmSelection, lmComponent
	}
	
	#region Set Types lmBase, lmModule ...
	/// <summary>
	/// The bits follow TLocalMenuType's ordinals, so all four menu types together make 15.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.DesignMenus")]
	[Serializable, Flags]
	[TSetElementType(typeof(TLocalMenuType))]
	public enum TLocalMenuTypes : byte { lmBase = 1, lmModule = 2, lmSelection = 4, lmComponent = 8}
	
	#endregion
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public delegate Component TGetTopLevelComponentFunc(Component Ignoring);
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public delegate void TGroupChangeProc(int AGroup);
	
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public delegate void TNotifyActionListChange();
	
	/// <summary>
	/// Both arguments are typed as Object and carry the IInterface attribute rather than a concrete
	/// interface type.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.ToolUtils")]
	public delegate void TIInterfaceEvent([IInterface] Object Unk, [IInterface] Object UnkParam);
	
	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public delegate void TSprigAction(TSprig AItem);
	
	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public enum TSprigDeleteStyle : byte {
		dsNormal, dsIgnore, dsAbort, dsCustom
	}
	
	/// <summary>
	/// The type is COM-visible with a fixed Guid. Its ordinals match TEditAction member for member,
	/// so an integer cast maps eaUndo to ieaUndo and so on.
	/// </summary>
	[Guid("0E35B830-AFA3-4E43-9BB7-E2C8357A3DE1")]
	[ComVisible(true)]
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public enum TInteropEditAction : byte {
		ieaUndo, ieaRedo, ieaCut, ieaCopy, ieaPaste, ieaDelete, ieaSelectAll, ieaPrint, 
		ieaElide
	}
	
	/// <summary>
	/// The bit values are equal to TEditState's. iesNone = 0 names the empty set, which TEditState
	/// has no member for.
	/// </summary>
	[Guid("89200A42-C029-49BE-96AB-6AD77EE04A35")]
	[ComVisible(true)]
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public enum TInteropEditState : ushort {
		iesNone = 0, iesCanUndo = 1, iesCanRedo = 2, iesCanCut = 4, iesCanCopy = 8, 
		iesCanPaste = 16, iesCanDelete = 32, iesCanEditOle = 64, iesCanPrint = 128, 
		iesCanSelectAll = 256, iesCanCreateTemplate = 512, iesCanElide = 1024
	}
	
	[Guid("CEFFE9EC-15B2-4DD4-BF8B-D1EEDA860FC7")]
	[ComVisible(true)]
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public enum TInteropIconSize : byte {
		iis16x16, iis24x24, iis32x32
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TDesignerOleDropTarget : IDropTarget {
		
		/// <summary>
		/// No wrapped target is assigned here.
		/// </summary>
		public TDesignerOleDropTarget() : base() {
		}
		
		/// <summary>
		/// Wraps an already typed drop target. Passing null, the default, makes every drag method
		/// return 0 without forwarding.
		/// </summary>
		public TDesignerOleDropTarget(
			[DefaultParameterValue(null)] IDropTarget AOldDropTarget) : base() {
			FOldDropTarget = AOldDropTarget;
		}
		
		/// <summary>
		/// Accepts any COM object and asks it for the IDropTarget interface id. If the object is
		/// null, has no IUnknown or refuses the query, FOldDropTarget stays null and every drag
		/// call below becomes a no-op that reports success.
		/// </summary>
		public TDesignerOleDropTarget(Object AOldDropTarget) : base() {
			// A null argument skips the COM lookup. Otherwise GetIUnknownForObject yields the
			// object's IUnknown pointer, which the query below needs.
			IntPtr AOldDropTargetAsIUnknown= AOldDropTarget != null ? Marshal.GetIUnknownForObject(AOldDropTarget) : IntPtr.Zero;
			if (AOldDropTargetAsIUnknown != IntPtr.Zero) 
			{
				// QueryInterface takes this interface id by ref.
				Guid tmpIID = new Guid("00000122-0000-0000-C000-000000000046");
				IntPtr tmpDropTargetResult;
                // Only S_OK (0) counts as success, and any other HRESULT leaves the wrapped target
                // unassigned. The as-cast gives null if the object it gets back is not an
                // IDropTarget.
                if (Marshal.QueryInterface(AOldDropTargetAsIUnknown, ref tmpIID, out tmpDropTargetResult) == 0 /* S_OK */)
				    FOldDropTarget = Marshal.GetObjectForIUnknown(tmpDropTargetResult) as IDropTarget;
			}
		}
		
		/// <summary>
		/// Returns the wrapped target's HRESULT unchanged and lets that target set dwEffect. With
		/// no wrapped target it returns 0 (S_OK), and dwEffect keeps the value the caller passed
		/// in.
		/// </summary>
		[return: HRESULT]
		protected internal int DragEnter(IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect) {
			int Result;
			if (FOldDropTarget != null) {
				Result = FOldDropTarget.DragEnter(dataObj, grfKeyState, pt, ref dwEffect);
			}
			else {
				Result = 0;
			}
			return Result;
		}
		
		/// <summary>
		/// Explicit IDropTarget member: COM callers land here and are routed to the method above,
		/// and the other three interface members work the same way.
		/// </summary>
		int IDropTarget.DragEnter(IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect) {
			return DragEnter(dataObj, grfKeyState, pt, ref dwEffect);
		}
		
		[return: HRESULT]
		protected internal int DragOver(int grfKeyState, TPoint pt, ref int dwEffect) {
			int Result;
			if (FOldDropTarget != null) {
				Result = FOldDropTarget.DragOver(grfKeyState, pt, ref dwEffect);
			}
			else {
				Result = 0;
			}
			return Result;
		}
		
		int IDropTarget.DragOver(int grfKeyState, TPoint pt, ref int dwEffect) {
			return DragOver(grfKeyState, pt, ref dwEffect);
		}
		
		[return: HRESULT]
		protected internal int DragLeave() {
			int Result;
			if (FOldDropTarget != null) {
				Result = FOldDropTarget.DragLeave();
			}
			else {
				Result = 0;
			}
			return Result;
		}
		
		int IDropTarget.DragLeave() {
			return DragLeave();
		}
		
		[return: HRESULT]
		protected internal int Drop(IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect) {
			int Result;
			if (FOldDropTarget != null) {
				Result = FOldDropTarget.Drop(dataObj, grfKeyState, pt, ref dwEffect);
			}
			else {
				Result = 0;
			}
			return Result;
		}
		
		int IDropTarget.Drop(IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect) {
			return Drop(dataObj, grfKeyState, pt, ref dwEffect);
		}
		
		/// <summary>
		/// Instance helpers such as Free, ClassType, FieldAddress and Dispatch pass this object to
		/// TObjectHelper and return its result.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// These class-level helpers receive the class reference as Self instead of an instance,
		/// and forward it to the matching TObjectHelper call.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(DropTargetClass Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(DropTargetClass Self, [In] String Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(DropTargetClass Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(DropTargetClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(DropTargetClass Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(DropTargetClass Self, [In] String AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static String MethodName(DropTargetClass Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class DropTargetClass : ClassReference {
			
			/// <summary>
			/// Publishes a single DropTargetClass as Instance and then forces
			/// TDesignerOleDropTarget's static constructor, which in turn forces
			/// Units.DesignEditors'. Both initialisations have therefore run by the time this class
			/// reference finishes initialising.
			/// </summary>
			static DropTargetClass() {
				Instance = new TDesignerOleDropTarget.DropTargetClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDesignerOleDropTarget).TypeHandle);
			}
			
			public DropTargetClass() : base() {
				// Records which runtime type this class reference describes.
				FInstanceTypeHandle = typeof(TDesignerOleDropTarget).TypeHandle;
			}
			
			/// <summary>
			/// Each CreateInstance overload mirrors one constructor and returns the new object
			/// typed as object.
			/// </summary>
			public virtual object CreateInstance(
				[DefaultParameterValue(null)] IDropTarget AOldDropTarget) {
				object Result = new TDesignerOleDropTarget(AOldDropTarget);
				return Result;
			}
			
			/// <summary>
			/// This overload takes the COM QueryInterface path, so an argument that is not a drop
			/// target yields an instance with no wrapped target.
			/// </summary>
			public virtual object CreateInstance(
				Object AOldDropTarget) {
				object Result = new TDesignerOleDropTarget(AOldDropTarget);
				return Result;
			}
			
			public virtual object CreateInstance() {
				object Result = new TDesignerOleDropTarget();
				return Result;
			}
		}
		
		/// <summary>
		/// Forces the DesignEditors unit type's static constructor before this class is first used.
		/// </summary>
		static TDesignerOleDropTarget() {
			RuntimeHelpers.RunClassConstructor(typeof(Units.DesignEditors).TypeHandle);
		}
	}
	
	internal partial class SystemProxy : IProxySystemSupport, IProxyTypInfoSupport {
		
		/// <summary>
		/// Passes the shared DelegatingProxyType.DelphiSelf.Instance as the first argument, and
		/// returns the bool and out value that call produces. The three members below use the same
		/// pattern.
		/// </summary>
		bool IProxySystemSupport.GetMethodAddress([TAliasType(typeof(ClassReference))] ClassReference AClass, 
			[In] String AName, out MemberInfo ACode) {
			bool Result = DelegatingProxyType.GetMethodAddress(DelegatingProxyType.DelphiSelf.Instance, 
				AClass, AName, out ACode);
			return Result;
		}
		
		/// <summary>
		/// AMethod receives the method-typed property's value as DelegatingProxyType reports it,
		/// and the bool result comes from the same call.
		/// </summary>
		bool IProxyTypInfoSupport.GetMethodProp(Object AInstance, MemberInfo APropInfo, 
			out TMethod AMethod) {
			bool Result = DelegatingProxyType.GetMethodProp(DelegatingProxyType.DelphiSelf.Instance, 
				AInstance, APropInfo, out AMethod);
			return Result;
		}
		
		/// <summary>
		/// AMethod is only read here, and success or failure is whatever DelegatingProxyType
		/// returns.
		/// </summary>
		bool IProxyTypInfoSupport.SetMethodProp(Object AInstance, MemberInfo APropInfo, 
			[In] TMethod AMethod) {
			bool Result = DelegatingProxyType.SetMethodProp(DelegatingProxyType.DelphiSelf.Instance, 
				AInstance, APropInfo, AMethod);
			return Result;
		}
		
		/// <summary>
		/// AUnitName is filled only through the delegated call, and its meaning on a false result
		/// depends on DelegatingProxyType.
		/// </summary>
		bool IProxyTypInfoSupport.GetUnitName(Type ATypeInfo, out String AUnitName) {
			bool Result = DelegatingProxyType.GetUnitName(DelegatingProxyType.DelphiSelf.Instance, 
				ATypeInfo, out AUnitName);
			return Result;
		}
		
		/// <summary>
		/// Object helpers forward to TObjectHelper exactly as they do in TDesignerOleDropTarget.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static String ClassName(SystemProxy.SystemProxyClass Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(SystemProxy.SystemProxyClass Self, [In] String Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(SystemProxy.SystemProxyClass Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(SystemProxy.SystemProxyClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(SystemProxy.SystemProxyClass Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(SystemProxy.SystemProxyClass Self, [In] String AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static String MethodName(SystemProxy.SystemProxyClass Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class SystemProxyClass : ClassReference {
			
			/// <summary>
			/// Sets Instance first and then forces SystemProxy's static constructor, which forces
			/// the Proxies unit type's.
			/// </summary>
			static SystemProxyClass() {
				Instance = new SystemProxy.SystemProxyClass();
				RuntimeHelpers.RunClassConstructor(typeof(SystemProxy).TypeHandle);
			}
			
			public SystemProxyClass() : base() {
				// Ties this class reference to the SystemProxy runtime type.
				FInstanceTypeHandle = typeof(SystemProxy).TypeHandle;
			}
			
			/// <summary>
			/// The parameterless constructor is the only way this reference creates a proxy.
			/// </summary>
			public virtual object CreateInstance() {
				object Result = new SystemProxy();
				return Result;
			}
		}
		
		/// <summary>
		/// Makes sure the Proxies unit type is initialised before SystemProxy is first used.
		/// </summary>
		static SystemProxy() {
			RuntimeHelpers.RunClassConstructor(typeof(Units.Proxies).TypeHandle);
		}
	}
}
