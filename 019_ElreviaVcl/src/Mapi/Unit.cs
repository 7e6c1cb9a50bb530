/*
 * Wraps the Simple MAPI entry points of MAPI32.DLL so that each call first checks, once per
 * process, whether MAPI is present. Each public wrapper calls InitUnit, which on its first run
 * reads the OS version and then either a registry value or the Mail section of the profile, and
 * finally tries to load the DLL. The result is kept in the shared mapiAvailable flag. When that
 * flag is false, no native call is made: the wrapper returns 1 and sets any out handle or pointer
 * to zero. The constants supply return codes and flag bits for these calls.
 */
namespace Elrevia.Vcl.Mapi
{
  using System;
  using Elrevia.Vcl.Windows;
  using System.Runtime.InteropServices;
  using System.Text;

  /// <remarks>
  /// Simple MAPI unit
  /// </remarks>
  public class Unit
  {
    
    #region Constants

    /// <summary>
    /// Description: MAPI return codes
    /// </summary>
    public const byte
                        SUCCESS_SUCCESS = 0,
                        MAPI_USER_ABORT = 1,
                        MAPI_E_USER_ABORT = 1,
                        MAPI_E_FAILURE = 2,
                        MAPI_E_LOGON_FAILURE = 3,
                        MAPI_E_LOGIN_FAILURE = 3,
                        MAPI_E_DISK_FULL = 4,
                        MAPI_E_INSUFFICIENT_MEMORY = 5,
                        MAPI_E_ACCESS_DENIED = 6,
                        MAPI_E_TOO_MANY_SESSIONS = 8,
                        MAPI_E_TOO_MANY_FILES = 9,
                        MAPI_E_TOO_MANY_RECIPIENTS = 10,
                        MAPI_E_ATTACHMENT_NOT_FOUND = 11,
                        MAPI_E_ATTACHMENT_OPEN_FAILURE = 12,
                        MAPI_E_ATTACHMENT_WRITE_FAILURE = 13,
                        MAPI_E_UNKNOWN_RECIPIENT = 14,
                        MAPI_E_BAD_RECIPTYPE = 15,
                        MAPI_E_NO_MESSAGES = 16,
                        MAPI_E_INVALID_MESSAGE = 17,
                        MAPI_E_TEXT_TOO_LARGE = 18,
                        MAPI_E_INVALID_SESSION = 19,
                        MAPI_E_TYPE_NOT_SUPPORTED = 20,
                        MAPI_E_AMBIGUOUS_RECIPIENT = 21,
                        MAPI_E_AMBIG_RECIP = 21,
                        MAPI_E_MESSAGE_IN_USE = 22,
                        MAPI_E_NETWORK_FAILURE = 23,
                        MAPI_E_INVALID_EDITFIELDS = 24,
                        MAPI_E_INVALID_RECIPS = 25,
                        MAPI_E_NOT_SUPPORTED = 26;

    /// <summary>
    /// Description: The null session handle
    /// </summary>
    public const byte
                        lhSessionNull = 0;

    /// <summary>
    /// Description: Attachment flags
    /// </summary>
    public const byte
                        MAPI_OLE = 1,
                        MAPI_OLE_STATIC = 2;

    /// <summary>
    /// Description: Recipient class
    /// </summary>
    public const byte
                        MAPI_ORIG = 0,
                        MAPI_TO = 1,
                        MAPI_CC = 2,
                        MAPI_BCC = 3;

    /// <summary>
    /// Description: Recipient attributes
    /// </summary>
    public const byte
                        MAPI_UNREAD = 1,
                        MAPI_RECEIPT_REQUESTED = 2,
                        MAPI_SENT = 4;

    /// <summary>
    /// Description: Flags to be passed to MapiLogon
    /// </summary>
    public const byte
                      MAPI_LOGON_UI = 1;
    /// <summary>
    /// Declared as uint because 131072 does not fit in a ushort; the byte and ushort flags around
    /// it widen to uint when passed as flFlags.
    /// </summary>
    public const uint
                      MAPI_PASSWORD_UI = 131072;
    /// <summary>
    /// Combined into MAPI_SIMPLE_EXPLICIT below.
    /// </summary>
    public const byte
                      MAPI_NEW_SESSION = 2;
    /// <summary>
    /// Shared bit of both combined logon presets below.
    /// </summary>
    public const ushort
                        MAPI_FORCE_DOWNLOAD = 4096;
    /// <summary>
    /// MAPI_ALLOW_OTHERS is part of MAPI_SIMPLE_DEFAULT and MAPI_EXPLICIT_PROFILE is part of
    /// MAPI_SIMPLE_EXPLICIT.
    /// </summary>
    public const byte
                        MAPI_ALLOW_OTHERS = 8,
                        MAPI_EXPLICIT_PROFILE = 16,
                        MAPI_EXTENDED = 32,
                        MAPI_USE_DEFAULT = 64;
    /// <summary>
    /// Preset logon flag sets built by OR: 1 | 4096 | 8 gives 4105 for the default, and 2 | 4096 |
    /// 16 gives 4114 for the explicit one.
    /// </summary>
    public const ushort
                        MAPI_SIMPLE_DEFAULT = (Unit.MAPI_LOGON_UI | Unit.MAPI_FORCE_DOWNLOAD | Unit.MAPI_ALLOW_OTHERS),
                        MAPI_SIMPLE_EXPLICIT = (Unit.MAPI_NEW_SESSION | Unit.MAPI_FORCE_DOWNLOAD | Unit.MAPI_EXPLICIT_PROFILE);

    /// <summary>
    /// Description: Flags to be passed to Logoff
    /// </summary>
    public const byte
                        MAPI_LOGOFF_SHARED = 1;
    /// <summary>
    /// Separate bit from MAPI_LOGOFF_SHARED, so the two can be OR-ed into one flFlags value for
    /// MapiLogOff.
    /// </summary>
    public const byte
                        MAPI_LOGOFF_UI = 2;

    /// <summary>
    /// Description: Flags to be passed to SendMail and its friends
    /// </summary>
    public const byte
                      MAPI_DIALOG = 8;

    /// <summary>
    /// Description: Flags to be passed to FindNext and ReadMail
    /// </summary>
    public const byte
                      MAPI_UNREAD_ONLY = 32;

    /// <summary>
    /// Description: Flags to be passed to FindNext
    /// </summary>
    public const ushort
                        MAPI_GUARANTEE_FIFO = 256;

    /// <summary>
    /// Description: Flags to be passed to ReadMail and SaveMessage
    /// </summary>
    public const ushort
                         MAPI_LONG_MSGID = 16384;
    /// <summary>
    /// Bit 128, distinct from MAPI_UNREAD_ONLY (32) and MAPI_ENVELOPE_ONLY (64), so these read
    /// options can be combined.
    /// </summary>
    public const byte
                      MAPI_PEEK = 128;

    /// <summary>
    /// Description: Flags for ReadMail
    /// </summary>
    public const ushort
                        MAPI_SUPPRESS_ATTACH = 2048;
    /// <summary>
    /// Both values are single bits, so they can be OR-ed with the other ReadMail flags: 64 | 512
    /// gives 576.
    /// </summary>
    public const byte
                        MAPI_ENVELOPE_ONLY = 64;
    /// <summary>
    /// Declared as ushort because 512 exceeds the byte range used for the smaller flags.
    /// </summary>
    public const ushort
                        MAPI_BODY_AS_FILE = 512;

    /// <summary>
    /// Description: AddressBook UI can't modify distribution lists
    /// </summary>
    public const ushort
                        MAPI_AB_NOMODIFY = 1024;

    /// <summary>
    /// Description: The DLL to import from
    /// </summary>
    public const string MAPIDLL = "MAPI32.DLL";
    #endregion

    #region Global Variables

    /// <summary>
    /// Result of the probe in InitUnit. It starts false and is set only when LoadLibrary returns a
    /// non-zero handle, and every wrapper reads it before making a native call.
    /// </summary>
    internal static bool mapiAvailable;
    /// <summary>
    /// Set to true at the start of the first InitUnit run, before any check, so a probe that
    /// returns early is never repeated and mapiAvailable stays false.
    /// </summary>
    internal static bool initialized;

    #endregion

    #region Methods

    /// <summary>
    /// Static constructor that prepares the state shared by every wrapper before the first one
    /// runs.
    /// </summary>
    static Unit()
    {
        // Clears the flag explicitly so that the first InitUnit call always probes.
        initialized = false;
        // Forces the static initialisers of the System and Windows units to run first, because
        // InitUnit calls into the Windows unit for version, registry, profile and library
        // functions.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
        akh();
    }

    /// <summary>
    /// Description: See if MAPI is installed
    /// </summary>
    internal static unsafe void InitUnit()
    {
        // Holds the LoadLibrary handle. It starts at 0 so that the finally block has a defined
        // value even if LoadLibrary throws.
        int library;
        _OSVERSIONINFO versionInfo = new _OSVERSIONINFO();
        UInt32 key, size;
        byte[] value;
        if (!(Unit.initialized))
        {
            Unit.initialized = true;
            library = 0;
            // GetVersionEx needs the structure size filled in before it is called.
            versionInfo.dwOSVersionInfoSize = (UInt32)sizeof(_OSVERSIONINFO);
            Elrevia.Vcl.Windows.Unit.GetVersionEx(ref versionInfo);
            // Chooses how to detect MAPI. For any version above 3.51 (for example 4.0, or 3.52 by
            // this comparison) it uses the registry, and otherwise it uses the profile.
            if (versionInfo.dwMajorVersion > 3 || (versionInfo.dwMajorVersion == 3 && versionInfo.dwMinorVersion > 51))
            {
                // Caps the value read at IntPtr.Size bytes, which is 4 or 8, and this fits the
                // 8-byte buffer allocated below.
                size = (UInt32)IntPtr.Size;
                // If the key cannot be opened, the method returns with mapiAvailable still false.
                // There is no key to close on this path.
                if (Elrevia.Vcl.Windows.Unit.RegOpenKeyEx(2147483650u, "SOFTWARE\\Microsoft\\Windows Messaging Subsystem", 0, 131097, out key) != 0)
                { return; }
                UInt32 valueType;
                value = new byte[8];
                // If the MAPI value cannot be read, the key is closed before returning, so the
                // handle does not stay open on the failure path.
                if (Elrevia.Vcl.Windows.Unit.RegQueryValueEx(key, "MAPI", IntPtr.Zero, out valueType, value, ref size) != 0)
                {
                    Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
                    return;
                }
                Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
                // Accepts only the character '1' followed by a zero byte, so a stored "1" passes,
                // while "0" or "10" fails. The length guards give 0 instead of throwing when an
                // index is past the buffer.
                if (((0 >= value.Length) ? 0 : value[0]) != '1' || ((1 >= value.Length) ? 0 : value[1]) != 0)
                { return; }
            }
            else
            {
                // On older systems, MAPI counts as present when the MAPI entry in the Mail section
                // reads as non-zero. A missing entry falls back to 0 and ends the probe.
                if (Elrevia.Vcl.Windows.Unit.GetProfileInt("Mail", "MAPI", 0) == 0)
                { return; }
            }
            try
            {
                // Loads the DLL only to see whether it can be loaded. The DllImport entries load
                // MAPI32.DLL on their own the first time one of them is called.
                library = Elrevia.Vcl.Windows.Unit.LoadLibrary(MAPIDLL);
                mapiAvailable = (library != 0);
            }
            finally
            {
                // Releases the probe handle whether or not loading worked, so the probe itself
                // does not keep the library loaded.
                Elrevia.Vcl.Windows.Unit.FreeLibrary(library);
            }
        }
    }

    /// <summary>
    /// Description: Open MAPI session
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiLogOn",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiLogOn(UInt32 p0, string p1, string p2, UInt32 p3, UInt32 p4, out UIntPtr p5);
    /// <summary>
    /// Runs the probe, then opens a session through the native call. If MAPI is unavailable, the
    /// session handle is set to UIntPtr.Zero and the method returns 1, the value of
    /// MAPI_E_USER_ABORT above.
    /// </summary>
    public static uint MapiLogOn(uint ulUIParam, string lpszProfileName, string lpszPassword, uint flFlags, uint ulReserved, out UIntPtr lplhSession)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiLogOn(ulUIParam, lpszProfileName, lpszPassword, flFlags, ulReserved, out lplhSession);
        else
        {
            lplhSession = UIntPtr.Zero;
            return 1;
        }
    }

    /// <summary>
    /// Description: Close MAPI session
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiLogOff",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiLogOff(UIntPtr p0, UInt32 p1, UInt32 p2, UInt32 p3);
    /// <summary>
    /// Closes a session handle obtained from MapiLogOn. If MAPI is unavailable, no call is made and
    /// 1 is returned.
    /// </summary>
    public static uint MapiLogOff(UIntPtr lhSession, uint ulUIParam, uint flFlags, uint ulReserved)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiLogOff(lhSession, ulUIParam, flFlags, ulReserved);
        else
            return 1;
    }

    /// <summary>
    /// Description: Send message
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiSendMail",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiSendMail(UIntPtr p0, UInt32 p1, [In] ref MapiMessage p2, UInt32 p3, UInt32 p4);
    /// <summary>
    /// Takes the message by value and passes a reference to that copy to the native call. Because
    /// the call is marked [In], nothing is copied back to the caller. Returns 1 without sending if
    /// MAPI is unavailable.
    /// </summary>
    public static uint MapiSendMail(UIntPtr lhSession, uint ulUIParam, [In] MapiMessage lpMessage, uint flFlags, uint ulReserved)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiSendMail(lhSession, ulUIParam, ref lpMessage, flFlags, ulReserved);
        else
            return 1;
    }

    /// <summary>
    /// Description: Send file attachments
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiSendDocuments",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiSendDocuments(UInt32 p0, string p1, string p2, string p3, UInt32 p4);
    /// <summary>
    /// Passes the delimiter, path list and name list as ANSI strings. No session handle is taken,
    /// so this does not depend on MapiLogOn. Returns 1 if MAPI is unavailable.
    /// </summary>
    public static uint MapiSendDocuments(uint ulUIParam, string lpszDelimChar, string lpszFilePaths, string lpszFileNames, uint ulReserved)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiSendDocuments(ulUIParam, lpszDelimChar, lpszFilePaths, lpszFileNames, ulReserved);
        else
            return 1;
    }

    /// <summary>
    /// Description: Find successive messages of the specified type
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiFindNext",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiFindNext(UIntPtr p0, UInt32 p1, string p2, string p3, UInt32 p4, UInt32 p5, StringBuilder p6);
    /// <summary>
    /// The native call writes the found message ID into lpszMessageID. The caller must give that
    /// builder enough capacity beforehand, because the marshaler passes a buffer of that size. If
    /// MAPI is unavailable, the builder is left untouched.
    /// </summary>
    public static uint MapiFindNext(UIntPtr lhSession, uint ulUIParam, string lpszMessageType, string lpszSeedMessageID, uint flFlags, uint ulReserved, StringBuilder lpszMessageID)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiFindNext(lhSession, ulUIParam, lpszMessageType, lpszSeedMessageID, flFlags, ulReserved, lpszMessageID);
        else
            return 1;
    }

    /// <summary>
    /// Description: Read a message
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiReadMail",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiReadMail(UIntPtr p0, UInt32 p1, string p2, UInt32 p3, UInt32 p4, out IntPtr p5);
    /// <summary>
    /// On success, lppMessage points to memory owned by MAPI, which should be released through
    /// MapiFreeBuffer. If MAPI is unavailable, the pointer is set to IntPtr.Zero, so callers can
    /// test for zero before reading or freeing it.
    /// </summary>
    public static uint MapiReadMail(UIntPtr lhSession, uint ulUIParam, string lpszMessageID, uint flFlags, uint ulReserved, out IntPtr lppMessage)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiReadMail(lhSession, ulUIParam, lpszMessageID, flFlags, ulReserved, out lppMessage);
        else
        {
            lppMessage = IntPtr.Zero;
            return 1;
        }
    }

    /// <summary>
    /// Description: Save a message
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiSaveMail",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiSaveMail(UIntPtr p0, UInt32 p1, [In] ref MapiMessage p2, UInt32 p3, UInt32 p4, StringBuilder p5);
    /// <summary>
    /// As in MapiSendMail, the message goes in as a reference to this method's own copy. The ID the
    /// native side writes is returned through the lpszMessageID builder, so its capacity must be
    /// set by the caller.
    /// </summary>
    public static uint MapiSaveMail(UIntPtr lhSession, uint ulUIParam, [In] MapiMessage lpMessage, uint flFlags, uint ulReserved, StringBuilder lpszMessageID)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiSaveMail(lhSession, ulUIParam, ref lpMessage, flFlags, ulReserved, lpszMessageID);
        else
            return 1;
    }

    /// <summary>
    /// Description: Delete a message
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiDeleteMail",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiDeleteMail(UIntPtr p0, UInt32 p1, string p2, UInt32 p3, UInt32 p4);
    /// <summary>
    /// Deletes the message with the given ID through the native call. If MAPI is unavailable, it
    /// returns 1 and no call is made.
    /// </summary>
    public static uint MapiDeleteMail(UIntPtr lhSession, uint ulUIParam, string lpszMessageID, uint flFlags, uint ulReserved)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiDeleteMail(lhSession, ulUIParam, lpszMessageID, flFlags, ulReserved);
        else
            return 1;
    }

    /// <summary>
    /// Description: Free buffer that was returned from such routines
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiFreeBuffer",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiFreeBuffer(IntPtr p0);
    /// <summary>
    /// Passes the pointer straight to the native free routine. If MAPI is unavailable, it returns 1
    /// and does nothing, which matches MapiReadMail returning a zero pointer in that case.
    /// </summary>
    public static uint MapiFreeBuffer(IntPtr pv)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiFreeBuffer(pv);
        else
            return 1;
    }

    /// <summary>
    /// Description: Address one or more recipients
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiAddress",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiAddress(UIntPtr p0, UInt32 p1, string p2, UInt32 p3, string p4, UInt32 p5, IntPtr p6, UInt32 p7, UInt32 p8, ref UInt32 p9, ref IntPtr p10);
    /// <summary>
    /// The recipient count and array pointer are passed by ref, so the native call can replace them
    /// with a new count and a MAPI-allocated array. If MAPI is unavailable, both keep whatever
    /// values the caller passed in.
    /// </summary>
    public static uint MapiAddress(UIntPtr lhSession, uint ulUIParam, string lpszCaption, uint nEditFields, string lpszLabels, uint nRecips, IntPtr lpRecips, uint flFlags, uint ulReserved, ref uint lpnNewRecips, ref IntPtr lppNewRecips)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiAddress(lhSession, ulUIParam, lpszCaption, nEditFields, lpszLabels, nRecips, lpRecips, flFlags, ulReserved, ref lpnNewRecips, ref lppNewRecips);
        else
            return 1;
    }

    /// <summary>
    /// Description: Display sender details
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiDetails",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiDetails(UIntPtr p0, UInt32 p1, [In] ref MapiRecipDesc p2, UInt32 p3, UInt32 p4);
    /// <summary>
    /// Passes a reference to this method's copy of the recipient with [In], so nothing about the
    /// recipient is copied back. Returns 1 if MAPI is unavailable.
    /// </summary>
    public static uint MapiDetails(UIntPtr lhSession, uint ulUIParam, [In] MapiRecipDesc lpRecip, uint flFlags, uint ulReserved)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiDetails(lhSession, ulUIParam, ref lpRecip, flFlags, ulReserved);
        else
            return 1;
    }

    /// <summary>
    /// Description: Takes a recipient name and converts it to an individual recipient
    /// </summary>
    [DllImport("MAPI32.DLL", EntryPoint = "MapiResolveName",
           CharSet = CharSet.Ansi, SetLastError=true)]
    internal static extern UInt32 NativeMapiResolveName(UIntPtr p0, UInt32 p1, string p2, UInt32 p3, UInt32 p4, ref IntPtr p5);
    /// <summary>
    /// On success, lppRecip is replaced through ref with a pointer to the resolved recipient. If
    /// MAPI is unavailable, the caller's pointer is left as it was and 1 is returned.
    /// </summary>
    public static uint MapiResolveName(UIntPtr lhSession, uint ulUIParam, string lpszName, uint flFlags, uint ulReserved, ref IntPtr lppRecip)
    {
        InitUnit();
        if (Unit.mapiAvailable)
            return NativeMapiResolveName(lhSession, ulUIParam, lpszName, flFlags, ulReserved, ref lppRecip);
        else
            return 1;
    }

    public static void akh()
    {
    }
    #endregion

}

}
