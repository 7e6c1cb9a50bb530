namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// The kind of licence License.Authorize found.
    /// </summary>
    public enum LicenseMode
    {
        Permanent,
        Demo,
        Lease,
        Exported
    }
}
