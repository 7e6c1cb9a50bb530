/*
 * Declares managed mirrors of native Windows records: 64-bit integer unions, list links,
 * descriptor-table entries, exception and memory records, security structures, and executable
 * image headers. The explicit-layout structs place several fields on the same bytes, the way a C
 * union does. The sequential ones use Pack=1, so fields follow each other with no padding. Structs
 * that hold fixed-length arrays have an __Initialize__ method that allocates them and a
 * CloneArrays method that gives a copied struct its own arrays. The image headers that nest these
 * structs forward those calls to them. Every struct's static constructor first runs the Unit
 * type's class constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.Windows
{
  /// <summary>
  /// QuadPart covers the same 8 bytes as LowPart and HighPart together. On a little-endian machine,
  /// a QuadPart of 0x100000002 therefore reads as LowPart 2 and HighPart 1.
  /// </summary>
  [StructLayout(LayoutKind.Explicit,Pack=1,Size=8)]
  public struct _LARGE_INTEGER
  {
    [FieldOffsetAttribute(0)]
    public uint LowPart;
    [FieldOffsetAttribute(4)]
    public int HighPart;
    [FieldOffsetAttribute(0)]
    public long QuadPart;
    
    static _LARGE_INTEGER()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  /// <summary>
  /// Same overlay as _LARGE_INTEGER, but HighPart is unsigned. QuadPart is still a signed long, so
  /// a value with the top bit set reads as negative through QuadPart.
  /// </summary>
  [StructLayout(LayoutKind.Explicit,Pack=1,Size=8)]
  public struct ULARGE_INTEGER
  {
    [FieldOffsetAttribute(0)]
    public uint LowPart;
    [FieldOffsetAttribute(4)]
    public uint HighPart;
    [FieldOffsetAttribute(0)]
    public long QuadPart;
    
    static ULARGE_INTEGER()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _LIST_ENTRY
  {
    /// <summary>
    /// Flink and Blink are raw addresses of neighbouring entries, and no code here follows them.
    /// </summary>
    public IntPtr Flink;
    public IntPtr Blink;
    
    static _LIST_ENTRY()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  /// <summary>
  /// Flags sits on offsets 4 to 7, the same bytes as BaseMid, Flags1, Flags2 and BaseHi. Writing
  /// Flags rewrites all four byte fields at once, and writing any of them changes Flags.
  /// </summary>
  [StructLayout(LayoutKind.Explicit,Pack=1,Size=8)]
  public struct _LDT_ENTRY
  {
    [FieldOffsetAttribute(0)]
    public ushort LimitLow;
    [FieldOffsetAttribute(2)]
    public ushort BaseLow;
    [FieldOffsetAttribute(4)]
    public byte BaseMid;
    [FieldOffsetAttribute(5)]
    public byte Flags1;
    [FieldOffsetAttribute(6)]
    public byte Flags2;
    [FieldOffsetAttribute(7)]
    public byte BaseHi;
    [FieldOffsetAttribute(4)]
    public int Flags;
    
    static _LDT_ENTRY()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _EXCEPTION_RECORD
  {
    public uint ExceptionCode;
    public uint ExceptionFlags;
    public IntPtr ExceptionRecord;
    public IntPtr ExceptionAddress;
    public uint NumberParameters;
    /// <summary>
    /// ByValArray with SizeConst 15 marshals the array inline as 15 uints, not as a pointer.
    /// </summary>
    [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=15)]
    public uint[] ExceptionInformation;
    /// <summary>
    /// A default struct holds a null array, so this allocates the 15 slots the attribute declares;
    /// call it before filling or marshaling the record.
    /// </summary>
    public void __Initialize__(){  ExceptionInformation = new uint[15]; }
    /// <summary>
    /// Copying the struct copies only the array reference, so two copies share one array until this
    /// runs. It throws NullReferenceException if the array was never allocated.
    /// </summary>
    public void CloneArrays(){ this.ExceptionInformation = (uint[])this.ExceptionInformation.Clone(); }
    
    static _EXCEPTION_RECORD()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _EXCEPTION_POINTERS
  {
    /// <summary>
    /// Both fields are unmanaged addresses, and reading the records behind them takes explicit
    /// marshaling.
    /// </summary>
    public IntPtr ExceptionRecord;
    public IntPtr ContextRecord;
    
    static _EXCEPTION_POINTERS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _MEMORY_BASIC_INFORMATION
  {
    public IntPtr BaseAddress;
    public IntPtr AllocationBase;
    public uint AllocationProtect;
    public uint RegionSize;
    public uint State;
    public uint Protect;
    public uint Type_9;
    
    static _MEMORY_BASIC_INFORMATION()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _GENERIC_MAPPING
  {
    public uint GenericRead;
    public uint GenericWrite;
    public uint GenericExecute;
    public uint GenericAll;
    
    static _GENERIC_MAPPING()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _LUID_AND_ATTRIBUTES
  {
    /// <summary>
    /// The LUID is held as one 64-bit integer, and with Pack=1 Attributes follows directly at
    /// offset 8.
    /// </summary>
    public long Luid;
    public uint Attributes;
    
    static _LUID_AND_ATTRIBUTES()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _SID_IDENTIFIER_AUTHORITY
  {
    /// <summary>
    /// The authority is 6 bytes marshaled inline. __Initialize__ allocates them, and CloneArrays
    /// separates a copy's array from the original's.
    /// </summary>
    [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=6)]
    public byte[] Value;
    public void __Initialize__(){  Value = new byte[6]; }
    public void CloneArrays(){ this.Value = (byte[])this.Value.Clone(); }
    
    static _SID_IDENTIFIER_AUTHORITY()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _SID_AND_ATTRIBUTES
  {
    public IntPtr Sid;
    public uint Attributes;
    
    static _SID_AND_ATTRIBUTES()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _ACL
  {
    /// <summary>
    /// With Pack=1 the fields take exactly 8 bytes: two single bytes followed by three ushorts.
    /// </summary>
    public byte AclRevision;
    public byte Sbz1;
    public ushort AclSize;
    public ushort AceCount;
    public ushort Sbz2;
    
    static _ACL()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _SECURITY_DESCRIPTOR
  {
    /// <summary>
    /// Pack=1 puts Owner at offset 4, right after the 1+1+2 header bytes, with no alignment padding
    /// before the pointers.
    /// </summary>
    public byte Revision;
    public byte Sbz1;
    public ushort Control;
    public IntPtr Owner;
    public IntPtr Group;
    public IntPtr Sacl;
    public IntPtr Dacl;
    
    static _SECURITY_DESCRIPTOR()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _OBJECT_TYPE_LIST
  {
    /// <summary>
    /// Pack=1 puts ObjectType at offset 4, directly after the two ushorts.
    /// </summary>
    public ushort Level;
    public ushort Sbz;
    public IntPtr ObjectType;
    
    static _OBJECT_TYPE_LIST()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _PRIVILEGE_SET
  {
    public uint PrivilegeCount;
    public uint Control;
    /// <summary>
    /// Privilege is held as an address at offset 8, not as an inline array.
    /// </summary>
    public IntPtr Privilege;
    
    static _PRIVILEGE_SET()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _TOKEN_GROUPS
  {
    public uint GroupCount;
    /// <summary>
    /// __Initialize__ creates Groups with a single element and does not change GroupCount.
    /// </summary>
    public _SID_AND_ATTRIBUTES[] Groups;
    public void __Initialize__(){  Groups = new _SID_AND_ATTRIBUTES[1]; }
    public void CloneArrays(){ this.Groups = (_SID_AND_ATTRIBUTES[])this.Groups.Clone(); }
    
    static _TOKEN_GROUPS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _TOKEN_PRIVILEGES
  {
    public uint PrivilegeCount;
    /// <summary>
    /// __Initialize__ creates Privileges with a single element and does not change PrivilegeCount.
    /// </summary>
    public _LUID_AND_ATTRIBUTES[] Privileges;
    public void __Initialize__(){  Privileges = new _LUID_AND_ATTRIBUTES[1]; }
    public void CloneArrays(){ this.Privileges = (_LUID_AND_ATTRIBUTES[])this.Privileges.Clone(); }
    
    static _TOKEN_PRIVILEGES()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _SECURITY_QUALITY_OF_SERVICE
  {
    public uint Length;
    public TSecurityImpersonationLevel ImpersonationLevel;
    /// <summary>
    /// With no MarshalAs attribute, each bool here marshals by default as a 4-byte Win32 BOOL.
    /// </summary>
    public bool ContextTrackingMode;
    public bool EffectiveOnly;
    
    static _SECURITY_QUALITY_OF_SERVICE()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _IMAGE_DOS_HEADER
  {
    public ushort e_magic;
    public ushort e_cblp;
    public ushort e_cp;
    public ushort e_crlc;
    public ushort e_cparhdr;
    public ushort e_minalloc;
    public ushort e_maxalloc;
    public ushort e_ss;
    public ushort e_sp;
    public ushort e_csum;
    public ushort e_ip;
    public ushort e_cs;
    public ushort e_lfarlc;
    /// <summary>
    /// e_res holds 4 ushorts and e_res2, after e_oeminfo, holds 10, both marshaled inline.
    /// </summary>
    public ushort e_ovno; [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=4)]
    public ushort[] e_res;
    public ushort e_oemid;
    public ushort e_oeminfo; [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=10)]
    public ushort[] e_res2;
    public int _lfanew;
    /// <summary>
    /// Allocates both inline arrays at their declared sizes. CloneArrays copies both, so a copied
    /// header shares neither reserved array with its source.
    /// </summary>
    public void __Initialize__(){ this.e_res2 = new ushort[10]; this.e_res = new ushort[4]; }
    public void CloneArrays(){ this.e_res2 = (ushort[])this.e_res2.Clone(); this.e_res = (ushort[])this.e_res.Clone(); }
    
    static _IMAGE_DOS_HEADER()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _IMAGE_DATA_DIRECTORY
  {
    public uint VirtualAddress;
    public uint Size;
    
    static _IMAGE_DATA_DIRECTORY()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _IMAGE_ROM_OPTIONAL_HEADER
  {
    public ushort Magic;
    public byte MajorLinkerVersion;
    public byte MinorLinkerVersion;
    public uint SizeOfCode;
    public uint SizeOfInitializedData;
    public uint SizeOfUninitializedData;
    public uint AddressOfEntryPoint;
    public uint BaseOfCode;
    public uint BaseOfData;
    public uint BaseOfBss;
    /// <summary>
    /// CprMask holds four uints inline; __Initialize__ and CloneArrays allocate and copy it.
    /// </summary>
    public uint GprMask; [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=4)]
    public uint[] CprMask;
    public uint GpValue;
    public void __Initialize__(){  CprMask = new uint[4]; }
    public void CloneArrays(){ this.CprMask = (uint[])this.CprMask.Clone(); }
    
    static _IMAGE_ROM_OPTIONAL_HEADER()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _IMAGE_NT_HEADERS
  {
    public uint Signature;
    public _IMAGE_FILE_HEADER FileHeader;
    public _IMAGE_OPTIONAL_HEADER OptionalHeader;
    /// <summary>
    /// this.OptionalHeader is a struct field reached directly, not through a property, so the call
    /// works on the stored header and not on a copy.
    /// </summary>
    public void __Initialize__(){ this.OptionalHeader.__Initialize__(); }
    
    public void CloneArrays(){ this.OptionalHeader.ow(); }
    
    static _IMAGE_NT_HEADERS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _IMAGE_ROM_HEADERS
  {
    public _IMAGE_FILE_HEADER FileHeader;
    public _IMAGE_ROM_OPTIONAL_HEADER OptionalHeader;
    /// <summary>
    /// Forwards to the nested ROM optional header, which allocates its four-element CprMask.
    /// </summary>
    public void __Initialize__(){ this.OptionalHeader.__Initialize__(); }
    
    /// <summary>
    /// Forwards to the nested header, so a copied ROM header gets its own CprMask array.
    /// </summary>
    public void CloneArrays(){ this.OptionalHeader.CloneArrays(); }
    
    static _IMAGE_ROM_HEADERS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  /// <summary>
  /// Both fields sit at offset 0 of this 4-byte union, so PhysicalAddress and VirtualSize name the
  /// same uint.
  /// </summary>
  [StructLayout(LayoutKind.Explicit,Pack=1,Size=4)]
  public struct TISHMisc
  {
    [FieldOffsetAttribute(0)]
    public uint PhysicalAddress;
    [FieldOffsetAttribute(0)]
    public uint VirtualSize;
    
    static TISHMisc()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct _IMAGE_SECTION_HEADER
  {
    /// <summary>
    /// The section name is 8 raw bytes stored inline rather than a string, and __Initialize__ must
    /// allocate them.
    /// </summary>
    [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=8)]
    public byte[] Name;
    /// <summary>
    /// Misc is the 4-byte union above, so its two names share storage inside the header.
    /// </summary>
    public TISHMisc Misc;
    public uint VirtualAddress;
    public uint SizeOfRawData;
    public uint PointerToRawData;
    public uint PointerToRelocations;
    public uint PointerToLinenumbers;
    public ushort NumberOfRelocations;
    public ushort NumberOfLinenumbers;
    public uint Characteristics;
    public void __Initialize__(){  Name = new byte[8]; }
    public void CloneArrays(){ this.Name = (byte[])this.Name.Clone(); }
    
    static _IMAGE_SECTION_HEADER()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
