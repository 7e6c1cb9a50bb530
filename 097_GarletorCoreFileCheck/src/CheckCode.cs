namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// The results of the licensing library's calls that Product and License name: zero and
    /// above succeed, negative values are errors. Resources holds a message under each name.
    /// </summary>
    public enum CheckCode
    {
        OK = 0,
        OKServerOverride = 1,
        NoSuchLicense = -1,
        WrongProduct = -2,
        NoSuchId = -3,
        NoSuchInstId = -4,
        ExpiredLicense = -5,
        ExportLeaseExpired = -8,
        UnknownError = -99
    }
}
