/*
 * Declares enumerations with explicit values and underlying types, each marked with a TUnitName
 * attribute naming its unit. The byte ones take one byte and the uint ones four, which fixes their
 * size wherever they are stored or marshalled.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    #region Enumerations
    /// <summary>UNDONAMEID
    /// ENUM : byte
    /// </summary>
    [TUnitName("Elrevia.Vcl.RichEdit")]
    public enum UNDONAMEID : byte
    {
        /// <summary>
        /// Zero is UID_UNKNOWN, so default(UNDONAMEID) reads as unknown, and a cast from a byte
        /// above 5 still yields an unnamed value.
        /// </summary>
        UID_UNKNOWN = 0,
        UID_TYPING = 1,
        UID_DELETE = 2,
        UID_DRAGDROP = 3,
        UID_CUT = 4,
        UID_PASTE = 5,
    }

    /// <summary>_COMPUTER_NAME_FORMAT
    /// ENUM : uint
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum _COMPUTER_NAME_FORMAT : uint
    {
        ComputerNameNetBIOS = 0,
        ComputerNameDnsHostname = 1,
        ComputerNameDnsDomain = 2,
        ComputerNameDnsFullyQualified = 3,
        ComputerNamePhysicalNetBIOS = 4,
        ComputerNamePhysicalDnsHostname = 5,
        ComputerNamePhysicalDnsDomain = 6,
        ComputerNamePhysicalDnsFullyQualified = 7,
        /// <summary>
        /// Equals the count of the eight formats before it, 0 through 7.
        /// </summary>
        ComputerNameMax = 8,
    }

    /// <summary>_FINDEX_INFO_LEVELS
    /// ENUM : uint
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum _FINDEX_INFO_LEVELS : uint
    {
        FindExInfoStandard = 0,
        /// <summary>
        /// One more than the only level, FindExInfoStandard.
        /// </summary>
        FindExInfoMaxInfoLevel = 1,
    }

    /// <summary>_FINDEX_SEARCH_OPS
    /// ENUM : uint
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum _FINDEX_SEARCH_OPS : uint
    {
        FindExSearchNameMatch = 0,
        FindExSearchLimitToDirectories = 1,
        FindExSearchLimitToDevices = 2,
        /// <summary>
        /// Equals three, the number of operations listed before it.
        /// </summary>
        FindExSearchMaxSearchOp = 3,
    }

    /// <summary>_GET_FILEEX_INFO_LEVELS
    /// ENUM : uint
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum _GET_FILEEX_INFO_LEVELS : uint
    {
        GetFileExInfoStandard = 0,
        /// <summary>
        /// One past GetFileExInfoStandard, its only other member.
        /// </summary>
        GetFileExMaxInfoLevel = 1,
    }

    /// <summary>tagDTI_ADTIWUI
    /// ENUM : byte
    /// </summary>
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public enum tagDTI_ADTIWUI : byte
    {
        DTI_ADDUI_DEFAULT = 0,
        DTI_ADDUI_DISPSUBWIZARD = 1,
    }

    /// <summary>tagREGKIND
    /// ENUM : byte
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public enum tagREGKIND : byte
    {
        REGKIND_DEFAULT = 0,
        REGKIND_REGISTER = 1,
        /// <summary>
        /// Values are fixed explicitly, so reordering members would not change the stored numbers.
        /// </summary>
        REGKIND_NONE = 2,
    }
    #endregion
}
