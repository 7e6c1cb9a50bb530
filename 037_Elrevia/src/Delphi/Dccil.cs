/*
 * Declares the managed side of calls into the native dcc71il.dll and one call into
 * delphidotnetide71.bpl. The enums must keep the numeric values the native code expects.
 * CompOptions and KibitzResult must keep field order, types and marshaling sizes that match native
 * memory layout. KibitzCompiler takes the options and a unit name/file pair by reference and fills
 * a KibitzResult. The Browser functions work on opaque IntPtr handles: find a unit or symbol
 * first, then query its flags, type code, children or declaration text.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
    internal partial class Dccil
    {

        #region Options Enums

        /// <summary>
        /// Bit flags combined with |. Bit 0 is unused and the lowest member bit is 0x2, so for
        /// example BO_BUILD | BO_HINT | BO_WARN is 0x70.
        /// </summary>
        [ FlagsAttribute ]
        internal enum BasicOptions : int
        {
            BO_NONE = 0x00000000,
            BO_UNITS_TO_DISK = 0x00000002,
            BO_PRGS_TO_DISK = 0x00000004,
            BO_LINK_DLL = 0x00000008,
            BO_BUILD = 0x00000010,
            BO_HINT = 0x00000020,
            BO_WARN = 0x00000040,
            BO_8_DOT_3 = 0x00000080
        }

        /// <summary>
        /// Also single bits starting at 0x2; for example AO_OUTPUT_HPP | AO_OUTPUT_DOC is 0x12.
        /// </summary>
        [ FlagsAttribute ]
        internal enum AdvancedOptions : int
        {
            AO_NONE = 0x00000000,
            AO_OUTPUT_HPP = 0x00000002,
            AO_REAL_COMPAT = 0x00000004,
            AO_OUTPUT_RSM = 0x00000008,
            AO_OUTPUT_DOC = 0x00000010,
            AO_OUTPUT_DRC = 0x00000020,
            AO_BCB = 0x00000040
        }

        /// <summary>
        /// Bits 0x2 to 0x8; all three together make 0xE.
        /// </summary>
        [ FlagsAttribute ]
        internal enum DiagnosticOptions : int
        {
            DO_NONE = 0x00000000,
            DO_AST = 0x00000002,
            DO_SYM = 0x00000004,
            DO_DEPENDS = 0x00000008
        }

        /// <summary>
        /// Single-bit flags; for example CO_UNSAFE | CO_UNMANAGED is 0x48.
        /// </summary>
        [ FlagsAttribute ]
        internal enum CodegenOptions : int
        {
            CO_NONE = 0x00000000,
            CO_PIC = 0x00000002,
            CO_NOX86STUB = 0x00000004,
            CO_UNSAFE = 0x00000008,
            CO_64BIT = 0x00000010,
            CO_NO_FINITEFLOAT = 0x00000020,
            CO_UNMANAGED = 0x00000040
        }

        /// <summary>
        /// Although marked Flags, the members are consecutive numbers, not separate bits. SO_KIBITZ
        /// (3) has the same bits as SO_SYNTAXCHECK | SO_FINDERROR, so a value is best compared with
        /// == rather than tested with HasFlag.
        /// </summary>
        [ FlagsAttribute ]
        internal enum ScannerOverride : int
        {
            SO_NONE = 0,
            SO_SYNTAXCHECK = 1,
            SO_FINDERROR = 2,
            SO_KIBITZ = 3
        }

        /// <summary>
        /// Single bits from 0x2 to 0x10; DBI_CODE | DBI_NAMESPACE is 0xA.
        /// </summary>
        [ FlagsAttribute ]
        internal enum DebugInfo : int
        {
            DBI_NONE = 0x00000000,
            DBI_CODE = 0x00000002,
            DBI_PROFILE = 0x00000004,
            DBI_NAMESPACE = 0x00000008,
            DBI_COVERAGE = 0x00000010
        }

        /// <summary>
        /// OO_OBJMASK (0x3) covers exactly OO_C and OO_CPP. So (value &amp; OO_OBJMASK) extracts
        /// the object-format bits: OO_CPP | OO_EXPORT_ALL (0x12) masked gives 0x2.
        /// </summary>
        [ FlagsAttribute ]
        internal enum ObjOptions : int
        {
            OO_NONE = 0x00000000,
            OO_C = 0x00000001,
            OO_CPP = 0x00000002,
            OO_NAMESPACE = 0x00000004,
            OO_VIRDEF = 0x00000008,
            OO_EXPORT_ALL = 0x00000010,
            OO_OBJMASK = 0x00000003
        }

        /// <summary>
        /// PC_DEFAULT is 0, so it means no other bit is set; it is not a bit that can be tested.
        /// PC_DESIGNONLY | PC_DUPLICATEENABLE is 10.
        /// </summary>
        [ FlagsAttribute ]
        internal enum PackageControl : int
        {
            PC_DEFAULT = 0,
            PC_NEVERBUILD = 1,
            PC_DESIGNONLY = 2,
            PC_RUNONLY = 4,
            PC_DUPLICATEENABLE = 8
        }

        /// <summary>
        /// This enum and the ones after it carry no Flags attribute and use consecutive integers,
        /// so each is a single choice rather than a combination of bits.
        /// </summary>
        internal enum AllowVarSetter : int
        {
            VS_OFF = 0,
            VS_ON = 1
        }
        internal enum Target : int
        {
            TARGET_CONSOLE = 0,
            TARGET_GUI = 1
        }
        internal enum MapFile : int
        {
            MAP_NONE = 0,
            MAP_SEGMENTS = 1,
            MAP_PUBLICS = 2,
            MAP_DETAILED = 3
        }

        /// <summary>
        /// ExtensionInfo and PrefixInfo share the same 0/1/2 pattern. They back the extensionInfo
        /// and prefixInfo fields of CompOptions.
        /// </summary>
        internal enum ExtensionInfo : int
        {
            EI_NONE = 0,
            EI_CMDLINE = 1,
            EI_DIRECTIVE = 2
        }

        internal enum PrefixInfo : int
        {
            XI_NONE = 0,
            XI_CMDLINE = 1,
            XI_DIRECTIVE = 2
        }


        #endregion

        #region CompOptions

        /*Big Map---------------------------------------------*/
        [  StructLayout( LayoutKind.Sequential, Pack=8, CharSet=CharSet.Ansi )]
        internal struct CompOptions
        {
                     /// <summary>
                     /// Sequential layout with 8-byte packing means field order, types and
                     /// MarshalAs sizes fix every native byte offset. Inserting, removing,
                     /// reordering or resizing a field moves every later field. The struct is
                     /// passed by ref to KibitzCompiler.
                     /// </summary>
                     private Int64 fileInfo;
                      /// <summary>
                      /// ByValArray with U2 stores the characters inline as 16-bit units, 26 of
                      /// them here, which is 52 bytes. The marshaler rejects an embedded array
                      /// whose length differs from SizeConst, so the managed array must have
                      /// exactly that many elements.
                      /// </summary>
                      [MarshalAs(UnmanagedType.ByValArray,SizeConst=26,ArraySubType=UnmanagedType.U2)]
            private char[] com_prefix;
                     /// <summary>
                     /// Enum fields marshal as their int base type, so each of these eight takes 4
                     /// bytes.
                     /// </summary>
                     private BasicOptions basicOptions;
                     private AdvancedOptions advancedOptions;
                     private DiagnosticOptions  /*DiagnosticOptions*/ diagnosticOptions;
                     private CodegenOptions codegenOptions;
                     private ScannerOverride  /*ScannerOverride*/ scannerOverride;
                     private DebugInfo debugInfo;
                     private ObjOptions  /*ObjOptions*/ objOptions;
                     private PackageControl packageControl;
                      /// <summary>
                      /// Offset example: fileInfo takes bytes 0 to 7, com_prefix 8 to 59, and the
                      /// eight enum ints 60 to 91. This UInt64 needs 8-byte alignment, so it starts
                      /// at 96 after 4 bytes of padding.
                      /// </summary>
                      private UInt64 codeBase;
            private UInt64 realcodeBase;
                     private Int64 stackSize;
                      private UInt64 fileAlign;
                      private AllowVarSetter allowVarSetter;
                     private Int64 extVarLimit;
                    private Int64 warnChk;
                     private Target target;
                     private MapFile mapfile;
                     /// <summary>
                     /// Each 260-element U2 buffer like this one is 520 bytes inline.
                     /// </summary>
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] debFile;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] outputPath;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] sourcePath;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] scartchDir;
                     /// <summary>
                     /// LPStr fields are not inline. Each is a pointer to an ANSI copy made for the
                     /// call, so the field is pointer-sized and a null string goes out as a null
                     /// pointer.
                     /// </summary>
                     [MarshalAs(UnmanagedType.LPStr)]
            private string resPath;
                     [MarshalAs(UnmanagedType.LPStr)]
            private string unitAliases;
                     [MarshalAs(UnmanagedType.LPStr)]
            private string moduleExcludePath;
                     [MarshalAs(UnmanagedType.LPStr)]
            private string namespaces;
                     [MarshalAs(UnmanagedType.LPStr)]
             private string forcedUsings;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] builtInPath;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] lookupPath;
                     [MarshalAs(UnmanagedType.LPStr)]
            private string uProjName;
                     private ExtensionInfo extensionInfo;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=261,ArraySubType=UnmanagedType.U2)]
            private char[] extPath;
            private char[] enumCS;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] extension;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] outExtension;
                     /// <summary>
                     /// Another 8-byte field, so padding before it depends on the size of the
                     /// fields before it, which includes pointer-sized LPStr fields whose size
                     /// differs between 32- and 64-bit processes.
                     /// </summary>
                     private UInt64 minGranularity;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] projectResFile;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] productVersion;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=260,ArraySubType=UnmanagedType.U2)]
            private char[] dumpParseDir;
                     [MarshalAs(UnmanagedType.LPStr)]
            private string manifestFile;
                     /// <summary>
                     /// Takes 51 U2 elements (102 bytes) in the layout like any other inline array.
                     /// Removing it would shift prefixInfo and every later buffer.
                     /// </summary>
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=51,ArraySubType=UnmanagedType.U2)]
            private char[] pad;
                     private PrefixInfo prefixInfo;
                     /// <summary>
                     /// The five trailing buffers are 256 U2 elements each, 512 bytes apiece, so
                     /// any text stored in them has to fit in 256 elements.
                     /// </summary>
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] fullProjName;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] namespacePrefix;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] exeNameSpace;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] simpleClass;
                     [MarshalAs(UnmanagedType.ByValArray,SizeConst=256,ArraySubType=UnmanagedType.U2)]
            private char[] globalClass;
        }

        #endregion  // CompOptions

        #region Kibitz Stuff

    /// <summary>
    /// Pack=1 removes all padding, so each field starts right after the previous one. For example
    /// kind is one byte, so unit starts at offset 1. The native definition must be byte-packed the
    /// same way.
    /// </summary>
    [ StructLayout( LayoutKind.Sequential, Pack = 1 )]
    internal struct KibitzResult
	{
		public byte kind;
		public IntPtr unit;

		public int       scopeCnt;
		/// <summary>
		/// Holds 20 pointer-sized handles inline: 80 bytes in a 32-bit process, 160 in a 64-bit
		/// one.
		/// </summary>
		[
			MarshalAs( UnmanagedType.ByValArray , SizeConst = 20)
		]
		public IntPtr[] scopeList;

		public IntPtr    proc;
		public IntPtr    formalArg;
		public int       procCnt;
		public int       formalInx;
		public IntPtr    argList;
		public IntPtr    selfType;

		public uint      validTypes;
		public IntPtr    validType;
		public byte      validToken;
		public int       validTokens;

		/// <summary>
		/// Embedded inline as three shorts, 6 bytes under Pack=1.
		/// </summary>
		public KibitzPos pos;
		/// <summary>
		/// No ArraySubType is given, so the element size follows the struct's character set. The
		/// StructLayout names no CharSet, so the Ansi default applies and each char takes one byte
		/// (64 bytes in total).
		/// </summary>
		[
			MarshalAs( UnmanagedType.ByValArray, SizeConst = 64)
		]
		public char[] partialIden;
		/// <summary>
		/// 66 unsigned 16-bit values held inline, 132 bytes.
		/// </summary>
		[
			MarshalAs( UnmanagedType.ByValArray, SizeConst = 66 ,ArraySubType=UnmanagedType.U2)
		]
		public ushort[] paramPosLineCol;
    
    public IntPtr symbol;

		/// <summary>
		/// The native side supplies a pointer here. On return the ANSI text is copied into a
		/// managed string, and a null pointer gives null.
		/// </summary>
		[MarshalAs(UnmanagedType.LPStr)]
		public string extraUnits;

		/// <summary>
		/// Like partialIden, this char is marshaled under the struct's Ansi default as a single
		/// byte.
		/// </summary>
		public char inSetConstructor;
	};

#region 	KibitzPos, LineCol
    /// <summary>
    /// Three signed 16-bit fields, 6 bytes with no padding. A native value above 32767 reads back
    /// negative.
    /// </summary>
    [ StructLayout( LayoutKind.Sequential, Pack = 1)]
	internal struct KibitzPos
	{
	    public short fileIndex;
		public short lineNo;
		public short columnNo;
	};

    /// <summary>
    /// Two unsigned 16-bit fields, 4 bytes with no padding.
    /// </summary>
    [ StructLayout( LayoutKind.Sequential, Pack = 1)]
    internal struct LineCol
    {
        public ushort lineNo;
        public ushort colNo;
    }
#endregion

        /// <summary>
        /// Each ref struct argument is marshaled to a native copy and copied back after the call,
        /// so kibitzResult holds the native output on return. unitNameFileNamePairs is one struct
        /// by ref, so the native side gets a pointer to a single pair. Under CharSet.Ansi,
        /// searchForToken is passed as one byte.
        /// </summary>
        [DllImport("dcc71il.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern void
        KibitzCompiler(ref CompOptions compOptions,
                       ref UnitNameFileNamePair unitNameFileNamePairs,
                       [MarshalAs(UnmanagedType.LPStr)]string ExistingUnitsList,
                       int existingUnitsCnt,
                       int typeToGet,
                       char searchForToken,
                       ref KibitzResult kibitzResult);

        #region Browser Functions
        #region Browser Structures

        /// <summary>
        /// Five distinct bits: three written in hex and two in decimal (8 and 16). FS_STRUCTURE |
        /// FS_TYPE_CLASS is 9. The enum is not marked Flags, so ToString on a combination prints
        /// the number.
        /// </summary>
        public enum FS_Flags : int
        {
            FS_STRUCTURE = 0x0001,
            FS_SOURCEPOS = 0x0002,
            FS_INHERITED = 0x0004,            
            FS_TYPE_CLASS = 8,
            FS_TYPE_ENUM = 16,
        }

        /// <summary>
        /// Single bits from 0x1 to 0x80, combined with | to choose which parts of the symbol text
        /// are written.
        /// </summary>
        internal enum ST_Flags : int
        {
            ST_DECLARATION = 0x0001,
            ST_PARAMETERS = 0x0002,
            ST_QUALIFIED = 0x0004,
            ST_TYPETEXT = 0x0008,
            ST_NAMEONLY = 0x0010,
            ST_NOKINDTEXT = 0x0020,
            ST_DECLARATION_PROP = 0x0040, //same as DECL but exclude SF_VALUE
            ST_UNITNAMEONLY = 0x0080,
        }

        /// <summary>
        /// Real kinds are numbered 0 to 24. symKinds (25) counts them and can serve as an array
        /// size or an exclusive upper bound.
        /// </summary>
        internal enum SymKind : int
        {
            SY_VAR = 0,
            SY_PAR = 1,
            SY_VARPAR = 2,
            SY_RESPTR = 3,
            SY_ABSVAR = 4,
            SY_THREADVAR = 5,
            SY_CONST = 6,
            SY_VMT = 7,
            SY_STRUCTCONST = 8,		//typed constants
            SY_PROC = 9,
            SY_FORWPROC = 10,
            SY_EXTPROC = 11,
            SY_STDPROC = 12,
            SY_FIELD = 13,
            SY_METHOD = 14,
            SY_CONSTRUCTOR = 15,
            SY_DESTRUCTOR = 16,
            SY_PROPERTY = 17,
            SY_TYPE = 18,
            SY_LABEL = 19,
            SY_UNIT = 20,
            SY_RESSTRING = 21,
            SY_OVLPROC = 22,
            SY_NAMESPACE = 23,
            SY_RODATA = 24,
            symKinds = 25
        }

        /// <summary>
        /// The low nibble, masked with GSF_SYMTYPE, is a value field, not a set of bits. Example:
        /// flags 0x8009 &amp; 0x000F is 9, which is GSF_PARAMETER, and 0x8009 &amp; GSF_PARKIND is
        /// 0x8000, which is GSF_CONSTPAR. GSF_MEMBER (0x0010) lies outside that mask.
        /// </summary>
        internal enum GSF_Flags : int
        {
            GSF_SYMTYPE = 0x000F,
            GSF_UNKNOWN = 0x0000,
            GSF_CONSTANT = 0x0001,
            GSF_TYPE = 0x0002,
            GSF_VARIABLE = 0x0003,
            GSF_PROCEDURE = 0x0004,
            GSF_FUNCTION = 0x0005,
            GSF_UNIT = 0x0006,
            GSF_LABEL = 0x0007,
            GSF_PROPERTY = 0x0008,
            GSF_PARAMETER = 0x0009,
            GSF_MEMBER = 0x0010,
            GSF_SCOPE = 0x0020,
            GSF_STRUCTURE = 0x0040,
            GSF_OBJECT = 0x0080,
            GSF_PRIVATE = 0x0100,
            GSF_VIRTUAL = 0x0200,
            GSF_PROTECTED = 0x0400,
            GSF_PUBLISHED = 0x0800,
            GSF_ABSTRACT = 0x1000,
            GSF_DYNAMIC = 0x2000,
            GSF_VARARGS = 0x4000,
            /// <summary>
            /// The 0xC000 field is shared. GSF_PARKIND, GSF_PROPKIND and GSF_NSKIND are the same
            /// mask, and GSF_VARARGS, GSF_VARPAR, GSF_READWRITE and GSF_NAMESPACE are all 0x4000.
            /// What these two bits mean therefore depends on the symbol type in the low nibble.
            /// </summary>
            GSF_PARKIND = 0xC000,
            GSF_VALUEPAR = 0x0000,
            GSF_VARPAR = 0x4000,
            GSF_CONSTPAR = 0x8000,
            GSF_OUTPAR = 0xC000,
            /// <summary>
            /// From 0x10000 upward each member is its own bit again and can be tested with a plain
            /// &amp;.
            /// </summary>
            GSF_PROC_TYPE = 0x00010000,
            GSF_PROC_CTOR = 0x00020000,
            GSF_PROC_DTOR = 0x00040000,
            GSF_TOKEN = 0x00080000,
            GSF_METATOKEN = 0x00100000,
            GSF_PROP_ARRAY = 0x00200000,
            GSF_PROP_INDEX = 0x00400000,
            GSF_STATIC = 0x00800000,
            GSF_EXTERN = 0x01000000,
            GSF_TEMPLATE = 0x02000000,
            GSF_OVERLOAD = 0x04000000,
            GSF_INTERFACE = 0x08000000,
            GSF_PROPKIND = 0xC000,
            GSF_READWRITE = 0x4000,
            GSF_READONLY = 0x8000,
            GSF_WRITEONLY = 0xC000,
            GSF_NSKIND = 0xC000,
            GSF_NAMESPACE = 0x4000
        }

        //Matches enum TExprKind from symtabint.h
        public enum TypeCode : int
        {
            /// <summary>
            /// Inside Dccil, this nested TypeCode hides System.TypeCode. Its values run from 0 to
            /// 40, so the byte from BrowserGetTypeCode casts straight to it; for example 26 is
            /// TC_STRING.
            /// </summary>
            TC_UNKNOWN = 0,
            TC_VOID = 1,
            TC_BOOL = 2,
            TC_CHAR = 3,
            TC_WCHAR = 4,                      
            TC_ENUM = 5,
            TC_INT_8 = 6,
            TC_UINT_8 = 7,
            TC_INT_16 = 8,
            TC_UINT_16 = 9,
            TC_INT_32 = 10,
            TC_UINT_32 = 11,
            TC_INT_64 = 12,
            TC_UINT_64 = 13,
            TC_POINTER = 14,
            TC_INSTANCE = 15,
            TC_CLASSREF = 16,
            TC_PROCEDURE = 17,
            TC_SINGLE = 18,
            TC_DOUBLE = 19,
            TC_EXTENDED = 20,
            TC_COMP = 21,
            TC_REAL = 22,
            TC_CURRENCY = 23,
            TC_TDATETIME = 24,
            TC_SET = 25,
            TC_STRING = 26,
            TC_LSTRING = 27,
            TC_WSTRING = 28,
            TC_INTERFACE = 29,
            TC_ARRAY = 30,
            TC_RECORD = 31,
            TC_OBJECT = 32,
            TC_VARIANT = 33,
            TC_FILE = 34,
            TC_TEXT = 35,
            TC_CLOSURE = 36,
            TC_DYNARRAY = 37,
            TC_MEMPTR = 38,   
            TC_REFERENCE = 39,
            TC_HELPER = 40   
        }
  
        /// <summary>
        /// The value has three parts. The low nibble, masked with SQ_QUERY, picks one query type
        /// from 0 to 3. Bits 0x10 through 0x100000 are independent options. The top byte,
        /// SQ_SPECIFIC_MASK, holds bits whose meaning depends on the query, which is why
        /// SQI_OBJECTS and SQI_PRIVATE both equal 0x01000000. Example: SQ_OBJECTS | SQ_SORT |
        /// SQI_PUBLIC is 0x04000011.
        /// </summary>
        [Flags]
        internal enum SQ_Flags : uint
        {
            SQ_QUERY          = 0x0000000F,   // unit clauses in source
            /// <summary>
            /// SQ_SCOPE is zero within the query nibble. It is chosen by leaving those bits clear
            /// and tested as (flags &amp; SQ_QUERY) == SQ_SCOPE; HasFlag would always return true
            /// for it.
            /// </summary>
            SQ_SCOPE          = 0x00000000,
            SQ_OBJECTS        = 0x00000001,
            SQ_UNITS          = 0x00000002,
            SQ_ENUM           = 0x00000003,

	        SQ_SORT           = 0x00000010,
	        SQ_COUNT          = 0x00000020,
            SQ_EXISTS         = 0x00000040,
            SQ_PROJECT        = 0x00000080,  // fill scoped only with unit names of project

	        SQ_CONSTANTS      = 0x00000100,
	        SQ_TYPES          = 0x00000200,
	        SQ_VARIABLES      = 0x00000400,
	        SQ_PROCEDURES     = 0x00000800,

	        SQ_INHERITED      = 0x00001000,
	        SQ_LABELS         = 0x00002000,
	        SQ_PROPERTIES     = 0x00004000,
	        SQ_PARAMETERS     = 0x00008000,

	        SQ_NAMESPACE      = 0x00010000,
	        SQ_PARENT         = 0x00020000,
	        SQ_DERIVED        = 0x00040000,
            SQ_FRIENDS        = 0x00080000,
            SQ_MACROS         = 0x00100000,


            SQ_SPECIFIC_MASK  = 0xFF000000,
            /// <summary>
            /// SQ_CLIENTS, SQ_SUBRANGE and SQI_INTERFACES all equal 0x80000000. That value is above
            /// int.MaxValue, so it is allowed as a member only because the enum's base type is
            /// uint.
            /// </summary>
            SQ_CLIENTS        = 0x80000000,
            SQ_SUBRANGE       = 0x80000000,


            // when SQ_OBJECTS or SQ_ALL or SQ_FRIENDS ...
            SQI_OBJECTS       = 0x01000000,
            SQI_NORMAL        = 0x02000000,
            SQI_INTERFACES    = 0x80000000,
            // when SQ_OBJECTS ...
            SQI_PRIVATE       = 0x01000000,
            SQI_PROTECTED     = 0x02000000,
            SQI_PUBLIC        = 0x04000000,
            SQI_PUBLISHED     = 0x08000000,
            SQI_VIRTUALS      = 0x20000000,
            SQI_STATICS       = 0x40000000,

            // for FS_INHERITED objects query only
            // combine with SC_INHERITED_OBJECTS to skip unit scope
            SQ_INHERITED_ONLY = 0x10000000
        }
        #endregion
        #region Browser Methods 
        /// <summary>
        /// Returns a handle to the symbol with the name "symbolName" that is in the scope given by "scopeHandle".
        /// If flags specifies FS_SOURCEPOS, then scopeHandle may be a file index from DCCE_SourcePositionMapping.
        /// Call BrowserFreeHandle when done with the handle returned by this function.
        /// </summary>
        /// <param name="scopeHandle">A unit handle, or if flags specifies FS_SOURCEPOS, then scopeHandle may be a file index from DCCE_SourcePositionMapping.</param>
        [DllImport("dcc71il.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr BrowserFindSymbol([MarshalAs(UnmanagedType.LPStr)]string symbolName, IntPtr scopeHandle, FS_Flags flags);

        /// <summary>
        /// Gets the TC_xxx type code of the passed in symbol
        /// </summary>        
        [DllImport("dcc71il.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern byte BrowserGetTypeCode(IntPtr symbol);

        /// <summary>
        /// Returns GSF flags with symbol info.
        /// </summary>        
        [DllImport("dcc71il.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern GSF_Flags BrowserGetSymbolFlags(IntPtr symbol);

        /// <summary>
        /// Fills array of TSymScopeHandle with children of scope.
        /// Set scope = ZERO for world.
        /// Returns total amount of items.
        /// If array is ZERO, only the size is checked.
        /// </summary>        
        [DllImport("dcc71il.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern int BrowserGetSymbols(IntPtr scope, SQ_Flags flags, IntPtr array);

        /// <summary>
        /// Finds a unit by name.
        /// </summary>        
        [DllImport("dcc71il.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr BrowserFindUnit([MarshalAs(UnmanagedType.LPStr)]string unitName);

        /// <summary>
        /// Find the unit where the given symbol was defined
        /// </summary>        
        [DllImport("dcc71il.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr BrowserFindSymUnit(IntPtr unit, [MarshalAs(UnmanagedType.LPStr)]string symbolName);

        /// <summary>
        /// Finds the namespace from the given unit namespace name
        /// </summary>
        [DllImport("dcc71il.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr BrowserFindSymNamespace([MarshalAs(UnmanagedType.LPStr)]string unitPath, [MarshalAs(UnmanagedType.LPStr)]string namespaceName);
        
        /// <summary>
        /// Writes the symbols 'declaration' string to a buffer
        /// </summary>
        [DllImport("dcc71il.dll",CharSet = CharSet.Ansi,CallingConvention = CallingConvention.StdCall)]
        internal static extern int BrowserGetSymbolTextBuff(IntPtr symbol, StringBuilder buff, int bufSize, ST_Flags flags);
        

        /// <summary>
        /// Takes a symbol handle and returns another opaque handle, like the other Browser calls.
        /// </summary>
        [DllImport("dcc71il.dll",CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr BrowserGetTypeSymbol(IntPtr symbol);
        
        /// <summary>
        /// Comes from delphidotnetide71.bpl rather than dcc71il.dll. It passes one ANSI
        /// command-line string, and its bool result is marshaled by default as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("delphidotnetide71.bpl", CallingConvention = CallingConvention.StdCall)]
        internal static extern bool KibitzCompile([MarshalAs(UnmanagedType.LPStr)] string cmdLine);   
     
 
        #endregion
        #endregion

/// <summary>
/// Two pointers to ANSI strings in sequential layout, passed by ref to KibitzCompiler. Each string
/// is copied to native memory for the call, and a null field goes out as a null pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi)]
public struct UnitNameFileNamePair
{
    [MarshalAs(UnmanagedType.LPStr)]
    public string unitName;
    [MarshalAs(UnmanagedType.LPStr)]
    public string unitFileName;
}

#endregion
} // End of class Dccil
} // End of namespace Elrevia.Delphi
