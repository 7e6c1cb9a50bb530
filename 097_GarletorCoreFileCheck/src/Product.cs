/*
 * Wraps an IFileCheck implementation behind methods that throw instead of returning codes: each
 * integer result from a FileCheck call is checked and turned into a FileCheckException carrying a
 * CheckCode. One License object, built in the constructor from the same IFileCheck and
 * ProductInfo, is shared by GetLicense, GetLicenseWithoutConsumingSeatsOrUsages and ReturnLicense,
 * and is disposed with this object. Activation, deactivation and ID methods pass a StringBuilder
 * with capacity 1024 for the FileCheck call to fill, then return its text. Borrowing methods act
 * only when the IFileCheck is also an INetworkFileCheck and otherwise do nothing.
 */
using System;
using System.Security.Permissions;
using System.Text;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// Wrapper class for the FileCheck API. 
    /// <exception cref="System.ArgumentNullException" filter="abstractFileCheck == null,licenseInfo == null">
    /// </exception>
    /// </summary>
    public sealed class Product : IDisposable
    {
        /// <summary>
        /// Created once per Product and returned by reference from both license getters, so every
        /// caller shares its state; set to null by Dispose.
        /// </summary>
        private License _licence;

        /// <summary>
        /// Instantiate a new object of this type with the given parameters.
        /// </summary>
        public Product(IFileCheck abstractFileCheck, ProductInfo productInfo)
        {
            if (abstractFileCheck == null)
            {
                throw new ArgumentNullException("abstractFileCheck");
            }

            if (productInfo == null)
            {
                throw new ArgumentNullException("licenseInfo");
            }

            FileCheck = abstractFileCheck;
            ProductInfo = productInfo;

            // Built only after both arguments pass their null checks, so the License never
            // receives a null dependency.
            _licence = new License(FileCheck, ProductInfo);
        }

        public ProductInfo ProductInfo { get; private set; }

        private IFileCheck FileCheck { get; set; }

        public ActivationMethods ActivationMethod
        {
            get
            {
                // Enum.Parse accepts the number as text and returns it as an ActivationMethods
                // value even when no member has that value, so an unexpected code reaches callers
                // as an unnamed value rather than an exception.
                int method = FileCheck.GetActivationMethod();
                var enumName =
                    (ActivationMethods) Enum.Parse(typeof (ActivationMethods), method.ToString());
                return enumName;
            }
        }

        public bool UsesLicenseCertificate
        {
            get { return FileCheck.UsesLicenseCertificate(); }
        }

        public License GetLicense()
        {
            // Authorize runs before LogOn; pair each call with ReturnLicense, which calls LogOff
            // on this same License object.
            _licence.Authorize();
            _licence.LogOn();
            return _licence;
        }

        public License GetLicenseWithoutConsumingSeatsOrUsages()
        {
            // Only Authorize(false) runs and LogOn is skipped, so this result has no LogOff to
            // pair with.
            _licence.Authorize(false);
            return _licence;
        }

        public void ReturnLicense()
        {
            _licence.LogOff();
        }

        public void InternetActivate(string licenseCode, string proxyPort, int portNumber)
        {
            StringBuilder proxyPortStringBuilder = null;

            // A null or empty proxyPort sends a null builder to the FileCheck call; otherwise the
            // text is copied into a builder with capacity 1024.
            if (!string.IsNullOrEmpty(proxyPort))
            {
                proxyPortStringBuilder = new StringBuilder(1024);
                proxyPortStringBuilder.Append(proxyPort);
            }

            int activateResult = FileCheck.InternetActivate(licenseCode, proxyPortStringBuilder, portNumber);

            // Any nonzero result fails here. Enum.Parse keeps values CheckCode does not name, so a
            // result of 7 with no matching member gives a message ending in 7 rather than a member
            // name.
            if (activateResult != 0)
            {
                var enumName =
                    (CheckCode) Enum.Parse(typeof (CheckCode), activateResult.ToString());
                ThrowFileCheckException(enumName);
            }
        }

        public void InternetDeactivate(string licenseCode, string proxyPort, long portNumber)
        {
            StringBuilder proxyPortStringBuilder = null;

            if (!string.IsNullOrEmpty(proxyPort))
            {
                proxyPortStringBuilder = new StringBuilder(1024);
                proxyPortStringBuilder.Append(proxyPort);
            }

            // Goes through FileCheck.ReturnLicense, not the shared License object, with the same
            // proxy handling and nonzero check as InternetActivate; portNumber is a long here.
            int returnLicenseResult = FileCheck.ReturnLicense(licenseCode, proxyPortStringBuilder, portNumber);

            if (returnLicenseResult != 0)
            {
                var enumName =
                    (CheckCode) Enum.Parse(typeof (CheckCode), returnLicenseResult.ToString());
                ThrowFileCheckException(enumName);
            }
        }

        public string GetInstallationID()
        {
            var installationId = new StringBuilder(1024);

            int displayInstallationIdResult = FileCheck.DisplayInstallationID(installationId);
            // Only negative results fail here, unlike the nonzero checks elsewhere; zero and
            // positive results both return the buffer text.
            if (displayInstallationIdResult < 0)
            {
                ThrowFileCheckException(IntToCheckCode(displayInstallationIdResult));
            }

            return installationId.ToString();
        }

        /// <summary>
        /// Installs licenses using the License Key specified. 
        /// </summary>
        public void Activate(string unlockCode)
        {
            int installLicenseResult = FileCheck.InstallLicense(unlockCode);

            // Zero is success; any other value is parsed into a CheckCode and thrown, as in
            // InternetActivate.
            if (installLicenseResult != 0)
            {
                var enumName =
                    (CheckCode) Enum.Parse(typeof (CheckCode), installLicenseResult.ToString());
                ThrowFileCheckException(enumName);
            }
        }

        /// <summary>
        /// Creates a removal number (useful only when an Unlock Key has been used instead of an Unlock Code or a License Certificate).
        /// </summary>
        [Obsolete]
        public ProofOfRemovalCode Deactivate()
        {
            //No deactivation if it's not an unlock code
            ActivationMethods method = ActivationMethod;
            // Proceeds when the method is UnlockingKey or the IFileCheck is a network one;
            // otherwise it throws with CheckCode.OK and a resource message, so the code itself
            // carries no failure status.
            if ((method != ActivationMethods.UnlockingKey) && !(FileCheck is INetworkFileCheck))
            {
                ThrowFileCheckException(CheckCode.OK, Resources.OnlyUnlockKey);
            }

           
            var proofOfRemovalCode = new StringBuilder(1024);
            int removeLicenceResult = FileCheck.RemoveLicense(proofOfRemovalCode);

            // Reached only after the guard passes; the buffer is read for the removal code only
            // when the result is zero.
            if (removeLicenceResult != 0)
            {
                var enumName =
                    (CheckCode) Enum.Parse(typeof (CheckCode), removeLicenceResult.ToString());
                ThrowFileCheckException(enumName);
            }

            var proofOfRemoval = new ProofOfRemovalCode(proofOfRemovalCode.ToString());
            return proofOfRemoval;
        }

        public DeactivationCertificateCode Deactivate(string licenseNumber)
        {
            // InternetActivated and LicenceCertificate always pass; any other method, including an
            // unnamed value from ActivationMethod, passes only for an INetworkFileCheck.
            switch (ActivationMethod)
            {
                case ActivationMethods.InternetActivated:
                case ActivationMethods.LicenceCertificate:
                    break;
                default:
                    if (!(FileCheck is INetworkFileCheck))
                    {
                        ThrowFileCheckException(CheckCode.OK, Resources.OnlyInternetActivation);
                    }
                    break;
            }

            var deactivationCode = new StringBuilder(1024);
            // The buffer receives the code that is wrapped in a DeactivationCertificateCode once
            // the result is zero.
            int exportLicenceResult = FileCheck.ExportLicense(licenseNumber, deactivationCode);

            if (exportLicenceResult != 0)
            {
                var enumName =
                    (CheckCode) Enum.Parse(typeof (CheckCode), exportLicenceResult.ToString());
                ThrowFileCheckException(enumName);
            }

            var certificateCode = new DeactivationCertificateCode(deactivationCode.ToString());
            return certificateCode;
        }

        public string GetComputerID()
        {
            var installationId = new StringBuilder(1024);

            // Makes the same DisplayInstallationID call with the same negative-only check as
            // GetInstallationID.
            int displayInstallationIdResult = FileCheck.DisplayInstallationID(installationId);
            if (displayInstallationIdResult < 0)
            {
                ThrowFileCheckException(IntToCheckCode(displayInstallationIdResult));
            }

            return installationId.ToString();
        }

        public string AuthorizeBorrowingLicenseSeat(string authorizationRequestNumber, int noOfDays)
        {
            var authorizationNumber = new StringBuilder(1024);
            var networkFileCheck = FileCheck as INetworkFileCheck;

            // Returns an empty string rather than throwing for a non-network IFileCheck, so
            // callers should treat an empty result as no authorization number.
            if (networkFileCheck == null)
            {
                //No borrowing able methods.
                return string.Empty;
            }

            // noOfDays is passed through unchecked; negative results throw, with values CheckCode
            // does not define mapped to UnknownError.
            int authorizeResult = networkFileCheck.AuthorizeLicenseSeat(authorizationRequestNumber,
                                                                            authorizationNumber, noOfDays);

            if (authorizeResult < 0)
            {
                ThrowFileCheckException(IntToCheckCode(authorizeResult));
            }

            return authorizationNumber.ToString();
        }

        public string DisplayBorrowingRequestNumber()
        {
            var requestNumber = new StringBuilder(1024);
            var networkFileCheck = FileCheck as INetworkFileCheck;

            // An empty string again stands for a non-network IFileCheck rather than for an error.
            if (networkFileCheck == null)
            {
                //No borrowing able methods.
                return string.Empty;
            }

            int displayRequestNumberResult = networkFileCheck.DisplayRequestNumber(requestNumber);

            if (displayRequestNumberResult < 0)
            {
                ThrowFileCheckException(IntToCheckCode(displayRequestNumberResult));
            }

            return requestNumber.ToString();
        }

        public void BorrowLicenseSeat(string authorizationNumber)
        {
            var networkFileCheck = FileCheck as INetworkFileCheck;

            // Returns silently for a non-network IFileCheck, so nothing is borrowed and no
            // exception tells the caller.
            if (networkFileCheck == null)
            {
                //No borrowing able methods.
                return;
            }

            int exportLicenseSeatResult = networkFileCheck.ExportLicenseSeat(authorizationNumber);

            if (exportLicenseSeatResult < 0)
            {
                ThrowFileCheckException(IntToCheckCode(exportLicenseSeatResult));
            }
        }

        public void ReturnBorrowedLicenseSeat()
        {
            var networkFileCheck = FileCheck as INetworkFileCheck;

            // Same silent return as BorrowLicenseSeat for a non-network IFileCheck.
            if (networkFileCheck == null)
            {
                //No borrowing able methods.
                return;
            }

            int returnLicenseSeatResult = networkFileCheck.ReturnLicenseSeat();

            if (returnLicenseSeatResult < 0)
            {
                ThrowFileCheckException(IntToCheckCode(returnLicenseSeatResult));
            }
        }

        /// <summary>
        /// Every ThrowFileCheckException overload always throws, so lines after a call to one run
        /// only on success. This one reuses the given exception's message and keeps it as the inner
        /// exception.
        /// </summary>
        private static void ThrowFileCheckException(CheckCode checkCode, Exception e)
        {
            throw new FileCheckException(e.Message, e, checkCode);
        }

        private static void ThrowFileCheckException(CheckCode checkCode)
        {
            // The message is the resource prefix followed by the CheckCode name, or its number
            // when the value has no member.
            throw new FileCheckException(Resources.GeneralExceptionPrefix + checkCode, checkCode);
        }

        private static void ThrowFileCheckException(CheckCode checkCode, string message)
        {
            throw new FileCheckException(message, checkCode);
        }

        private static CheckCode IntToCheckCode(int copyProtectionResult)
        {
            // A result that CheckCode does not define, such as a hypothetical -3, becomes
            // UnknownError; a defined value is cast directly.
            if (!Enum.IsDefined(typeof(CheckCode), copyProtectionResult))
            {
                return CheckCode.UnknownError;
            }
            return (CheckCode) copyProtectionResult;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            // After Dispose the License field is null, so GetLicense, ReturnLicense and the other
            // License methods can no longer be used.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only the License is released; the false path does nothing.
            if (disposing)
            {
                _licence.Dispose();
                _licence = null;
            }
        }

        #endregion
    }
}
