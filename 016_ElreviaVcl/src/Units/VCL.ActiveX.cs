/*
 * Declares ole32 entry points for creating COM objects and for starting or stopping OLE on a
 * thread, inside a unit class whose static constructor first forces the System, Messages, Windows
 * and Types units to initialize. CoCreateInstance passes both GUIDs by reference and returns the
 * new object through an out parameter as an interface.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Units
{
  using System;
  
  
  
  
  
  using System.Drawing.Design;
  
  using System.Windows.Forms;
  
  using System.Windows.Forms.Design;
  
  using System.Runtime.InteropServices;
  
  using Elrevia.Delphi;
  
  
  using Elrevia.Vcl;
  
  using Elrevia.Delphi.System;
  
internal sealed class ActiveX
{
  
  #pragma warning disable 219
  /// <summary>
  /// The first use of ActiveX runs this, so the other unit classes are initialized before bld runs.
  /// The RunClassConstructor call on ActiveX itself returns at once because its constructor is
  /// already running.
  /// </summary>
  static ActiveX()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
    ActiveX.bld();
  }
  #pragma warning restore 219
  
  internal static void bld()
  {
  }
  
  //Ole32.dll is the dll that implements OLE objects
  
  [DllImport("ole32.dll", CharSet=CharSet.Unicode, SetLastError=false, ExactSpelling=false), SuppressUnmanagedCodeSecurity()]
  [return : Elrevia.Vcl.HRESULT()]
  internal static extern  int CoCreateInstance([MarshalAs(UnmanagedType.LPStruct)]System.Guid clsid, [MarshalAs(UnmanagedType.IUnknown)]object unkOuter, int dwClsContext, [MarshalAs(UnmanagedType.LPStruct)]System.Guid iid, [MarshalAs(UnmanagedType.Interface)] out object pv);
  
  /// <summary>
  /// Pass IntPtr.Zero for pwReserved. Each successful call on a thread needs a matching
  /// OleUninitialize on that same thread.
  /// </summary>
  [DllImport("ole32.dll", CharSet=CharSet.Unicode, SetLastError=false, ExactSpelling=false), SuppressUnmanagedCodeSecurity()]
  [return : Elrevia.Vcl.HRESULT()]
  internal static extern  int OleInitialize(IntPtr pwReserved);
  [DllImport("ole32.dll", CharSet=CharSet.Unicode, SetLastError=false, ExactSpelling=false), SuppressUnmanagedCodeSecurity()]
  internal static extern  void OleUninitialize();
  
  private sealed class TypeAliases
  {
    /// <summary>
    /// Each field pairs a name with a declared type: the four ID fields are Guid, PSafeArray is
    /// IntPtr, and each pair of remaining fields shares one struct type.
    /// </summary>
    private System.Guid TIID;
    private System.Guid TCLSID;
    private System.Guid FMTID;
    private System.Guid TFmtID;
    private IntPtr PSafeArray;
    private Elrevia.Vcl.tagFORMATETC TFormatEtc;
    private Elrevia.Vcl.tagFORMATETC FORMATETC;
    private Elrevia.Vcl.tagSTGMEDIUM TStgMedium;
    private Elrevia.Vcl.tagSTGMEDIUM STGMEDIUM;
    private Elrevia.Vcl._tagBINDINFO TBindInfo;
    private Elrevia.Vcl._tagBINDINFO BINDINFO;
  }
  
}

}
