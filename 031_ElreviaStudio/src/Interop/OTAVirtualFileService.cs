/*
 * Provides virtual file access by calling into a native IDE library through P/Invoke. Each
 * interface method calls one export, which hands its result back through an out parameter that is
 * returned as is.
 */
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  internal class OTAVirtualFileService : IOTAVirtualFileService
  {
		/// <summary>
		/// This is the library file every DllImport below loads; its exports are looked up on first
		/// call.
		/// </summary>
		private const string DOTNETCOREIDE = "dotnetcoreide280.bpl";

    public OTAVirtualFileService() { }

    /// <summary>
    /// Uses the standard calling convention, with file names marshaled as null-terminated UTF-16
    /// strings.
    /// </summary>
    [DllImport(DOTNETCOREIDE, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, EntryPoint="NetOpenVirtualFile")]
    private static extern void NetOpenVirtualFile([MarshalAs(UnmanagedType.LPWStr)]string filename, out IOTAVirtualFile file);

    [DllImport(DOTNETCOREIDE, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, EntryPoint="NetGetFileReader")]
    private static extern void NetGetFileReader([MarshalAs(UnmanagedType.LPWStr)]string filename, int offset, out IOTAFileReader result);

    [DllImport(DOTNETCOREIDE, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "NetGetFileWriter")]
    private static extern void NetGetFileWriter([MarshalAs(UnmanagedType.LPWStr)]string filename, out IOTAFileWriter writer);


    IOTAVirtualFile IOTAVirtualFileService.OpenFile(string filename)
    {
      IOTAVirtualFile result = null;
      NetOpenVirtualFile(filename, out result);
      return result;
    }

    IOTAFileReader IOTAVirtualFileService.GetReader(string filename, int offset)
    {
      IOTAFileReader result = null;
      // The offset is passed on unchanged; how it is applied is up to the native reader.
      NetGetFileReader(filename, offset, out result);
      return result;
    }

    IOTAFileWriter IOTAVirtualFileService.GetWriter(string filename)
    {
      IOTAFileWriter result = null;
      NetGetFileWriter(filename, out result);
      return result;
    }
  }
}
