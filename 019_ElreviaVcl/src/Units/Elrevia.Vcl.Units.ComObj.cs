/*
 * Turns COM, registry and dispatch failures into exceptions: an HRESULT with bit 31 set goes
 * through OleCheck to OleError and becomes EOleSysError, a failed registry write becomes
 * EOleRegistrationError, and a failed dispatch call becomes EOleException or EOleSysError. The
 * ProgID and CLSID converters move strings through COM task memory. CreateRemoteComObject picks
 * activation contexts from the machine name before it calls CoCreateInstanceEx. Registry reads
 * report failure only as an empty string.
 */
using System;
using System.Security.Permissions;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;


namespace Elrevia.Vcl.Units
{
    [System.Diagnostics.DebuggerNonUserCode]
    public sealed class ComObj
    {
        /// <summary>
        /// Counts back from the end over characters whose low byte is at or below a space or is a
        /// period, then keeps the prefix; for example "Failed." followed by CR LF becomes "Failed",
        /// and a null input returns an empty string.
        /// </summary>
        internal static String TrimPunctuation([In] String S)
        {
            int i = S == null ? 0 : S.Length;
            while ((i > 0) && ((Byte)S[i - 1] <= (Byte)' ' || (Byte)S[i - 1] == (Byte)'.'))
                --i;

            S = S ?? String.Empty;

            if (i > S.Length)
                S = S.PadRight(i);
            else
                S = S.Substring(0, i);
            return S;
        }

        public static void OleError([HRESULT] Int32 ErrorCode)
        {
            throw new EOleSysError("", ErrorCode, 0);
        }

        public static void OleCheck([HRESULT] Int32 Result)
        {
            // Only the sign bit is tested, so a success code such as 1 passes while 0x80004005
            // throws.
            if ((Result & unchecked((Int32)0x80000000)) != 0)
                OleError(Result);
        }

        public static Guid ProgIDToClassID([In] String ProgID)
        {
            Guid T;
            var P = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(ProgID);
            // The finally frees the unmanaged UTF-16 copy of ProgID even when OleCheck throws.
            try
            {
                OleCheck(ActiveX.CLSIDFromProgID(P, out T));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(P);
            }
            return T;
        }

        public static String ClassIDToProgID([In] Guid ClassID)
        {
            String S;
            IntPtr P;
            OleCheck(ActiveX.ProgIDFromCLSID(ClassID, out P));
            // The string is copied into managed memory before the task-memory block from
            // ProgIDFromCLSID is freed.
            S = System.Runtime.InteropServices.Marshal.PtrToStringUni(P);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(P);
            return S;
        }

        [RegistryPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public static void CreateRegKey([In] String Key, [In] String ValueName, [In] String Value, UInt32 RootKey = 0x80000000) // HKEY_CLASSES_ROOT
        {
            // The unchecked cast keeps the bit pattern of a root such as 0x80000000, which exceeds
            // Int32.MaxValue, when it becomes a handle.
            var R = Windows.RegCreateKeyEx(new IntPtr(unchecked((Int32)RootKey)), Key, 0, "", 0, 0x2001F, IntPtr.Zero, out var T, out var Disposition);
            if (R == 0)
            {
                // The bytes passed end in the terminating zero, and the size counts them all.
                var Bytes = Elrevia.Delphi.Units.System.BytesOf(Value + "\0");
                // R now holds the set status, so a key that was created but not written still
                // throws below; the key is closed either way.
                R = Windows.RegSetValueEx(T, ValueName, 0, Windows.REG_SZ, Bytes, (UInt32)Bytes.Length);
                Windows.RegCloseKey(T);
            }
            if (R != 0)
                throw new EOleRegistrationError(Elrevia.Delphi.Units.System.GetResourceString(typeof(ComConst), ComConst.SCreateRegKeyError));
        }

        [RegistryPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public static void DeleteRegKey([In] String Key, UInt32 RootKey = 0x80000000) // HKEY_CLASSES_ROOT
        {
            Windows.RegDeleteKey(new IntPtr(unchecked((Int32)RootKey)), Key);
        }

        [RegistryPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public static String GetRegStringValue([In] String Key, [In] String ValueName, UInt32 RootKey = 0x80000000) // HKEY_CLASSES_ROOT
        {
            String Result;
            var S = "";
            if (Windows.RegOpenKey(new IntPtr(unchecked((Int32)RootKey)), Key, out var Handle) == 0)
            {
                try
                {
                    // Size is passed by reference; any nonzero status from RegQueryValueEx,
                    // including one for a value too big for the buffer, leaves the result empty.
                    var Size = 256;
                    var Buffer = new StringBuilder(Size);
                    if (Windows.RegQueryValueEx(Handle, ValueName, IntPtr.Zero, IntPtr.Zero, Buffer, ref Size) == 0)
                        S = Buffer.ToString();
                    else
                        S = "";
                }
                finally
                {
                    Windows.RegCloseKey(Handle);
                }
            }
            Result = S;
            return Result;
        }

        public static Object CreateComObject([In] Guid ClassID)
        {
            Object Result;
            var T = Activator.CreateInstance(Type.GetTypeFromCLSID(ClassID));
            Result = T;
            return Result;
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public static Object CreateRemoteComObject([In] String MachineName, [In] Guid ClassID)
        {
            Boolean IsLocalName;
            UInt32 Size;
            StringBuilder ComputerName;
            Object Result;
            var MachineInfo = new _COSERVERINFO();
            tagMULTI_QI[] Results;
            if (Windows.GetProcAddress(Windows.GetModuleHandle("ole32.dll"), "CoCreateInstanceEx") == IntPtr.Zero)
                throw new Exception(Elrevia.Delphi.Units.System.GetResourceString(typeof(ComConst), ComConst.SDCOMNotInstalled));
            MachineInfo.pwszName = MachineName;
            // The pinned handle keeps the requested interface ID at a fixed address while
            // CoCreateInstanceEx reads it through Results[0].IID, and the finally frees it.
            var IID = GCHandle.Alloc(new Guid("00000000-0000-0000-C000-000000000046"), GCHandleType.Pinned);
            try
            {
                Results = new tagMULTI_QI[1];
                Results[0].IID = IID.AddrOfPinnedObject();
                // Size first holds the buffer length for GetComputerName and is then reused for
                // the activation flags. A name equal to this computer's name, ignoring case,
                // allows in-process, local and remote servers, as does an empty or null name. Any
                // other name allows only a remote server.
                if ((MachineName == null ? 0 : MachineName.Length) > 0)
                {
                    Size = 15;
                    ComputerName = new StringBuilder((int)Size);
                    IsLocalName = Windows.GetComputerName(ComputerName,
                        ref Size) != false && SysUtils.WideCompareText(ComputerName.ToString(), MachineName) == 0;
                    if (IsLocalName)
                        Size = (UInt32)
                         (ActiveX.CLSCTX_INPROC_SERVER | ActiveX.CLSCTX_LOCAL_SERVER | ActiveX.CLSCTX_REMOTE_SERVER);
                    else
                        Size = (UInt32)
                            (ActiveX.CLSCTX_REMOTE_SERVER);
                }
                else
                    Size = (UInt32)(ActiveX.CLSCTX_INPROC_SERVER | ActiveX.CLSCTX_LOCAL_SERVER | ActiveX.CLSCTX_REMOTE_SERVER);
                // Two checks are needed: the call's own status, then the per-interface result in
                // Results[0].hr.
                OleCheck(ActiveX.CoCreateInstanceEx(ClassID, null, (Int32)Size, ref MachineInfo, 1, Results));
                OleCheck(Results[0].hr);
                Result = Results[0].Itf;
            }
            finally
            {
                if (IID.IsAllocated)
                    IID.Free();
            }
            return Result;
        }

        internal static void DispCallError(Int32 Status, ref tagEXCEPINFO ExcepInfo, Object ErrorAddr, Boolean FinalizeExcepInfo)
        {
            Exception E;
            // Only for status 0x80020009 are the ExcepInfo description, code, source and help
            // fields turned into an EOleException; any other status becomes an EOleSysError.
            if (Status == unchecked((Int32)0x80020009))
                E = new EOleException(ExcepInfo.bstrDescription, ExcepInfo.wCode, ExcepInfo.bstrSource, ExcepInfo.bstrHelpFile, ExcepInfo.dwHelpContext);
            else
                E = new EOleSysError("", Status, 0);
            throw E;
        }

        public static void DispatchInvokeError(Int32 Status, tagEXCEPINFO ExcepInfo)
        {
            // ExcepInfo arrives by value, so the ref passed on refers to this method's own copy.
            DispCallError(Status, ref ExcepInfo, null, false);
        }
    } /* class ComObj */
}
