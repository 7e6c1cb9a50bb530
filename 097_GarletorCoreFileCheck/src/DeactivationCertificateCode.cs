/*
 * Holds a deactivation certificate string; the constructor stores the given value unchanged in
 * Code, which callers can later replace.
 */
using System;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// Used when de-activating licenses.
    /// </summary>
    public class DeactivationCertificateCode
    {
        public DeactivationCertificateCode(String exportLicenseCertificateCode)
        {
            Code = exportLicenseCertificateCode;
        }

        /// <summary>
        /// Checkout certificate value
        /// </summary>
        public string Code { get; set; }
    }
}
