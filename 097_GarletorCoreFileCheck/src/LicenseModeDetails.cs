namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// The details the library writes back from CheckLicense and AuditLicense. License.Authorize
    /// names these and tests the others (6, 9, 10, 15, 16, 17) by number.
    /// </summary>
    public enum LicenseModeDetails
    {
        Undefined = 1,
        Permanent = 2,
        Uses = 3,
        DemoTime = 4,
        Lease = 5,
        DemoTimeUses = 7,
        RuntimeLease = 8,
        RuntimeLeaseExpired = 11,
        ExportLease = 12,
        ExportLeaseExpired = 13
    }
}
