/*
 * Verifies a file's embedded Authenticode signature through WinVerifyTrust with the generic verify
 * action. The file-info struct is copied into unmanaged memory because the data struct refers to
 * it by IntPtr. That block, together with the path string copied into it, is freed in the finally
 * on every path. No state action is asked for, so no verification state is left open to close.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.Core.FileCheck.Security
{
    /// <summary>
    /// Asks the system's trust provider (wintrust WinVerifyTrust, Authenticode) whether a file
    /// carries a valid embedded signature. Nothing is shown to the user and revocation is not
    /// checked.
    /// </summary>
    internal static class WinTrust
    {
        private static readonly Guid WintrustActionGenericVerifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        private const uint WTD_UI_NONE = 2;
        private const uint WTD_REVOKE_NONE = 0;
        private const uint WTD_CHOICE_FILE = 1;

        /// <summary>
        /// The Unicode charset makes the path marshal as a wide-character string, which the native
        /// struct expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WinTrustFileInfo
        {
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        /// <summary>
        /// Field order and sizes must match the native struct; cbStruct, set from Marshal.SizeOf,
        /// tells the provider which fields it may read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WinTrustData
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
        }

        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WinTrustData pWVTData);

        /// <summary>
        /// True only when the trust provider answers 0 (signed, and the signature is valid).
        /// </summary>
        public static bool VerifyEmbeddedSignature(string fileName)
        {
            var fileInfo = new WinTrustFileInfo();
            fileInfo.cbStruct = (uint) Marshal.SizeOf(typeof(WinTrustFileInfo));
            fileInfo.pcwszFilePath = fileName;

            IntPtr pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo)));
            try
            {
                Marshal.StructureToPtr(fileInfo, pFile, false);
                var data = new WinTrustData();
                data.cbStruct = (uint) Marshal.SizeOf(typeof(WinTrustData));
                data.dwUIChoice = WTD_UI_NONE;
                data.fdwRevocationChecks = WTD_REVOKE_NONE;
                data.dwUnionChoice = WTD_CHOICE_FILE;
                data.pFile = pFile;
                // Any nonzero result gives false, whether the file is unsigned, tampered or
                // unreadable; an hwnd of zero means there is no owner window.
                return WinVerifyTrust(IntPtr.Zero, WintrustActionGenericVerifyV2, ref data) == 0;
            }
            finally
            {
                // DestroyStructure frees the path string that StructureToPtr allocated;
                // FreeHGlobal alone would leak it.
                Marshal.DestroyStructure(pFile, typeof(WinTrustFileInfo));
                Marshal.FreeHGlobal(pFile);
            }
        }
    }
}
