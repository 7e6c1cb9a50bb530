using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes
{
    /// <summary>
    /// A read-only memory stream over a resource of a module (an .exe or .dll): the resource is
    /// found by name or id and type in the module, and its bytes copied into the stream. No file
    /// held the class; written from its callers (the animation control reads its AVI clips so).
    /// </summary>
    public partial class TResourceStream : TCustomMemoryStream
    {
        public TResourceStream([Elrevia.Vcl.Windows.HINST] int Instance, string ResName, string ResType)
        {
            Initialize(Instance, FindResource((IntPtr)Instance, ResName, ResType), ResName);
        }

        /// <summary>The resource of integer id ResID (the marker tells this constructor from the named one).</summary>
        public TResourceStream([Elrevia.Vcl.Windows.HINST] int Instance, int ResID, string ResType, __n347171706e97699c7e9fe896 FromID)
        {
            Initialize(Instance, FindResource((IntPtr)Instance, (IntPtr)ResID, ResType), ResID.ToString());
        }

        private void Initialize(int Instance, IntPtr ResInfo, string Name)
        {
            if (ResInfo == IntPtr.Zero)
                throw new EResNotFound(string.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SResNotFound").Replace("%s", "{0}"), Name));
            IntPtr Data = LockResource(LoadResource((IntPtr)Instance, ResInfo));
            FSize = SizeofResource((IntPtr)Instance, ResInfo);
            FMemory = new byte[FSize];
            Marshal.Copy(Data, FMemory, 0, (int)FSize);
        }

        /// <summary>A resource cannot be written.</summary>
        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            throw new EStreamError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCantWriteResourceStreamError"));
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindResource(IntPtr hModule, string lpName, string lpType);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindResource(IntPtr hModule, IntPtr lpName, string lpType);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LockResource(IntPtr hResData);

        [DllImport("kernel32.dll")]
        private static extern uint SizeofResource(IntPtr hModule, IntPtr hResInfo);
    }

    /// <summary>The marker argument of TResourceStream's constructor by resource id.</summary>
    public class __n347171706e97699c7e9fe896
    {
    }
}
