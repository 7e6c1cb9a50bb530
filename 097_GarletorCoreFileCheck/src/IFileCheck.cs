/*
 * Declares the licensing calls as one disposable contract. Most calls return an Int32 status and
 * pass their results back through ref Int64 arguments or StringBuilder buffers that the caller
 * creates and the callee fills.
 */
using System;
using System.Text;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// The calls into the licensing library that Product and License make; AbstractFileCheck
    /// forwards each to the library's export of the same name.
    /// </summary>
    public interface IFileCheck : IDisposable
    {
        bool ValidateCertificate();
        int CheckLicense(ref Int64 value);
        Int32 ValidateDLL(Int64 customerNumber, Int64 productNumber, ref Int64 value);
        Int32 AuditLicense(ref Int64 returnValue);
        Int32 CheckFlags(Int64 moduleNumber);
        Int32 DisplayInstallationID(StringBuilder installationId);
        Int32 GetComputerID(StringBuilder computerId);
        Int32 GetGeneralPurpose(ref Int64 value);
        Int32 InternetActivate(string licenseCode, StringBuilder proxyPort, Int32 portNumber);
        Int32 InstallLicense(string unlockCode);
        Int32 PutGeneralPurpose(Int64 value, Int64 random, Int64 checksum);
        Int32 RemoveLicense(StringBuilder removalCode);
        Int32 ReturnLicense(string licenseCode, StringBuilder proxyPort, Int64 portNumber);
        /// <summary>
        /// Month, day and year come back through the three ref arguments; being ref, their values
        /// on entry are passed in too.
        /// </summary>
        Int32 ViewExpirationDate(ref Int64 month, ref Int64 day, ref Int64 year);
        Int32 ViewUses(Int64 uses);
        Int32 GetActivationMethod();
        bool UsesLicenseCertificate();
        Int32 ExportLicense(string licenseNumber, StringBuilder certificate);
    }
}
