using System;
using System.Collections;
using Elrevia.Studio;
using Elrevia.Studio.ToolsAPI;
namespace Elrevia.Delphi
{
	internal enum RangeBits
	{
		RB_SHORTINT     = 0x0001,
		RB_BYTE         = 0x0002,
		RB_INT          = 0x0004,
		RB_WORD         = 0x0008,
		RB_LONGINT      = 0x0010,
		RB_ULONGINT     = 0x0020,
		RB_INT64        = 0x0040,
		RB_UINT64       = 0x0080,
		RB_NATIVEINT    = 0x0100,
		RB_NATIVEUINT   = 0x0200,
		/// <summary>
		/// Zero, so combining it with other bits adds nothing and testing for it with a bitwise AND
		/// is always false.
		/// </summary>
		RB_INTMAX       = 0,

		/// <summary>
		/// Leaves out RB_NATIVEUINT (0x200), so the mask is 0x1FF and a native unsigned bit alone
		/// falls outside it.
		/// </summary>
		rangeBits       = RB_UINT64|RB_INT64|RB_ULONGINT|RB_LONGINT|RB_WORD|RB_INT|RB_BYTE|RB_SHORTINT|RB_NATIVEINT,

		R_INTMAX        = 0,
		R_NATIVEINT     = RB_NATIVEINT, // Pointer size int
		R_NATIVEUINT    = RB_NATIVEUINT, // Pointer size uint
		R_NATIVE        = RB_NATIVEINT|RB_NATIVEUINT,  // Pointer size int/uint
		R_UINT64        = RB_UINT64, // 64bit uint
		R_INT64         = RB_INT64,  // 64bit int
		R_LONGINT       = RB_INT64|RB_LONGINT, // 32bit int
		/// <summary>
		/// R_UINT64 and R_INT64 are single bits, so this evaluates to 0x20|0x80|0x40 = 0xE0.
		/// </summary>
		R_ULONGINT      = RB_ULONGINT|R_UINT64|R_INT64, // 32bit uint
		R_LONGRANGE     = R_INT64|R_LONGINT|R_ULONGINT, // 32/64 bit int/uint
		R_INT           = R_LONGINT|RB_INT, // system int, sign don't care
		R_WORD          = RB_WORD|R_LONGRANGE, // system uint, sign don't care
		/// <summary>
		/// Expands to 0x01|0x04|0x40|0x10 = 0x55.
		/// </summary>
		R_SHORTINT      = RB_SHORTINT|R_INT, // 8 bit int
		/// <summary>
		/// Expands to RB_BYTE|RB_INT|RB_WORD|RB_INT64|RB_LONGINT|RB_ULONGINT|RB_UINT64 = 0xFE:
		/// every range except shortint and native ones.
		/// </summary>
		R_BYTE          = RB_BYTE|RB_INT|R_WORD, // 8 bit uint
		R_WORDRANGE     = R_WORD|RB_INT, // 16 bit boolean (WordBool)
		R_BOOLEAN       = R_BYTE|RB_SHORTINT // 8 bit boolean
	}

	/// <summary>
	/// Values are fixed explicitly and returned by GetSymbolKind, so keep them stable when adding
	/// kinds.
	/// </summary>
	public enum SymKind
	{
		SY_VAR          = 0,
		SY_PAR          = 1,
		SY_VARPAR       = 2,
		SY_TYPEPAR      = 3,
		SY_RESPTR       = 4,
		SY_CONSTPAR     = 5,
		SY_OUTPAR       = 6,
		SY_ONVAR        = 7,
		SY_SELF         = 8,
		SY_THREADVAR    = 9,
		SY_CONST        = 10,
		SY_PROC         = 11,
		SY_FORWPROC     = 12,
		SY_EXTERNALPROC = 13,
		SY_STANDARDPROC = 14,
		SY_FIELD        = 15,
		SY_METHOD       = 16,
		SY_CONSTRUCTOR  = 17,
		SY_DESTRUCTOR   = 18,
		SY_PROPERTY     = 19,
		SY_TYPE         = 20,
		SY_PARAMTYPE    = 21,
		SY_LABEL        = 22,
		SY_RESSTRING    = 23,
		SY_NAMESPACE    = 24,
		SY_COMPILER     = 25
	}

	/// <summary>
	/// Some bits are shared: SF_OUTPAR and SF_PROPACCESSOR are both 0x0080, so a set bit cannot
	/// tell them apart without the symbol kind.
	/// </summary>
	[FlagsAttribute]
	public enum SymFlags
	{
		SF_NONE             = 0,
		SF_VALUE            = 0x0001,
		SF_ASSIGNABLE       = 0x0002,
		SF_CONST            = 0x0004,
		SF_REFERENCED       = 0x0008,
		SF_ASSIGNED         = 0x0010,
		SF_INTERFACED_IMPL  = 0x0100,  // implements an interface's member
		SF_INTERFACED       = 0x0040,
		SF_OUTPAR           = 0x0080,
		SF_OVERRIDE         = 0x0020,
		SF_PROPACCESSOR     = 0x0080,
		SF_COPY             = 0x0200,
		SF_ERROR            = 0x0400,
		SF_COMPILER         = 0x0800,
		SF_PROPERTY_WITH_PARAMS = (1 <<  12),  // The propert symbol has fieldargs or argtypelistargs
		SF_PROPERTY_CANREAD     = (1 <<  13),  // The propert symbol has a read specifier
		SF_PROPERTY_CANWRITE    = (1 <<  14),  // The propert symbol has a write specifier
		SF_INITIALIZED          = 0x00100000,   // var or field is initialized in source, exclude from compiler implicit initializaton for managed types.
        SF_METHODREF            = 0x01000000,  // Type is a method pointer
        SF_PROPARRAY            = 0x2000000      // Property is an array property
	} ;

	/// <summary>
	/// Order sets each member's value; inserting a member shifts every value after it.
	/// </summary>
	public enum TypeForm
	{
		TF_VOID         ,  //  // no return type
		TF_BOOL         ,  // boolean
		TF_CHAR         ,  // character
		TF_WCHAR        ,  // wide character
		TF_ENUM         ,  // enumeration
		TF_INT          ,  // bounded by one machine word
		TF_POINTER      ,  // pointer
		TF_INSTANCE     ,  // object/record
		TF_FRAGMENT     ,  // object/record fragment
		TF_CLASSREF     ,  // class-of reference
		TF_PROCEDURE    ,  // procedure/function/method,
		TF_LONG         ,  // bounded by two machine words
		TF_REAL         ,  // floating point number
		TF_SET          ,  // a set
		TF_STRING       ,  // deprecated! just for windows 8bit char  string
		TF_LSTRING      ,  // deprecated! just for windows 8bit char  string
		TF_WSTRING      ,  // deprecated! just for windows 16bit char string
		TF_USTRING      ,  // new um16 string type.
		TF_INTERFACE    ,  // an interface
		TF_DISPINTERFACE,  // the interface part of a dispinterface
		TF_ARRAY        ,  // an array
		TF_RECORD       ,  // record or object
		TF_OBJECT       ,  // meta-object
		TF_VARIANT      ,  // variant
		TF_FILE         ,  // OS stream (compiler type only)
		TF_TEXT         ,  // OS text stream (compiler type only)
		TF_HELPER       ,
        TF_GENPARAM,       // .NET generics type param
        TF_GENINST,        // .NET generics instance
		TF_NAMESPACE    ,  // a namespace
		/// <summary>
		/// Count of the forms above; keep it last so it stays equal to the number of real forms.
		/// </summary>
		typeForms
	}

    public enum RealSubType
    {
        RST_REAL       = 0,
        RST_SINGLE     = 1,
        RST_DOUBLE     = 2,
        RST_EXTENDED   = 3,
        RST_COMP       = 4,
        RST_CURRENCY   = 5
    }

    internal enum ProcCallingConvention
	{
		CV_ILCODE       = 0,
		CV_REGISTER     = 1,
		CV_CDECL        = 2,
		CV_PASCAL       = 3,
		CV_STDCALL      = 4,
		CV_SAFECALL     = 5,
		CV_WINAPI       = 6
	}

	/// <summary>
	/// PF_TYPEOF through PF_PROPERTY are not single bits (0x03000000 = 0x02000000|0x01000000), so
	/// read them by masking the high byte and comparing, not by bitwise AND.
	/// </summary>
	[FlagsAttribute]
	public enum ProcFlags
	{
		/// <summary>
		/// Zero, so a bitwise test for it is always false; check for equality to zero instead.
		/// </summary>
		PF_NORMAL       = 0, // must not be used in combination with other flags
		PF_CLASSMETHOD  = 0x0001,
		PF_FUNC         = 0x0002,
		PF_METHOD       = 0x0004,
		PF_ABSTRACT     = 0x0020,
		PF_SELFPARAM    = 0x0040,
		PF_CONSTRUCTOR  = 0x0080,
		PF_DESTRUCTOR   = 0x0100,
		PF_OVERLOAD     = 0x0800,
		PF_INT64        = 0x1000,  // a standard procedure's Int64 overload
		PF_USERPARAM    = 0x2000,  // a standard procedure whose parameter is a type or any value
		PF_MSILREF      = 0x4000,  // a standard procedure of .NET only that returns a reference
		PF_FINAL        = 0x00040000,
		PF_BREAK        = 0x00080000,
		PF_CONTINUE     = 0x00100000,
		PF_EXIT         = 0x00200000,
		PF_OPERATOR     = 0x00800000,
		PF_TYPEOF       = 0x02000000,
		PF_EXCLUDE      = 0x03000000,
		PF_INCLUDE      = 0x04000000,
		PF_ASSIGNED     = 0x05000000,
		PF_PROPERTY     = 0x06000000,
	}
	internal enum MethodKind
	{
		Method          = 0,
		ClassMethod     = 1,
		ClassOperator   = 2,
		ClassConstructor= 3,
		ClassDestructor = 4,
	}

    public delegate void UnitFreedEvent(IntPtr unit);

    internal delegate object StdProcEvent(Node parameters);

    /// <summary>
    /// Symbols, units and types are passed as IntPtr handles; the interface gives no ownership, so
    /// callers should hold them only while the unit lives.
    /// </summary>
    internal interface ICompileInformation
    {
        Studio.Location LocationFromOffset(int fileIndex, int offset);
		IntPtr GetSymbolFromScope(string symbolName, IntPtr scopeSymbol);
		IntPtr GetUnitSymbol(IntPtr unit);
		IntPtr GetSymbolFromUnit(IntPtr unit, string symbolName);
		IntPtr GetTypeSymbol(IntPtr symbol);
		IntPtr GetTypeFromSymbol(IntPtr symbol);
		TypeForm GetSymbolTypeKind(IntPtr symbol);
        TypeForm BrowserGetTypeCodeType(IntPtr type);
		SymKind GetSymbolKind(IntPtr symbol);
		SymFlags GetSymbolFlags(IntPtr symbol);
		string GetSymbolTypeName(IntPtr symbol);
		string GetSymbolTypeUnitName(IntPtr symbol);
		IntPtr GetUnit(string unitName);
		IntPtr GetClassRefType(IntPtr typeRef);

        SymbolVisibility GetSymbolVisibility(IntPtr symbol);

		object GetSymbolValue(IntPtr symbol);
		IntPtr[] BrowserGetSymbolsFromUnit(IntPtr unit);
		IntPtr[] BrowserGetSymbolsFromScope(IntPtr scope);
        IntPtr[] BrowserGetClassTypeParams(IntPtr scope);
        IntPtr[] GetSymbolOverloads(IntPtr scope, IntPtr symbol);
        IntPtr[] GetParameterSymbols(IntPtr scope);
		string GetParameterDefaultValue(IntPtr procSym, IntPtr parSym);
        IntPtr GetResultType(IntPtr symbol);
        IntPtr GetResultTypeType(IntPtr symbol);

        IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

		/*
		semantic operations
		*/
		IntPtr GetInheritedScope(IntPtr symbol);
		IntPtr[] GetClassHelpers(IntPtr unit);
		IntPtr[] GetImplementedInterfaces(IntPtr symbol);
		IntPtr GetArrayIndexTypeFromSym(IntPtr arraySymbol);
		IntPtr GetPointedType(IntPtr pointerSymbol);
		IntPtr GetDefaultProperty(IntPtr obj);

        Compiler CompilerAccess { get; }

		/*
		source operations
		 */
		string GetSymbolText(IntPtr symbol);

        /// <summary>
        /// Pair every Lock with UnLock, including on exceptions, or later callers wait.
        /// </summary>
        void Lock();
        void UnLock();

        bool DebuggerRunning { get; }

        /// <summary>
        /// Exposes notice of unit release so holders of IntPtr handles into that unit can drop
        /// them.
        /// </summary>
        UnitFreeHooker UnitFreeHooker { get; }

        string GetAssemblyLocation(IntPtr unit);
	}

	/// <summary>
	/// Project-level data that symbol queries need but the compiler interface does not carry.
	/// </summary>
	internal interface IProjectInformation
	{
		Unit UseUnit(CompiledNode un, string unitName);
		string FileNameFromKey(int fileIndex);

		// Borrow the SystemUnit from CodeManager and expose this way to 
		// consumers
		SystemUnit SystemUnit { get; }
		Unit[] GetImplicitUnits(bool isPacakge);
		IOTAProject Project { get; }

        void UpdateSourceUnitType(SourceUnitType unitType);

        System.Collections.IEnumerable RequiredProjects { get; }

        bool CanShowErrors { get; }
	}

    /// <summary>
    /// fileMarker identifies the file and offset the position within it, matching
    /// LocationFromOffset's arguments.
    /// </summary>
    public interface ISourceRecorder
    {
        void RecordLine(int fileMarker, int offset);
    }

	internal interface IErrorNode
	{
        void RecordFreeNodes(IList freeNodes);
	}
}
