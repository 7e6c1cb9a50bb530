using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinInet
{
    /// <summary>TInternetAsyncResult Pascal record</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TInternetAsyncResult
    {
        /// <summary>uint</summary>
        public uint dwResult;
        /// <summary>uint</summary>
        public uint dwError;
    }
    /// <summary>TInternetPrefetchStatus Pascal record</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TInternetPrefetchStatus
    {
        /// <summary>uint</summary>
        public uint dwStatus;
        /// <summary>uint</summary>
        public uint dwSize;
    }
    /// <summary>INTERNET_PROXY_INFO Pascal record</summary>
    public struct INTERNET_PROXY_INFO
    {
        /// <summary>uint</summary>
        public uint dwAccessType;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszProxy;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszProxyBypass;
    }
    /// <summary>INTERNET_VERSION_INFO Pascal record</summary>
    public struct INTERNET_VERSION_INFO
    {
        /// <summary>uint</summary>
        public uint dwMajorVersion;
        /// <summary>uint</summary>
        public uint dwMinorVersion;
    }
    /// <summary>HTTP_VERSION_INFO Pascal record</summary>
    public struct HTTP_VERSION_INFO
    {
        /// <summary>uint</summary>
        public uint dwMajorVersion;
        /// <summary>uint</summary>
        public uint dwMinorVersion;
    }
    /// <summary>INTERNET_CONNECTED_INFO Pascal record</summary>
    public struct INTERNET_CONNECTED_INFO
    {
        /// <summary>uint</summary>
        public uint dwConnectedState;
        /// <summary>uint</summary>
        public uint dwFlags;
    }
    /// <summary>URL_COMPONENTS Pascal record</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct URL_COMPONENTS
    {
        /// <summary>uint</summary>
        public uint dwStructSize;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszScheme;
        /// <summary>uint</summary>
        public uint dwSchemeLength;
        /// <summary>int</summary>
        public int nScheme;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszHostName;
        /// <summary>uint</summary>
        public uint dwHostNameLength;
        /// <summary>ushort</summary>
        public ushort nPort;
        /// <summary>ushort</summary>
        public ushort pad;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszUserName;
        /// <summary>uint</summary>
        public uint dwUserNameLength;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszPassword;
        /// <summary>uint</summary>
        public uint dwPasswordLength;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszUrlPath;
        /// <summary>uint</summary>
        public uint dwUrlPathLength;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszExtraInfo;
        /// <summary>uint</summary>
        public uint dwExtraInfoLength;
    }
    /// <summary>INTERNET_CERTIFICATE_INFO Pascal record</summary>
    public struct INTERNET_CERTIFICATE_INFO
    {
        /// <summary>Elrevia.Vcl.Windows._FILETIME</summary>
        public _FILETIME ftExpiry;
        /// <summary>Elrevia.Vcl.Windows._FILETIME</summary>
        public _FILETIME ftStart;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszSubjectInfo;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszIssuerInfo;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszProtocolName;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszSignatureAlgName;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszEncryptionAlgName;
        /// <summary>uint</summary>
        public uint dwKeySize;
    }
    /// <summary>INTERNET_BUFFERS Pascal record</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct INTERNET_BUFFERS
    {
        /// <summary>uint</summary>
        public uint dwStructSize;
        /// <summary>nint</summary>
        public nint Next;
        /// <summary>nint</summary>
        public nint lpcszHeader;
        /// <summary>uint</summary>
        public uint dwHeadersLength;
        /// <summary>uint</summary>
        public uint dwHeadersTotal;
        /// <summary>nint</summary>
        public nint lpvBuffer;
        /// <summary>uint</summary>
        public uint dwBufferLength;
        /// <summary>uint</summary>
        public uint dwBufferTotal;
        /// <summary>uint</summary>
        public uint dwOffsetLow;
        /// <summary>uint</summary>
        public uint dwOffsetHigh;
    }
    /// <summary>INTERNET_BUFFERSA Pascal record</summary>
    public struct INTERNET_BUFFERSA
    {
        /// <summary>uint</summary>
        public uint dwStructSize;
        /// <summary>nint</summary>
        public nint Next;
        /// <summary>nint</summary>
        public nint lpcszHeader;
        /// <summary>uint</summary>
        public uint dwHeadersLength;
        /// <summary>uint</summary>
        public uint dwHeadersTotal;
        /// <summary>nint</summary>
        public nint lpvBuffer;
        /// <summary>uint</summary>
        public uint dwBufferLength;
        /// <summary>uint</summary>
        public uint dwBufferTotal;
        /// <summary>uint</summary>
        public uint dwOffsetLow;
        /// <summary>uint</summary>
        public uint dwOffsetHigh;
    }
    /// <summary>INTERNET_BUFFERSW Pascal record</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct INTERNET_BUFFERSW
    {
        /// <summary>uint</summary>
        public uint dwStructSize;
        /// <summary>nint</summary>
        public nint Next;
        /// <summary>nint</summary>
        public nint lpcszHeader;
        /// <summary>uint</summary>
        public uint dwHeadersLength;
        /// <summary>uint</summary>
        public uint dwHeadersTotal;
        /// <summary>nint</summary>
        public nint lpvBuffer;
        /// <summary>uint</summary>
        public uint dwBufferLength;
        /// <summary>uint</summary>
        public uint dwBufferTotal;
        /// <summary>uint</summary>
        public uint dwOffsetLow;
        /// <summary>uint</summary>
        public uint dwOffsetHigh;
    }
    /// <summary>GOPHER_FIND_DATA Pascal record</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct GOPHER_FIND_DATA
    {
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string DisplayString;
        /// <summary>uint</summary>
        public uint GopherType;
        /// <summary>uint</summary>
        public uint SizeLow;
        /// <summary>uint</summary>
        public uint SizeHigh;
        /// <summary>Elrevia.Vcl.Windows._FILETIME</summary>
        public _FILETIME LastModificationTime;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 654)]
        public string Locator;
    }
    /// <summary>GOPHER_FIND_DATAA Pascal record</summary>
    public struct GOPHER_FIND_DATAA
    {
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string DisplayString;
        /// <summary>uint</summary>
        public uint GopherType;
        /// <summary>uint</summary>
        public uint SizeLow;
        /// <summary>uint</summary>
        public uint SizeHigh;
        /// <summary>Elrevia.Vcl.Windows._FILETIME</summary>
        public _FILETIME LastModificationTime;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 654)]
        public string Locator;
    }
    /// <summary>GOPHER_FIND_DATAW Pascal record</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct GOPHER_FIND_DATAW
    {
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string DisplayString;
        /// <summary>uint</summary>
        public uint GopherType;
        /// <summary>uint</summary>
        public uint SizeLow;
        /// <summary>uint</summary>
        public uint SizeHigh;
        /// <summary>Elrevia.Vcl.Windows._FILETIME</summary>
        public _FILETIME LastModificationTime;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 654)]
        public string Locator;
    }
    /// <summary>GOPHER_ADMIN_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_ADMIN_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint Comment;
        /// <summary>nint</summary>
        public nint EmailAddress;
    }
    /// <summary>GOPHER_MOD_DATE_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_MOD_DATE_ATTRIBUTE_TYPE
    {
        /// <summary>Elrevia.Vcl.Windows._FILETIME</summary>
        public _FILETIME DateAndTime;
    }
    /// <summary>GOPHER_TTL_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_TTL_ATTRIBUTE_TYPE
    {
        /// <summary>uint</summary>
        public uint Ttl;
    }
    /// <summary>GOPHER_SCORE_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_SCORE_ATTRIBUTE_TYPE
    {
        /// <summary>int</summary>
        public int Score;
    }
    /// <summary>GOPHER_SCORE_RANGE_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_SCORE_RANGE_ATTRIBUTE_TYPE
    {
        /// <summary>int</summary>
        public int LowerBound;
        /// <summary>int</summary>
        public int UpperBound;
    }
    /// <summary>GOPHER_SITE_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_SITE_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint Site;
    }
    /// <summary>GOPHER_ORGANIZATION_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_ORGANIZATION_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint Organization;
    }
    /// <summary>GOPHER_LOCATION_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_LOCATION_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint Location;
    }
    /// <summary>GOPHER_GEOGRAPHICAL_LOCATION_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_GEOGRAPHICAL_LOCATION_ATTRIBUTE_TYPE
    {
        /// <summary>int</summary>
        public int DegreesNorth;
        /// <summary>int</summary>
        public int MinutesNorth;
        /// <summary>int</summary>
        public int SecondsNorth;
        /// <summary>int</summary>
        public int DegreesEast;
        /// <summary>int</summary>
        public int MinutesEast;
        /// <summary>int</summary>
        public int SecondsEast;
    }
    /// <summary>GOPHER_TIMEZONE_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_TIMEZONE_ATTRIBUTE_TYPE
    {
        /// <summary>int</summary>
        public int Zone;
    }
    /// <summary>GOPHER_PROVIDER_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_PROVIDER_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint Provider;
    }
    /// <summary>GOPHER_VERSION_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_VERSION_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint Version;
    }
    /// <summary>GOPHER_ABSTRACT_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_ABSTRACT_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint ShortAbstract;
        /// <summary>nint</summary>
        public nint AbstractFile;
    }
    /// <summary>GOPHER_VIEW_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_VIEW_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint ContentType;
        /// <summary>nint</summary>
        public nint Language;
        /// <summary>uint</summary>
        public uint Size;
    }
    /// <summary>GOPHER_VERONICA_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_VERONICA_ATTRIBUTE_TYPE
    {
        /// <summary>Elrevia.Delphi.LongBool</summary>
        public LongBool TreeWalk;
    }
    /// <summary>GOPHER_ASK_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_ASK_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint QuestionType;
        /// <summary>nint</summary>
        public nint QuestionText;
    }
    /// <summary>GOPHER_UNKNOWN_ATTRIBUTE_TYPE Pascal record</summary>
    public struct GOPHER_UNKNOWN_ATTRIBUTE_TYPE
    {
        /// <summary>nint</summary>
        public nint Text;
    }
}
