using System;
using System.Text;

namespace Garletor.Core.FileCheck
{
	/// <summary>
	/// An object for licensing a product.
	/// </summary>
	public sealed class License : IDisposable
    {
        #region Constructor
		
		/// <summary>
		/// The signature is checked before any other call into the library. On failure the check
		/// object is disposed here, because the caller never receives a License to dispose.
		/// </summary>
		internal License(IFileCheck abstractFileCheck, ProductInfo productInfo)
		{
			FileCheck = abstractFileCheck;
			ProductInfo = productInfo;

			if (!FileCheck.ValidateCertificate())
			{
                FileCheck.Dispose();
				throw new InvalidDigitalSignatureException("Invalid digital signature - The licensing component could not be authenticated. Possible causes:  - The licensing component has been modified. - The Root Certificate Authorities store is out-of-date. This can be updated through Windows Update.");
			}
		}
        #endregion
        
        /// When Dispose is called, will also Dispose the File check object (filech.dll, file conection)     
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                FileCheck.Dispose();
            }
        }

        #region Properties

		/// <summary>
		/// Provides access to some of the mechanisms which are used by the library. These are for advanced users only.
		/// </summary>
		public ProductInfo ProductInfo { get; private set; }
		
		private IFileCheck FileCheck { get; set; }
		
        /// <summary>
        /// Provides information as to what kind of license has been found for the product.
        /// </summary>
        public LicenseMode Mode { get; private set; }
		
        /// <summary>
        /// Provides more detailed information as to what kind of license has been found for the product.
        /// </summary>
        public LicenseModeDetails ModeDetails { get; private set; }

        /// <summary>
        /// FileCheck.dll license protection - return value from call to CheckLicense
        /// </summary>
        public CheckCode CheckCodeResult {get { return _checkCodeResult; }}
        private CheckCode _checkCodeResult;

        /// <summary>
        /// Provides information as to whether a license is authorized or not.
        /// </summary>
        public LicenseStatus Status { get; set; }

        #endregion

		#region Authorization related

        /// <summary>
        /// Queries the license and returns the authorization status, in this case the license is going to have its uses decremented. Applicable only to node and USB licensing under FileCheck v8.
        /// </summary>
        /// <returns>An enumerated type that describes the license status.</returns>
        public LicenseStatus Authorize()
        {
            return Authorize(true);
        }

		/// <summary>
		/// Queries the license and returns the authorization status
		/// </summary>
		/// <param name="decrementUsageCounter">Whether the license's uses should be decremented. Applicable only to node and USB licensing under FileCheck v8.</param>
		/// <returns>An enumerated type that describes the license status.</returns>
        public LicenseStatus Authorize(bool decrementUsageCounter)
		{
            // Steps run in a fixed order: confirm the library matches this customer and product,
            // query the license, then map result and details to a status. The branches below are
            // tested in order and the first match wins.
            int result = 0;

            try
            {
                result = ValidateDLL();
            }
            catch (Exception e)
            {
                ThrowFileCheckException(CheckCode.UnknownError, e);
            }

            // Only exactly 1 after the offset is removed counts as the right product. Any other
            // value, including other non-negative ones, throws WrongProduct.
            if (result != 1)
            {
                ThrowFileCheckException(CheckCode.WrongProduct);
            }

            Int64 modeDetails = 0;
			
            try
            {
                result = decrementUsageCounter ? CheckLicense(out modeDetails) : AuditLicense(out modeDetails);
                // Only when auditing, a DemoTime detail replaces the result with OKServerOverride
                // whatever AuditLicense returned. Every later path for that result ends
                // Authorized, so an audited time demo is never reported as failed.
                if (!decrementUsageCounter && modeDetails == (Int64)LicenseModeDetails.DemoTime)
                {
                    result = (int)CheckCode.OKServerOverride;
                }
            }
            catch (Exception e)
            {
                ThrowFileCheckException(CheckCode.UnknownError, e);
            }

            if (result == -84) //InvalidVerification returned from DLL is treated as no license found
            {
                result = (int)CheckCode.NoSuchLicense;
                modeDetails = 1;
            }
            // Enum.Parse of a numeric string accepts values the enum does not declare, so an
            // unknown result or detail is stored as a raw number rather than throwing.
            _checkCodeResult = (CheckCode) Enum.Parse(typeof (CheckCode), result.ToString());
            ModeDetails = (LicenseModeDetails)Enum.Parse(typeof (LicenseModeDetails), modeDetails.ToString());


            // Defaults for any path that does not set them: not authorized, permanent mode.
            Status = LicenseStatus.NotAuthorized;
            Mode = LicenseMode.Permanent;

            // A server override authorizes only Permanent and Uses here. Other details fall
            // through.
            if (result == (int) CheckCode.OKServerOverride)
            {
                if (modeDetails == (Int64) LicenseModeDetails.Permanent || modeDetails == (Int64) LicenseModeDetails.Uses)
                {
                    Status = LicenseStatus.Authorized;
                    return LicenseStatus.Authorized;
                }
            }

            //exted floating license
            if (result == (int) CheckCode.OKServerOverride
                && modeDetails == (Int64) LicenseModeDetails.ExportLease
                && FileCheck is INetworkFileCheck)
            {
                Mode = LicenseMode.Exported;
                Status = LicenseStatus.Authorized;
                return LicenseStatus.Authorized;
            }

            // These details authorize as Demo for any result except ExportLeaseExpired, including
            // negative results.
            if (result != (int) CheckCode.ExportLeaseExpired
                && (modeDetails == 15
                || modeDetails == 16
                || modeDetails == 17))
            {
                Mode = LicenseMode.Demo;
                Status = LicenseStatus.Authorized;
                return LicenseStatus.Authorized;
            }

            // Time demo and lease details authorize only when the result is non-negative.
            if (result >= 0)
            {
                if (modeDetails == (Int64) LicenseModeDetails.DemoTime
                    || modeDetails == 6
                    || modeDetails == (Int64) LicenseModeDetails.DemoTimeUses)
                {
                    Mode = LicenseMode.Demo;
                    Status = LicenseStatus.Authorized;
                    return LicenseStatus.Authorized;
                }
            }

            if (result >= 0)
            {
                if (modeDetails == (Int64) LicenseModeDetails.Lease
                    || modeDetails == (Int64) LicenseModeDetails.RuntimeLease)
                {
                    Mode = LicenseMode.Lease;
                    Status = LicenseStatus.Authorized;
                    return LicenseStatus.Authorized;
                }
            }

            //else return a more specific status than Undefined
            if (result == (int) CheckCode.NoSuchLicense && modeDetails == (Int64) LicenseModeDetails.Undefined)
            {
                Status = LicenseStatus.NotAuthorized;
                return LicenseStatus.NotAuthorized;
            }
            // Expired cases need both the result and the detail to match. Otherwise the result
            // falls to the switch below and becomes NotAuthorized or an exception.
            if (result == (int)CheckCode.ExpiredLicense && modeDetails == 9)
            {
                Mode = LicenseMode.Demo;
                Status = LicenseStatus.DemoExpired;
                return LicenseStatus.DemoExpired;
            }
            if (result == -6 && modeDetails == 10)
            {
                Mode = LicenseMode.Demo;
                Status = LicenseStatus.DemoExpired;
                return LicenseStatus.DemoExpired;
            }
            if (result == -7 && modeDetails == (Int64)LicenseModeDetails.RuntimeLeaseExpired)
            {
                Mode = LicenseMode.Lease;
                Status = LicenseStatus.LeaseExpired;
                return LicenseStatus.LeaseExpired;
            }
            if (result == (int) CheckCode.ExportLeaseExpired
                && modeDetails == (Int64) LicenseModeDetails.ExportLeaseExpired)
            {
                Mode = LicenseMode.Exported;
                Status = LicenseStatus.ExportExpired;
                return LicenseStatus.ExportExpired;
            }

            if (result != (int) CheckCode.OKServerOverride)
            {
                //if the error code is considered an invalid license, return LicenseStatus.NotAuthorized
                switch (result)
                {
                    case (int) CheckCode.OK: //DLL only returns OK for current version DLLs when the user is not logged in
                    case (int) CheckCode.NoSuchLicense:
                    case (int) CheckCode.ExpiredLicense:
                    case -6:
                    case -7:
                    case (int) CheckCode.NoSuchInstId:
                    case (int) CheckCode.NoSuchId:
                        Status = LicenseStatus.NotAuthorized;
                        return LicenseStatus.NotAuthorized;
                    default:
                        ThrowFileCheckException(IntToCheckCode(result));
                        // Codes not listed above throw. IntToCheckCode maps undeclared values to
                        // UnknownError.
                        break;
                }
            }
			
			// Reached only for OKServerOverride that no earlier branch claimed. Mode keeps its
			// Permanent default here.
			Status = LicenseStatus.Authorized;
			return LicenseStatus.Authorized;
		}

		internal void LogOn()
		{
			// Does nothing for non-network licenses. A negative result throws.
			var f = FileCheck as INetworkFileCheck;
			if (f != null)
			{
				Int64 value = ProductInfo.GenerateRandomValue(1, 1500);
				Int64 checksum = ProductInfo.CalculateChecksum(value);

				int result = f.LogUserOn(value, checksum);
                if (result < 0)
                {
                    ThrowFileCheckException(IntToCheckCode(result));
                }
			}
		}

		internal void LogOff()
		{
			// Does nothing for non-network licenses. A negative result throws.
			var f = FileCheck as INetworkFileCheck;
			if (f != null)
			{
				Int64 value = ProductInfo.GenerateRandomValue(1, 500);
				Int64 checksum = ProductInfo.CalculateChecksum(value);

				int result = f.LogUserOff(value, checksum);
                if (result < 0)
                {
                    ThrowFileCheckException(IntToCheckCode(result));
                }
			}
		}

		public bool IsServerLicense
		{
			get { return FileCheck as INetworkFileCheck != null; }
		}

		#endregion
		#region FileCheck generic wrappers with 8002

		/// <summary>
		/// The library shifts the result by an offset derived from the random input, and
		/// subtracting it recovers the plain code. For example, an offset of 300 and a return of
		/// 301 give 1. The library overwrites value with the mode details that Authorize reads.
		/// </summary>
		private int CheckLicense(out Int64 outValue)
		{
			Int64 value = ProductInfo.GenerateRandomValue(50, 500);
			Int32 offset = ProductInfo.CalculateOffset(value);

			var result = FileCheck.CheckLicense(ref value);

			outValue = value;
			result -= offset;
			return result;
		}

		/// <summary>
		/// Unlike CheckLicense, no offset is removed from the audit result.
		/// </summary>
		private int AuditLicense(out Int64 outValue)
		{
			Int64 value = ProductInfo.GenerateRandomValue(50, 500);

			var result = FileCheck.AuditLicense(ref value);

			outValue = value;

			return result;
		}

		private int ValidateDLL()
		{
			Int64 customerNumber = ProductInfo.CustomerNumber;
			Int64 productNumber = ProductInfo.ProductId;
			Int64 value = ProductInfo.GenerateRandomValue(1, 5000);
			var offset = ProductInfo.CalculateOffset(value);

			var result = FileCheck.ValidateDLL(customerNumber, productNumber, ref value);
			result -= offset;

			return result;
		}

        #endregion

        #region Properties

        /// <summary>
        /// Used to solve Software Development Libraries licensing problems.  
        /// </summary>
        /// <param name="module">Determines if a particular GARLETOR control is active or not</param>
        public bool IsModuleActive(int module)
		{
			Int64 moduleNumber = module;
			var result = FileCheck.CheckFlags(moduleNumber);
            if (result < 0)
            {
                ThrowFileCheckException(IntToCheckCode(result));
            }
			// Only exactly 1 means active. Other non-negative results mean inactive, and negative
			// results throw.
			return result == 1;
		}

        /// <summary>
        /// Used to solve Software Development Libraries licensing problems.   
		/// <p>
		/// Note: the uses must first be registered with the library before they can be queried
		/// by calling the RegisterCounter method.
        /// </p>
		/// </summary>
		/// <param name="counter">Define the uses that have been set up with the library</param>
		/// <returns>How many uses are remaining for this product; an error code causes a <see cref="FileCheckException"/>.</returns>
        public Int64 GetUsesCount(Int64 counter)
		{
			int result = FileCheck.ViewUses(counter);
			if (result < 0)
			{
			    ThrowFileCheckException(IntToCheckCode(result));
			}
			// Non-negative results are the remaining count; negative results are error codes.
			return result;
		}

        /// <summary>
        /// Used to solve Software Development Libraries licensing problems.   
		/// <p>
		/// Retrieves the remaining uses for the library if running as a demo.
        /// </p>
		/// </summary>
		/// <returns>
		/// exception <see cref="FileCheckException"/> can be thrown if it fails.
		/// </returns>
        public Int64 GetDemoUsesCount()
		{
            // Equivalent to GetUsesCount(1).
            Int64 counter = 1;
			int result = FileCheck.ViewUses(counter);
			if (result < 0)
			{
			    ThrowFileCheckException(IntToCheckCode(result));
			}
			return result;
		}

        /// <summary>
        /// Used to solve Software Development Libraries licensing problems.   
        /// <p>
        /// Retrieves the expiration date of a demo license if the earliest possible demo license has an expiration date.
        /// </p>
        /// </summary>
        /// <returns>
        /// exception <see cref="FileCheckException"/> can be thorwn.
        /// </returns>
        public DateTime GetDemoExpirationDate()
        {
            Int64 day = 0;
            Int64 month = 0;
            Int64 year = 0;


            var result = FileCheck.ViewExpirationDate(ref month, ref day, ref year);

            if (result < 0)
            {
               ThrowFileCheckException(IntToCheckCode(result));
            }

            // A zero year means no expiry date, reported as a FileCheckException with
            // CheckCode.OK. The DateTime constructor throws ArgumentOutOfRangeException for an
            // impossible month or day.
            if (year == 0)
            {
                ThrowFileCheckException(CheckCode.OK, Resources.NoExpirationDateAvailable);
            }

			var date = new DateTime((int)year, (int)month, (int)day);
			return date;
        }

        /// <summary>
        /// Provides an interface to the generic value made available via ABAssoc within FileCheck.
        /// </summary>
        /// <returns>
        /// Value that is stored in the general purpose location
        /// </returns>
        public Int64 GetGeneralPurposeData()
        {
            Int64 value = 0;
            var result = FileCheck.GetGeneralPurpose(ref value);
            // Success here is exactly 0, unlike the uses and flag queries, where any non-negative
            // value is valid.
            if (result != 0)
            {
                ThrowFileCheckException(IntToCheckCode(result));
            }

            return value;
        }

        /// <summary>
        /// Provides an interface to the generic value made available via ABAssoc within FileCheck.
        /// </summary>
        /// <param name="value">Value to store in the general purpose location</param>
        public void SetGeneralPurposeData(Int64 value)
        {
            // The checksum covers only the random value, not the stored value.
            Int64 random = ProductInfo.GenerateRandomValue(50, 500);
            Int64 checksum = ProductInfo.CalculateChecksum(random);

            var result = FileCheck.PutGeneralPurpose(value, random, checksum);
            // Success is exactly 0; any other code throws.
            if (result != 0)
            {
                ThrowFileCheckException(IntToCheckCode(result));
            }
        }

        public string GetHostName()
        {
            var nodeLock = FileCheck as INodeLockFileCheck;

            if (nodeLock == null)
            {
                return null;
            }

            // Returns null for checks that are not node-locked. Otherwise the name is read into a
            // 1024-character buffer.
            var result = new StringBuilder(1024);
            nodeLock.GetHostName(result);

            return result.ToString();
        }

        #endregion

        #region Network only methods

        /// <summary>
        /// Returns the maximum number of users allowed under a network license.
        /// </summary>
        /// <returns>The maximum number of users. If other than a network license an 0 will be returned.</returns>
        public int GetMaxNumberOfUsers()
		{
            var networkFileCheck = FileCheck as INetworkFileCheck;
			// An exported license reports 0 even on a network check.
			return (networkFileCheck != null && Mode != LicenseMode.Exported) ? networkFileCheck.GetMaxNumberOfUsers() : 0;
		}

        /// <summary>
        /// Returns the number of concurrent users.
        /// </summary>
        /// <returns>The number of concurrent users. If other than a network license an 0 will be returned.</returns>
		public int GetConcurrentUsers()
		{
			var networkFileCheck = FileCheck as INetworkFileCheck;
			return networkFileCheck != null ? networkFileCheck.GetConcurrentUsers() : 0;
		}

        #endregion

        /// <summary>
        /// These helpers always throw. Callers continue as if they never return; in Authorize, a
        /// caught exception would otherwise leave result at 0 and carry on.
        /// </summary>
        private static void ThrowFileCheckException(CheckCode checkCode, Exception e)
        {
            throw new FileCheckException(e.Message, e, checkCode);
        }

        private static void ThrowFileCheckException(CheckCode checkCode, Exception e, string message)
        {
            throw new FileCheckException(message, e, checkCode);
        }

        private static void ThrowFileCheckException(CheckCode checkCode)
        {
            throw new FileCheckException(Resources.GeneralExceptionPrefix + checkCode, checkCode);
        }

        private static void ThrowFileCheckException(CheckCode checkCode, string message)
        {
            throw new FileCheckException(message, checkCode);
        }

        /// <summary>
        /// Maps an int type to a <see cref="CheckCode"/> enum, returns <see cref="CheckCode.UnknownError"/> if there is no match in the enum.
        /// </summary>
        /// <param name="copyProtectionResult">the result from the filecheck dll, maps to a checkCode enum</param>
        /// <returns>A <see cref="CheckCode"/> enum.If the mapping does not exist in the enum <see cref="CheckCode.UnknownError"/> will be returned</returns>
        public static CheckCode IntToCheckCode(Int32 copyProtectionResult)
        {
            // Enum.IsDefined requires an exact declared value, so undeclared codes or combinations
            // map to UnknownError.
            if (!Enum.IsDefined(typeof(CheckCode), copyProtectionResult))
            {
                return CheckCode.UnknownError;
            }

            return (CheckCode)copyProtectionResult;
        }
    }
}
