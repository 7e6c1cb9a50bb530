namespace Elrevia.Vcl.Mapi
{
  using System;
  using System.Runtime.InteropServices;

  // The Mapi unit's records that the import declarations name and that no other file of the
  // unit holds, laid out as mapi.h declares them (Simple MAPI is ANSI only).

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct MapiRecipDesc
  {
    public uint ulReserved;
    public uint ulRecipClass;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpszName;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpszAddress;
    public uint ulEIDSize;
    public IntPtr lpEntryID;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct MapiMessage
  {
    public uint ulReserved;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpszSubject;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpszNoteText;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpszMessageType;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpszDateReceived;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpszConversationID;
    public uint flFlags;
    public IntPtr lpOriginator;
    public uint nRecipCount;
    public IntPtr lpRecips;
    public uint nFileCount;
    public IntPtr lpFiles;
  }
}
