/*
 * Declares the unit class whose static constructor forces several other types' static initializers
 * to run, followed by plain data declarations. The declarations are small auto-layout structs that
 * group related fields, flag enums that pack type kinds into bit sets, ordinal element enums,
 * callback delegates, two internal contract interfaces and COM interop interfaces. The COM
 * interfaces come in pairs: one returns raw HRESULT codes and a same-GUID twin lets the runtime
 * turn failures into exceptions. No method here does more than trigger initialization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

#pragma warning disable CS1572, CS1573, CS1591, CS8981, BOR5011

namespace Elrevia.Vcl.Units
{
	public sealed partial class DwmApi
	{
		/// <summary>
		/// Runs the dependency types' static constructors in the listed order before this unit's
		/// own setup. RunClassConstructor does nothing for a type whose initializer has already
		/// run, so repeated or nested triggering is harmless.
		/// </summary>
		static DwmApi()
		{
			// Fully qualified because a bare System here would resolve to the root namespace, not
			// to the unit type.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(UxTheme).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			// Runs last so that every type above is already initialized when the unit's own setup
			// executes.
			InitializeUnit();
		}
		
		/// <summary>
		/// Its body does nothing, so the static constructor's only effect is forcing the listed
		/// initializers.
		/// </summary>
		internal static void InitializeUnit()
		{
		}
	}
}

namespace Elrevia.Vcl
{
	/// <summary>
	/// With LayoutKind.Auto the runtime may reorder fields, so this struct and the others like it
	/// cannot be marshaled to native code that expects a fixed layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct StringFrame
	{
		public string S;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ValueFrame
	{
		public object Value;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct InterfaceComponentFrame
	{
		/// <summary>
		/// Typed as object, so any reference can be stored here; the Component beside it is a
		/// separate field.
		/// </summary>
		public object Intf;
		public System.ComponentModel.Component Value;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct FixupListsFrame
	{
		/// <summary>
		/// Both references can point to the same list or be null; the struct never creates or frees
		/// lists.
		/// </summary>
		public TList FinishedList;
		public TList NotFinishedList;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct WriterFrame
	{
		public TWriter Writer;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct FilerFrame
	{
		public TFiler Filer;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct NameFrame
	{
		public string Name;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct DataModuleAncestorFrame
	{
		public TDataModule Ancestor;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ComponentInstanceFrame
	{
		public System.ComponentModel.Component Instance;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ResourceLookupFrame
	{
		/// <summary>
		/// ResName and BaseName are independent strings, and nothing here derives one from the
		/// other.
		/// </summary>
		public string BaseName;
		public System.Reflection.Assembly ResourceAssembly;
		public string ResName;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ObjectConvertFrame
	{
		/// <summary>
		/// Holds a reader and a writer side by side with an integer level and a flag. The struct
		/// enforces no range on NestingLevel.
		/// </summary>
		public int NestingLevel;
		public TWriter Writer;
		public bool UTF8Idents;
		public TReader Reader;
		public string ObjectName;
		public string PropName;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct TextConvertFrame
	{
		/// <summary>
		/// TokenStr is a plain copy field and is not kept in sync with Parser by anything in this
		/// struct.
		/// </summary>
		public TParser Parser;
		public TWriter Writer;
		public string TokenStr;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct BaseDateFrame
	{
		public TDateTime ABaseDate;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct IniSectionsFrame
	{
		public TStrings SubSections;
		public TStrings Strings;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct HelpViewerFrame
	{
		public int LastGoodViewer;
	}
	
	/// <summary>
	/// Each listed kind gets its own bit, rising from bit 0 in declaration order, so kinds combine
	/// with |. For example, tkInteger | tkFloat = 0x2 | 0x10 = 0x12. The 18 members need bits 0 to
	/// 17, which fits in uint.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementType(typeof(TTypeKind))]
	public enum TypeKindSet : uint
	{
		tkUnknown = 0x1,
		tkInteger = 0x2,
		tkChar = 0x4,
		tkEnumeration = 0x8,
		tkFloat = 0x10,
		tkString = 0x20,
		tkSet = 0x40,
		tkClass = 0x80,
		tkMethod = 0x100,
		tkWChar = 0x200,
		tkLString = 0x400,
		tkWString = 0x800,
		tkVariant = 0x1000,
		tkArray = 0x2000,
		tkRecord = 0x4000,
		tkInterface = 0x8000,
		tkInt64 = 0x10000,
		tkDynArray = 0x20000
	}
	
	/// <summary>
	/// Starts at tkMethod = 0x1, so its bits do not line up with TypeKindSet: tkMethod is 0x1 here
	/// but 0x100 there. A raw cast between the two sets gives the wrong kinds. The eight members
	/// fill the byte exactly, with tkInterface at 0x80.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementType(typeof(TTypeKind))]
	public enum MethodTypeKindSet : byte
	{
		tkMethod = 0x1,
		tkWChar = 0x2,
		tkLString = 0x4,
		tkWString = 0x8,
		tkVariant = 0x10,
		tkArray = 0x20,
		tkRecord = 0x40,
		tkInterface = 0x80
	}
	
	/// <summary>
	/// Uses the same bit values as TypeKindSet member for member, so a numeric cast between these
	/// two sets keeps the same kinds.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementType(typeof(TTypeKind))]
	public enum TypeKindFilterSet : uint
	{
		tkUnknown = 0x1,
		tkInteger = 0x2,
		tkChar = 0x4,
		tkEnumeration = 0x8,
		tkFloat = 0x10,
		tkString = 0x20,
		tkSet = 0x40,
		tkClass = 0x80,
		tkMethod = 0x100,
		tkWChar = 0x200,
		tkLString = 0x400,
		tkWString = 0x800,
		tkVariant = 0x1000,
		tkArray = 0x2000,
		tkRecord = 0x4000,
		tkInterface = 0x8000,
		tkInt64 = 0x10000,
		tkDynArray = 0x20000
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct PropPathFrame
	{
		/// <summary>
		/// AInstance must derive from MarshalByRefObject, and PropPath is kept as a raw string.
		/// </summary>
		public MarshalByRefObject AInstance;
		public string PropPath;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct PropInfoFrame
	{
		/// <summary>
		/// PropInfo is a MemberInfo, so it may hold a property, field or other member; nothing here
		/// restricts it.
		/// </summary>
		public MarshalByRefObject Instance;
		public System.Reflection.MemberInfo PropInfo;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ReadComponentFrame
	{
		/// <summary>
		/// SubComponents is an array reference that may be null; Component and Result are separate
		/// fields and can differ.
		/// </summary>
		public System.ComponentModel.Component[] SubComponents;
		public TFilerFlags Flags;
		public System.ComponentModel.Component Component;
		public string CompClass;
		public System.ComponentModel.Component Result;
		public string CompName;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct PropertyAncestorFrame
	{
		/// <summary>
		/// AncestorValid is a separate flag, so the other fields carry no built-in meaning of
		/// validity.
		/// </summary>
		public System.Reflection.MemberInfo PropInfo;
		public System.Type PropType;
		public MarshalByRefObject Instance;
		public bool AncestorValid;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct WritePropertyFrame
	{
		/// <summary>
		/// Instance is typed object, while Ancestor must be a MarshalByRefObject. Root,
		/// RootAncestor and LookupRoot are three independent component references.
		/// </summary>
		public object Instance;
		public System.Reflection.MemberInfo PropInfo;
		public bool AncestorValid;
		public MarshalByRefObject Ancestor;
		public System.ComponentModel.Component RootAncestor;
		public System.ComponentModel.Component Root;
		public TFindMethodNameEvent OnFindMethodName;
		public TWriter Writer;
		public System.ComponentModel.Component LookupRoot;
	}
	
	/// <summary>
	/// Values are consecutive positions starting at 0, not bit masks. Or-ing them mixes members:
	/// ssAlt | ssCtrl = 1 | 2 = 3, which is ssLeft. A set needs 1 &lt;&lt; value per element, so
	/// ssPen = 8 maps to bit 0x100.
	/// </summary>
	public enum ShiftStateElement : byte
	{
		ssShift = 0x0,
		ssAlt = 0x1,
		ssCtrl = 0x2,
		ssLeft = 0x3,
		ssRight = 0x4,
		ssMiddle = 0x5,
		ssDouble = 0x6,
		ssTouch = 0x7,
		ssPen = 0x8
	}
	
	public enum MaskDirectiveElement : byte
	{
		/// <summary>
		/// Positions 0 to 3, used as ordinals like the other Element enums.
		/// </summary>
		mdReverseDir = 0x0,
		mdUpperCase = 0x1,
		mdLowerCase = 0x2,
		mdLiteralChar = 0x3
	}
	
	/// <summary>
	/// Uses a uint base, unlike the byte-based element enums, with 13 members numbered 0 through
	/// 12.
	/// </summary>
	public enum OwnerDrawStateElement : uint
	{
		odSelected = 0x0,
		odGrayed = 0x1,
		odDisabled = 0x2,
		odChecked = 0x3,
		odFocused = 0x4,
		odDefault = 0x5,
		odHotLight = 0x6,
		odInactive = 0x7,
		odNoAccel = 0x8,
		odNoFocusRect = 0x9,
		odReserved1 = 0xA,
		odReserved2 = 0xB,
		odComboBoxEdit = 0xC
	}
	
	public enum StringsDefinedElement : byte
	{
		/// <summary>
		/// Five ordinals, 0 to 4, each naming one settable aspect.
		/// </summary>
		sdDelimiter = 0x0,
		sdQuoteChar = 0x1,
		sdNameValueSeparator = 0x2,
		sdLineBreak = 0x3,
		sdStrictDelimiter = 0x4
	}
	
	/// <summary>
	/// This delegate and the next share a signature but are distinct types, so one cannot be
	/// assigned to the other without wrapping.
	/// </summary>
	public delegate void AddDataModuleProc(TDataModule DataModule);
	
	public delegate void RemoveDataModuleProc(TDataModule DataModule);
	
	public enum ComponentStateElement : byte
	{
		/// <summary>
		/// Twelve ordinals, 0 to 11; shift by the value to build a mask, so csFixups = 7 becomes
		/// 0x80.
		/// </summary>
		csLoading = 0x0,
		csReading = 0x1,
		csWriting = 0x2,
		csDestroying = 0x3,
		csDesigning = 0x4,
		csAncestor = 0x5,
		csUpdating = 0x6,
		csFixups = 0x7,
		csFreeNotification = 0x8,
		csInline = 0x9,
		csDesignInstance = 0xA,
		csNotificationSent = 0xB
	}
	
	/// <summary>
	/// Takes only the sender object and returns nothing.
	/// </summary>
	public delegate void SenderNotifyProc(object Sender);
	
	public enum ComponentStyleElement : byte
	{
		/// <summary>
		/// Four ordinals, 0 to 3.
		/// </summary>
		csInheritable = 0x0,
		csCheckPropAvail = 0x1,
		csSubComponent = 0x2,
		csTransient = 0x3
	}
	
	/// <summary>
	/// Receives the exception object and returns nothing.
	/// </summary>
	public delegate void ExceptionProc(System.Exception E);
	
	public enum ReplaceFlagElement : byte
	{
		/// <summary>
		/// Two ordinals: rfReplaceAll = 0 and rfIgnoreCase = 1, so as mask bits they are 0x1 and
		/// 0x2.
		/// </summary>
		rfReplaceAll = 0x0,
		rfIgnoreCase = 0x1
	}
	
	/// <summary>
	/// Declares both set_Name and SetName with the same parameter, so an implementer must supply
	/// each one separately. The Validate members take the component being checked, and
	/// ValidateRename also takes the old and new names.
	/// </summary>
	[ComVisible(false)]
	[CLSCompliant(false)]
	public interface IComponentInternals
	{
		void set_Name([In][TComponentName] string NewName);
		bool UpdateAction(TBasicAction Action);
		void SetParentComponent(System.ComponentModel.Component Value);
		bool HasParent();
		System.ComponentModel.Component GetParentComponent();
		bool ExecuteAction(TBasicAction Action);
		void WriteState(TWriter Writer);
		void ValidateInsert(System.ComponentModel.Component AComponent);
		void ValidateContainer(System.ComponentModel.Component AComponent);
		void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName);
		void Updated();
		void Updating();
		void SetChildOrder(System.ComponentModel.Component Child, int Order);
		void SetName([In][TComponentName] string NewName);
		void ReadState(TReader Reader);
		void PaletteCreated();
		void Notification(System.ComponentModel.Component AComponent, TOperation Operation);
		void Loaded();
		System.ComponentModel.Component GetChildParent();
		System.ComponentModel.Component GetChildOwner();
		void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root);
	}
	
	[ComVisible(false)]
	[CLSCompliant(false)]
	public interface IPersistentInternals
	{
		/// <summary>
		/// Assign pulls state from Source, while AssignTo pushes state into Dest, so an
		/// implementation supplies both directions.
		/// </summary>
		IDesignerNotify GetRootDesigner();
		string GetNamePath();
		void Assign(MarshalByRefObject Source);
		MarshalByRefObject GetOwner();
		void DefineProperties(TFiler Filer);
		void AssignTo(MarshalByRefObject Dest);
	}
	
	/// <summary>
	/// A native callback signature in which the window handle and the two int parameters come
	/// through unchanged. The delegate must stay referenced for as long as native code may call it,
	/// or the garbage collector can reclaim it.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Cpl")]
	public delegate int APPLET_PROC([THandle] nint hwndCPl, uint uMsg, int lParam1, int lParam2);
	
	[TUnitName("Elrevia.Vcl.ShlObj")]
	public delegate int BFFCALLBACK([THandle] nint Wnd, uint uMsg, [THandle] nint lParam, [THandle] nint lpData);
	
	[TUnitName("Elrevia.Vcl.UxTheme")]
	public delegate int DTT_CALLBACK_PROC([THandle] nint hdc, nint pszText, int cchText, nint prc, uint dwFlags, [THandle] nint lParam);
	
	[TUnitName("Elrevia.Vcl.WinInet")]
	public delegate LongBool GOPHER_ATTRIBUTE_ENUMERATOR(GOPHER_ATTRIBUTE_TYPE lpAttributeInfo, uint dwError);
	
	/// <summary>
	/// PreserveSig variant: each method returns the HRESULT as an int, so failures come back as
	/// values that the caller must check.
	/// </summary>
	[ComImport]
	[Guid("0C733A8C-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IAccessor
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int AddRefAccessor(uint HACCESSOR, nint pcRefCount);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int CreateAccessor(uint dwAccessorFlags, uint cBindings, [In]DBBINDING[] rgBindings, uint cbRowSize, ref uint phAccessor, nint rgStatus);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetBindings(uint HACCESSOR, nint pdwAccessorFlags, ref uint pcBindings, out nint prgBindings);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int ReleaseAccessor(uint HACCESSOR, nint pcRefCount);
	}
	
	/// <summary>
	/// Shares the GUID and method order of IAccessor, so the same COM object can be cast to either
	/// one. Without PreserveSig, a failing HRESULT is raised as an exception instead of being
	/// returned.
	/// </summary>
	[ComImport]
	[Guid("0C733A8C-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IAccessorSC
	{
		void AddRefAccessor(uint HACCESSOR, nint pcRefCount);
		void CreateAccessor(uint dwAccessorFlags, uint cBindings, [In]DBBINDING[] rgBindings, uint cbRowSize, ref uint phAccessor, nint rgStatus);
		void GetBindings(uint HACCESSOR, nint pdwAccessorFlags, ref uint pcBindings, out nint prgBindings);
		void ReleaseAccessor(uint HACCESSOR, nint pcRefCount);
	}
	
	/// <summary>
	/// COM calls go through vtable slots in declaration order, so reordering or removing members
	/// here misroutes every later call.
	/// </summary>
	[ComImport]
	[Guid("51AAE3E0-7486-11cf-A0C2-00AA0062BE57")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IActiveDesigner
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetRuntimeClassID(ref System.Guid clsid);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetRuntimeMiscStatusFlags(ref uint dwMiscFlags);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int QueryPersistenceInterface([MarshalAs(UnmanagedType.LPStruct)]System.Guid iid);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int SaveRuntimeState([MarshalAs(UnmanagedType.LPStruct)]System.Guid iidItf, [MarshalAs(UnmanagedType.LPStruct)]System.Guid iidObj, [MarshalAs(UnmanagedType.IUnknown)]object Obj);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetExtensibilityObject([MarshalAs(UnmanagedType.IDispatch)]ref object ppvObjOut);
	}
	
	/// <summary>
	/// Each method returns its HRESULT directly. The dwReserved parameters are passed through to
	/// the callee as given.
	/// </summary>
	[ComImport]
	[Guid("F490EB00-1240-11D1-9888-006097DEACF9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IActiveDesktop
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int ApplyChanges(uint dwFlags);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetWallpaper(StringBuilder pwszWallpaper, uint cchWallpaper, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int SetWallpaper(string pwszWallpaper, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetWallpaperOptions(ref _tagWALLPAPEROPT pwpo, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int SetWallpaperOptions(ref _tagWALLPAPEROPT pwpo, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetPattern(StringBuilder pwszPattern, uint cchPattern, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int SetPattern(string pwszPattern, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetDesktopItemOptions(ref _tagCOMPONENTSOPT pco, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int SetDesktopItemOptions(ref _tagCOMPONENTSOPT pco, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int AddDesktopItem(ref _tagCOMPONENT pcomp, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int AddDesktopItemWithUI([THandle] nint hwnd, ref _tagCOMPONENT pcomp, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int ModifyDesktopItem(ref _tagCOMPONENT pcomp, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int RemoveDesktopItem(ref _tagCOMPONENT pcomp, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetDesktopItemCount(ref int lpiCount, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetDesktopItem(int nComponent, ref _tagCOMPONENT pcomp, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetDesktopItemByID([THandle] nint dwID, ref _tagCOMPONENT pcomp, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GenerateDesktopItemHtml(string pwszFileName, ref _tagCOMPONENT pcomp, uint dwReserved);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int AddUrl([THandle] nint hwnd, string pszSource, ref _tagCOMPONENT pcomp, uint dwFlags);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int GetDesktopItemBySource(string pwszSource, ref _tagCOMPONENT pcomp, uint dwReserved);
	}
	
	/// <summary>
	/// All five methods are PreserveSig with void returns, so no HRESULT is checked or turned into
	/// an exception.
	/// </summary>
	[ComImport]
	[Guid("0000010F-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IAdviseSink
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnDataChange([In]ref tagFORMATETC formatetc, [In]ref tagSTGMEDIUM stgmed);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnViewChange(int dwAspect, int lindex);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnRename([In][MarshalAs(UnmanagedType.Interface)]IMoniker mk);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnSave();
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnClose();
	}
	
	/// <summary>
	/// Does not derive from IAdviseSink; it repeats those five methods first, in the same order, so
	/// their vtable slots line up before the added member.
	/// </summary>
	[ComImport]
	[Guid("00000125-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IAdviseSink2
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnDataChange([In]ref tagFORMATETC formatetc, [In]ref tagSTGMEDIUM stgmed);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnViewChange(int dwAspect, int lindex);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnRename([In][MarshalAs(UnmanagedType.Interface)]IMoniker mk);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnSave();
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void OnClose();
		/// <summary>
		/// Declared after the five repeated methods, so it occupies the sixth slot of this
		/// interface's vtable.
		/// </summary>
		void OnLinkSrcChange([In][MarshalAs(UnmanagedType.Interface)]IMoniker mk);
	}
	
	[ComImport]
	[Guid("0C733AA6-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IAlterIndex
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int AlterIndex(ref DBID pTableID, ref DBID pIndexID, nint pNewIndexId, uint cPropertySets, nint rgPropertySet);
	}
	
	/// <summary>
	/// Same GUID as IAlterIndex; errors surface as exceptions rather than return codes.
	/// </summary>
	[ComImport]
	[Guid("0C733AA6-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IAlterIndexSC
	{
		/// <summary>
		/// The new index ID and the property sets are raw pointers, so zero can be passed for
		/// either.
		/// </summary>
		void AlterIndex(ref DBID pTableID, ref DBID pIndexID, nint pNewIndexId, uint cPropertySets, nint rgPropertySet);
	}
	
	[ComImport]
	[Guid("0C733AA5-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IAlterTable
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int AlterColumn(ref DBID pTableID, ref DBID pColumnID, uint ColumnDescFlags, ref DBCOLUMNDESC pColumnDesc);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int AlterTable(ref DBID pTableID, nint pNewTableId, uint cPropertySets, nint rgPropertySets);
	}
	
	/// <summary>
	/// Keeps AlterColumn before AlterTable, matching IAlterTable so that both views address the
	/// same slots.
	/// </summary>
	[ComImport]
	[Guid("0C733AA5-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IAlterTableSC
	{
		void AlterColumn(ref DBID pTableID, ref DBID pColumnID, uint ColumnDescFlags, ref DBCOLUMNDESC pColumnDesc);
		void AlterTable(ref DBID pTableID, nint pNewTableId, uint cPropertySets, nint rgPropertySets);
	}
	
	[ComImport]
	[Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.UrlMon")]
	public interface IAuthenticate
	{
		/// <summary>
		/// All three arguments are ref, so the callee can return a window handle, a user name and a
		/// password through them. The names are marshaled as wide-character strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int Authenticate([THandle] ref nint hwnd, [MarshalAs(UnmanagedType.LPWStr)]ref string szUserName, [MarshalAs(UnmanagedType.LPWStr)]ref string szPassWord);
	}
	
	[ComImport]
	[Guid("00BB2762-6A77-11D0-A535-00C04FD7D062")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IAutoComplete
	{
		/// <summary>
		/// The two trailing strings are passed as raw pointers, so a caller can send zero or a
		/// buffer it allocated and must free itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int Init([THandle] nint hwndEdit, IEnumString punkACL, nint pwszRegKeyPath, nint pwszQuickComplete);
		/// <summary>
		/// Takes a LongBool rather than bool, so the flag is passed in the width that the parameter
		/// type defines.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return:HRESULT]
		int Enable(LongBool fEnable);
	}
}
