/*
 * Emulates the Win32 registry calls on Microsoft.Win32.RegistryKey and returns Win32 error codes
 * instead of throwing. Opened keys live in a static table under numbers that RegHandle hands out,
 * counting up from 1. RegKey maps a number back to its key, and RegCloseKey removes the entry and
 * closes the key. The table is locked for every lookup and change, so several threads can open and
 * close keys at once. Only security and access exceptions become ERROR_ACCESS_DENIED, and other
 * exceptions from the framework reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Elrevia.Vcl.Windows
{
    /// <summary>
    /// FILETIME layout: a 64-bit value split into low and high 32-bit halves.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    // The registry functions of the Windows unit, over the framework's Microsoft.Win32.Registry,
    // which also runs where there is no Win32 registry. A key handle is a number standing for an
    // open RegistryKey; the predefined HKEY_* roots stand for the framework's root keys.
    public partial class Unit
    {
        /// <summary>
        /// ERROR_MORE_DATA means the buffer was too small and the size needed has been written
        /// back.
        /// </summary>
        public const int ERROR_SUCCESS = 0;
        public const int ERROR_FILE_NOT_FOUND = 2;
        public const int ERROR_ACCESS_DENIED = 5;
        public const int ERROR_INVALID_HANDLE = 6;
        public const int ERROR_MORE_DATA = 234;
        /// <summary>
        /// Value type codes that RegQueryValueEx reports and RegSetValueEx reads.
        /// </summary>
        public const uint REG_SZ = 1;
        public const uint REG_BINARY = 3;
        public const uint REG_DWORD = 4;
        /// <summary>
        /// The dispositions RegCreateKeyEx reports.
        /// </summary>
        public const uint REG_CREATED_NEW_KEY = 1;
        public const uint REG_OPENED_EXISTING_KEY = 2;
        // KEY_SET_VALUE | KEY_CREATE_SUB_KEY: the access bits that need a writable key.
        private const uint KeyWriteBits = 0x0006;

        /// <summary>
        /// Open keys by handle number, shared by all threads and guarded by locking the dictionary
        /// itself.
        /// </summary>
        private static readonly Dictionary<uint, RegistryKey> RegKeys = new Dictionary<uint, RegistryKey>();
        /// <summary>
        /// Incremented before use, so the first handle is 1 and 0 never names a key.
        /// </summary>
        private static uint LastRegKey;

        /// <summary>
        /// The open key a handle stands for, or null for a handle that is not open.
        /// </summary>
        public static RegistryKey RegKey([HKEY] uint hKey)
        {
            // The predefined roots are answered without the table, so they need no opening or
            // closing.
            switch (hKey)
            {
                case 0x80000000: return Microsoft.Win32.Registry.ClassesRoot;
                case 0x80000001: return Microsoft.Win32.Registry.CurrentUser;
                case 0x80000002: return Microsoft.Win32.Registry.LocalMachine;
                case 0x80000003: return Microsoft.Win32.Registry.Users;
                case 0x80000005: return Microsoft.Win32.Registry.CurrentConfig;
            }
            // Any other number is looked up under the lock. An unknown or closed handle yields
            // null, which callers turn into ERROR_INVALID_HANDLE.
            lock (RegKeys)
            {
                RegistryKey Result;
                return RegKeys.TryGetValue(hKey, out Result) ? Result : null;
            }
        }

        /// <summary>
        /// Stores the key under a fresh number. The caller owns that handle until RegCloseKey,
        /// which is what closes the RegistryKey.
        /// </summary>
        private static uint RegHandle(RegistryKey Key)
        {
            lock (RegKeys)
            {
                RegKeys[++LastRegKey] = Key;
                return LastRegKey;
            }
        }

        /// <summary>
        /// samDesired matters only through its write bits, which decide whether the key opens
        /// writable.
        /// </summary>
        public static int RegOpenKeyEx([HKEY] uint hKey, string lpSubKey, uint ulOptions, uint samDesired, [HKEY] out uint phkResult)
        {
            phkResult = 0;
            RegistryKey Parent = RegKey(hKey);
            if (Parent == null) return ERROR_INVALID_HANDLE;
            try
            {
                // A null subkey becomes the empty name. For example, samDesired 0x20019 has
                // neither bit of 0x0006 set, so the key opens read-only, while 0x20006 opens it
                // writable.
                RegistryKey Key = Parent.OpenSubKey(lpSubKey ?? "", (samDesired & KeyWriteBits) != 0);
                // OpenSubKey answers null when the subkey does not exist.
                if (Key == null) return ERROR_FILE_NOT_FOUND;
                phkResult = RegHandle(Key);
                return ERROR_SUCCESS;
            }
            catch (Exception E) when (E is System.Security.SecurityException || E is UnauthorizedAccessException)
            {
                return ERROR_ACCESS_DENIED;
            }
        }

        public static int RegCreateKeyEx([HKEY] uint hKey, string lpSubKey, uint Reserved, string lpClass, uint dwOptions, uint samDesired, IntPtr lpSecurityAttributes, [HKEY] out uint phkResult, out uint lpdwDisposition)
        {
            phkResult = 0;
            lpdwDisposition = 0;
            RegistryKey Parent = RegKey(hKey);
            if (Parent == null) return ERROR_INVALID_HANDLE;
            try
            {
                // The probe only decides the disposition. It is closed at once, and CreateSubKey
                // opens the key again, writable, for the handle.
                RegistryKey Existing = Parent.OpenSubKey(lpSubKey);
                lpdwDisposition = Existing != null ? REG_OPENED_EXISTING_KEY : REG_CREATED_NEW_KEY;
                if (Existing != null) Existing.Close();
                phkResult = RegHandle(Parent.CreateSubKey(lpSubKey));
                return ERROR_SUCCESS;
            }
            catch (Exception E) when (E is System.Security.SecurityException || E is UnauthorizedAccessException)
            {
                return ERROR_ACCESS_DENIED;
            }
        }

        /// <summary>
        /// Byte form of a value. A string comes back as Encoding.Default bytes with a terminating
        /// zero, and a DWORD as the four bytes of BitConverter. Every other kind is reported as
        /// REG_BINARY, carrying the value's bytes when it is a byte array and no bytes otherwise.
        /// </summary>
        public static int RegQueryValueEx([HKEY] uint hKey, string lpValueName, IntPtr lpReserved, out uint lpType, byte[] lpData, ref uint lpcbData)
        {
            lpType = 0;
            RegistryKey Key = RegKey(hKey);
            if (Key == null) return ERROR_INVALID_HANDLE;
            // DoNotExpandEnvironmentNames returns %...% references as stored. A missing value
            // reads as null and gives ERROR_FILE_NOT_FOUND.
            object Value = Key.GetValue(lpValueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            if (Value == null) return ERROR_FILE_NOT_FOUND;
            byte[] Bytes;
            switch (Key.GetValueKind(lpValueName))
            {
                // For example, "abc" becomes the four bytes 61 62 63 00.
                case RegistryValueKind.String: lpType = REG_SZ; Bytes = System.Text.Encoding.Default.GetBytes((string)Value + "\0"); break;
                case RegistryValueKind.DWord: lpType = REG_DWORD; Bytes = BitConverter.GetBytes((int)Value); break;
                default: lpType = REG_BINARY; Bytes = Value as byte[] ?? new byte[0]; break;
            }
            // A null lpData is a size query and always counts as fitting. Otherwise the bytes must
            // fit both lpcbData and the array. For example, 4 bytes against lpcbData 2 copies
            // nothing, sets lpcbData to 4 and returns ERROR_MORE_DATA.
            bool Fits = lpData == null || Bytes.Length <= lpcbData && Bytes.Length <= lpData.Length;
            if (lpData != null && Fits) Array.Copy(Bytes, lpData, Bytes.Length);
            // The size is written back in every case, so a caller can query with null, allocate,
            // and call again.
            lpcbData = (uint)Bytes.Length;
            return Fits ? ERROR_SUCCESS : ERROR_MORE_DATA;
        }

        public static int RegOpenKey([HKEY] uint hKey, string lpSubKey, [HKEY] out uint phkResult)
        {
            // Always asks for write access, so a key the caller may only read gives
            // ERROR_ACCESS_DENIED here.
            return RegOpenKeyEx(hKey, lpSubKey, 0, KeyWriteBits, out phkResult);
        }

        // The text form of a REG_SZ value; lpcbData is the buffer's size in characters.
        public static int RegQueryValueEx([HKEY] uint hKey, string lpValueName, IntPtr lpReserved, IntPtr lpType, System.Text.StringBuilder lpData, ref int lpcbData)
        {
            // Only string values are found; other kinds read as null and give
            // ERROR_FILE_NOT_FOUND.
            RegistryKey Key = RegKey(hKey);
            if (Key == null) return ERROR_INVALID_HANDLE;
            string Value = Key.GetValue(lpValueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames) as string;
            if (Value == null) return ERROR_FILE_NOT_FOUND;
            // The text plus a terminating zero must fit in lpcbData characters. "abc" needs at
            // least 4; with 3 the call returns ERROR_MORE_DATA and sets lpcbData to 4. The text is
            // appended to whatever lpData already holds.
            bool Fits = Value.Length < lpcbData;
            if (Fits) lpData.Append(Value);
            lpcbData = Value.Length + 1;
            return Fits ? ERROR_SUCCESS : ERROR_MORE_DATA;
        }

        // lpData holds cbData bytes; a REG_SZ value ends at its first zero byte.
        public static int RegSetValueEx([HKEY] uint hKey, string lpValueName, uint Reserved, uint dwType, byte[] lpData, uint cbData)
        {
            RegistryKey Key = RegKey(hKey);
            if (Key == null) return ERROR_INVALID_HANDLE;
            // The smaller of cbData and the array length bounds the bytes used for strings and
            // binary values.
            int Length = System.Math.Min((int)cbData, lpData.Length);
            try
            {
                if (dwType == REG_SZ)
                {
                    // Decoded with the same Encoding.Default that RegQueryValueEx encodes with, so
                    // bytes read from a REG_SZ value can be written back as they came.
                    string Text = System.Text.Encoding.Default.GetString(lpData, 0, Length);
                    // Text after the first zero is dropped: the bytes 61 62 00 63 store "ab".
                    int Zero = Text.IndexOf('\0');
                    Key.SetValue(lpValueName ?? "", Zero < 0 ? Text : Text.Substring(0, Zero), RegistryValueKind.String);
                }
                else if (dwType == REG_DWORD)
                    Key.SetValue(lpValueName ?? "", BitConverter.ToInt32(lpData, 0), RegistryValueKind.DWord);
                else
                {
                    // Copies just Length bytes, so a larger buffer does not add its tail to the
                    // value.
                    byte[] Bytes = new byte[Length];
                    Array.Copy(lpData, Bytes, Length);
                    Key.SetValue(lpValueName ?? "", Bytes, RegistryValueKind.Binary);
                }
                return ERROR_SUCCESS;
            }
            catch (Exception E) when (E is System.Security.SecurityException || E is UnauthorizedAccessException)
            {
                return ERROR_ACCESS_DENIED;
            }
        }

        // Deletes a key that has no subkeys.
        public static int RegDeleteKey([HKEY] uint hKey, string lpSubKey)
        {
            RegistryKey Parent = RegKey(hKey);
            if (Parent == null) return ERROR_INVALID_HANDLE;
            try
            {
                // The true argument makes a missing subkey throw ArgumentException, which is
                // reported as ERROR_FILE_NOT_FOUND. A key that still has subkeys throws
                // InvalidOperationException, which is reported as ERROR_ACCESS_DENIED.
                Parent.DeleteSubKey(lpSubKey, true);
                return ERROR_SUCCESS;
            }
            catch (ArgumentException)
            {
                return ERROR_FILE_NOT_FOUND;
            }
            catch (Exception E) when (E is System.Security.SecurityException || E is UnauthorizedAccessException || E is InvalidOperationException)
            {
                return ERROR_ACCESS_DENIED;
            }
        }

        public static int RegCloseKey([HKEY] uint hKey)
        {
            RegistryKey Key;
            lock (RegKeys)
            {
                // A number from 0x80000000 up that is not in the table, such as a predefined root,
                // closes successfully without doing anything. Any other unknown number gives
                // ERROR_INVALID_HANDLE.
                if (!RegKeys.TryGetValue(hKey, out Key)) return hKey >= 0x80000000 ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
                RegKeys.Remove(hKey);
            }
            // The entry is removed under the lock but the key is closed outside it, so closing
            // does not hold up other registry calls.
            Key.Close();
            return ERROR_SUCCESS;
        }
    }
}
