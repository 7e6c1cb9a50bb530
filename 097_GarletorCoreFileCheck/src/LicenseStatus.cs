namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// The outcome of License.Authorize.
    /// </summary>
    public enum LicenseStatus
    {
        NotAuthorized,
        Authorized,
        DemoExpired,
        LeaseExpired,
        ExportExpired
    }
}
