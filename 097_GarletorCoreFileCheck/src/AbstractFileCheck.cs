/*
 * Loads a native licensing library at run time and exposes its exports through the IFileCheck
 * methods. Each constructor calls LoadLibrary on the given path, resolves every export by name
 * with GetProcAddress, and wraps each one as a typed delegate stored in a field. The public
 * wrappers forward to those delegates, so they depend on construction having succeeded and on the
 * handle not yet being released by Dispose. Network subclasses skip two exports, and the wrappers
 * for those two fall back to fixed results. ValidateCertificate works on the library file itself:
 * it checks the embedded signature and compares the signing certificate with two certificates held
 * in resources.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Win32;
using Garletor.Core.FileCheck.Security;

namespace Garletor.Core.FileCheck
{
	public abstract class AbstractFileCheck : IFileCheck, IDisposable
	{
		/// <summary>
		/// Read only by the second constructor, which uses it to decide whether to write the server
		/// name to the registry.
		/// </summary>
		private string _netBiosServerName;

		/// <summary>
		/// Library must be loaded before any GenerateWin32Delegate call, because each lookup uses
		/// that handle. An empty path throws before anything is loaded. A path that LoadLibrary
		/// cannot load, or a library missing any required export, ends in ArgumentException.
		/// </summary>
		protected AbstractFileCheck (string fileCheckDll)
		{
			if (string.IsNullOrEmpty(fileCheckDll))
			{
				throw new ArgumentException("No filechck.dll specified");
			}

			Location = fileCheckDll;
			Library = LoadLibrary(fileCheckDll);

			if (Library == IntPtr.Zero)
			{
				throw new ArgumentException("Invalid filechck.dll");
			}

			_CheckLicense = (_CheckLicenseDelegate) GenerateWin32Delegate("CheckLicense", typeof(_CheckLicenseDelegate));
			_ValidateDLL = (_ValidateDLLDelegate)GenerateWin32Delegate("ValidateDLL", typeof(_ValidateDLLDelegate));
			_AuditLicense = (_AuditLicenseDelegate)GenerateWin32Delegate("AuditLicense", typeof(_AuditLicenseDelegate));
			_CheckFlags = (_CheckFlagsDelegate)GenerateWin32Delegate("CheckFlags", typeof(_CheckFlagsDelegate));
			_DisplayInstallationID = (_DisplayInstallationIDDelegate)GenerateWin32Delegate("DisplayInstallationID", typeof(_DisplayInstallationIDDelegate));
			_DisplayVersion = (_DisplayVersionDelegate)GenerateWin32Delegate("DisplayVersion", typeof(_DisplayVersionDelegate));
			_GetComputerID = (_GetComputerIDDelegate)GenerateWin32Delegate("GetComputerID", typeof(_GetComputerIDDelegate));
			_GetGeneralPurpose = (_GetGeneralPurposeDelegate)GenerateWin32Delegate("GetGeneralPurpose", typeof(_GetGeneralPurposeDelegate));
			_InternetActivate = (_InternetActivateDelegate)GenerateWin32Delegate("InternetActivate", typeof(_InternetActivateDelegate));
			_InstallLicense = (_InstallLicenseDelegate)GenerateWin32Delegate("InstallLicense", typeof(_InstallLicenseDelegate));
			_PutGeneralPurpose = (_PutGeneralPurposeDelegate)GenerateWin32Delegate("PutGeneralPurpose", typeof(_PutGeneralPurposeDelegate));
			_RemoveLicense = (_RemoveLicenseDelegate)GenerateWin32Delegate("RemoveLicense", typeof(_RemoveLicenseDelegate));
			_ReturnLicense = (_ReturnLicenseDelegate)GenerateWin32Delegate("ReturnLicense", typeof(_ReturnLicenseDelegate));
			_ReturnVersion = (_ReturnVersionDelegate)GenerateWin32Delegate("ReturnVersion", typeof(_ReturnVersionDelegate));
			_SubtractUses = (_SubtractUsesDelegate)GenerateWin32Delegate("SubtractUses", typeof(_SubtractUsesDelegate));
			_ViewExpirationDate = (_ViewExpirationDateDelegate) GenerateWin32Delegate("ViewExpirationDate", typeof(_ViewExpirationDateDelegate));
			_ViewUses = (_ViewUsesDelegate)GenerateWin32Delegate("ViewUses", typeof(_ViewUsesDelegate));

			// The type test sees the runtime type of the subclass being constructed, so a network
			// subclass never looks these two exports up. GetActivationMethod and
			// UsesLicenseCertificate then return -1 and false.
			if (!(this is INetworkFileCheck))
			{
				_GetActivationMethod = (_GetActivationMethodDelegate)GenerateWin32Delegate("GetActivationMethod", typeof(_GetActivationMethodDelegate));
				_UsesLicenseCertificate = (_UsesLicenseCertificateDelegate)GenerateWin32Delegate("UsesLicenseCertificate", typeof(_UsesLicenseCertificateDelegate));
			}
			else
			{
				_GetActivationMethod = null;
				_UsesLicenseCertificate = null;
			}

			_ExportLicense = (_ExportLicenseDelegate)GenerateWin32Delegate("ExportLicense", typeof(_ExportLicenseDelegate));
		}

		/// <summary>
		/// Does the same work as the other constructor, but first records a server name under HKLM
		/// when one is given. That write comes after the empty-path check and before LoadLibrary,
		/// so it is kept even if loading the library later fails.
		/// </summary>
		protected AbstractFileCheck (string fileCheckDll, string netBiosServerName)
		{
			if (string.IsNullOrEmpty(fileCheckDll))
			{
				throw new ArgumentException("No filechck.dll specified");
			}

			_netBiosServerName = netBiosServerName;
			if (!string.IsNullOrEmpty(_netBiosServerName))
			{
				// Opened writable because ServerName is set on it. A missing service key or
				// Parameters subkey is created rather than treated as an error.
				RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\NalServ", true);
				RegistryKey k2 = null;
				
				if (key == null)
				{
					key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\NalServ");
					k2 = key.CreateSubKey("Parameters");
				}
				else
				{
					k2 = key.OpenSubKey("Parameters", true);
					if (k2 == null)
					{
						k2 = key.CreateSubKey("Parameters");
					}
				}
				// Overwrites any earlier ServerName. With a null or empty name this whole block is
				// skipped and any existing value stays as it was.
				k2.SetValue("ServerName", netBiosServerName, RegistryValueKind.String);
			}

			Location = fileCheckDll;
			Library = LoadLibrary(fileCheckDll);

			if (Library == IntPtr.Zero)
			{
				throw new ArgumentException("Invalid filechck.dll");
			}

			_CheckLicense = (_CheckLicenseDelegate)GenerateWin32Delegate("CheckLicense", typeof(_CheckLicenseDelegate));
			_ValidateDLL = (_ValidateDLLDelegate)GenerateWin32Delegate("ValidateDLL", typeof(_ValidateDLLDelegate));
			_AuditLicense = (_AuditLicenseDelegate)GenerateWin32Delegate("AuditLicense", typeof(_AuditLicenseDelegate));
			_CheckFlags = (_CheckFlagsDelegate)GenerateWin32Delegate("CheckFlags", typeof(_CheckFlagsDelegate));
			_DisplayInstallationID = (_DisplayInstallationIDDelegate)GenerateWin32Delegate("DisplayInstallationID", typeof(_DisplayInstallationIDDelegate));
			_DisplayVersion = (_DisplayVersionDelegate)GenerateWin32Delegate("DisplayVersion", typeof(_DisplayVersionDelegate));
			_GetComputerID = (_GetComputerIDDelegate)GenerateWin32Delegate("GetComputerID", typeof(_GetComputerIDDelegate));
			_GetGeneralPurpose = (_GetGeneralPurposeDelegate)GenerateWin32Delegate("GetGeneralPurpose", typeof(_GetGeneralPurposeDelegate));
			_InternetActivate = (_InternetActivateDelegate)GenerateWin32Delegate("InternetActivate", typeof(_InternetActivateDelegate));
			_InstallLicense = (_InstallLicenseDelegate)GenerateWin32Delegate("InstallLicense", typeof(_InstallLicenseDelegate));
			_PutGeneralPurpose = (_PutGeneralPurposeDelegate)GenerateWin32Delegate("PutGeneralPurpose", typeof(_PutGeneralPurposeDelegate));
			_RemoveLicense = (_RemoveLicenseDelegate)GenerateWin32Delegate("RemoveLicense", typeof(_RemoveLicenseDelegate));
			_ReturnLicense = (_ReturnLicenseDelegate)GenerateWin32Delegate("ReturnLicense", typeof(_ReturnLicenseDelegate));
			_ReturnVersion = (_ReturnVersionDelegate)GenerateWin32Delegate("ReturnVersion", typeof(_ReturnVersionDelegate));
			_SubtractUses = (_SubtractUsesDelegate)GenerateWin32Delegate("SubtractUses", typeof(_SubtractUsesDelegate));
			_ViewExpirationDate = (_ViewExpirationDateDelegate)GenerateWin32Delegate("ViewExpirationDate", typeof(_ViewExpirationDateDelegate));
			_ViewUses = (_ViewUsesDelegate)GenerateWin32Delegate("ViewUses", typeof(_ViewUsesDelegate));

			if (!(this is INetworkFileCheck))
			{
				_GetActivationMethod = (_GetActivationMethodDelegate)GenerateWin32Delegate("GetActivationMethod", typeof(_GetActivationMethodDelegate));
				_UsesLicenseCertificate = (_UsesLicenseCertificateDelegate)GenerateWin32Delegate("UsesLicenseCertificate", typeof(_UsesLicenseCertificateDelegate));
			}
			else
			{
				_GetActivationMethod = null;
				_UsesLicenseCertificate = null;
			}

			_ExportLicense = (_ExportLicenseDelegate)GenerateWin32Delegate("ExportLicense", typeof(_ExportLicenseDelegate));
		}

		#region API

		/// <summary>
		/// LoadLibrary returns IntPtr.Zero when the library cannot be loaded, and the constructors
		/// test for that. GetProcAddress likewise returns zero for an export name it does not find.
		/// </summary>
		[DllImport("kernel32.dll")]
		internal static extern IntPtr LoadLibrary(string dllname);

		[DllImport("kernel32.dll")]
		internal static extern IntPtr FreeLibrary(IntPtr handle);
		
		[DllImport("kernel32.dll")]
		internal static extern IntPtr GetProcAddress(IntPtr hModule, string procname);

		#endregion

		#region Implementation of IDispose

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The library is freed only on the explicit Dispose path. The handle is zeroed in either
		/// case, so a second Dispose does not call FreeLibrary again.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && Library != IntPtr.Zero)
			{
				FreeLibrary(Library);
			}
			Library = IntPtr.Zero;
		}

		#endregion

		#region Delegates

		/// <summary>
		/// Binds an export, looked up by its exact name, to the given delegate type. The delegate
		/// signature must match the native parameters; a mismatch is not detected here and only
		/// shows up when the call is made.
		/// </summary>
		internal Delegate GenerateWin32Delegate(string function, Type delegateType)
		{
			IntPtr ptr = GetProcAddress(Library, function);

			if (ptr == IntPtr.Zero)
			{
				throw new ArgumentException("Invalid filechck.dll");
			}

			return Marshal.GetDelegateForFunctionPointer(ptr, delegateType);
		}

        /// <summary>
        /// Each signature mirrors one native export. A ref Int64 passes a pointer to a 64-bit value
        /// that the DLL can read and write. A StringBuilder gives the DLL a buffer to fill, so its
        /// capacity must be set before the call.
        /// </summary>
        internal delegate Int32 _CheckLicenseDelegate(ref Int64 parmValue);
        internal delegate Int32 _ValidateDLLDelegate(ref Int64 customerNumber, ref Int64 productNumber, ref Int64 parmValue);
        internal delegate Int32 _AuditLicenseDelegate(ref Int64 returnValue);
        internal delegate Int32 _CheckFlagsDelegate(ref Int64 parmModuleNumber);
        internal delegate Int32 _DisplayInstallationIDDelegate(StringBuilder parmInstallationID);
        internal delegate Int32 _DisplayVersionDelegate();
        internal delegate Int32 _GetComputerIDDelegate(StringBuilder parmComputerID);
        internal delegate Int32 _GetGeneralPurposeDelegate(ref Int64 parmValue);
        internal delegate Int32 _InternetActivateDelegate(string parmLicenseCode, StringBuilder parmProxyPort, Int32 parmPortNumber);
        internal delegate Int32 _InstallLicenseDelegate(string parmUnlockCode);
        internal delegate Int32 _PutGeneralPurposeDelegate(ref Int64 parmValue, ref Int64 parmRandomNumber, ref Int64 parmChecksum);
        internal delegate Int32 _RemoveLicenseDelegate(StringBuilder parmRemovalCode);
        internal delegate Int32 _ReturnLicenseDelegate(string parmLicenseCode, StringBuilder parmProxyPort, Int64 parmPortNumber);
        internal delegate Int32 _ReturnVersionDelegate();
        internal delegate Int32 _SubtractUsesDelegate(ref Int64 parmUses, ref Int64 parmUsesNum);
        internal delegate Int32 _ViewExpirationDateDelegate(ref Int64 parmReturnMonth, ref Int64 parmReturnDay, ref Int64 parmReturnYear);
        internal delegate Int32 _ViewUsesDelegate(ref Int64 parmUses);
        internal delegate Int32 _GetActivationMethodDelegate();
        internal delegate bool _UsesLicenseCertificateDelegate();
        internal delegate Int32 _ExportLicenseDelegate(string licenseNumber, StringBuilder certificate);

		internal _CheckLicenseDelegate _CheckLicense;
		internal _ValidateDLLDelegate _ValidateDLL;
		internal _AuditLicenseDelegate _AuditLicense;
		internal _CheckFlagsDelegate _CheckFlags;
		internal _DisplayInstallationIDDelegate _DisplayInstallationID;
		internal _DisplayVersionDelegate _DisplayVersion;
		internal _GetComputerIDDelegate _GetComputerID;
		internal _GetGeneralPurposeDelegate _GetGeneralPurpose;
		internal _InternetActivateDelegate _InternetActivate;
		internal _InstallLicenseDelegate _InstallLicense;
		internal _PutGeneralPurposeDelegate _PutGeneralPurpose;
		internal _RemoveLicenseDelegate _RemoveLicense;
		internal _ReturnLicenseDelegate _ReturnLicense;
		internal _ReturnVersionDelegate _ReturnVersion;
		internal _SubtractUsesDelegate _SubtractUses;
		internal _ViewExpirationDateDelegate _ViewExpirationDate;
		internal _ViewUsesDelegate _ViewUses;
		/// <summary>
		/// These two stay null for network subclasses, which is why their wrappers test for null
		/// before calling.
		/// </summary>
		internal _GetActivationMethodDelegate _GetActivationMethod;
		internal _UsesLicenseCertificateDelegate _UsesLicenseCertificate;
		internal _ExportLicenseDelegate _ExportLicense;

		#endregion

		#region Properties

		public string Location { get; private set; }
		internal IntPtr Library { get; private set; }

		#endregion

		#region Implementation of internal methods

		/// <summary>
		/// Checks signature of the filechk.dll to make sure that the dll has not been corrupted 
		/// (the signature is marked invalid if it has been)
		/// </summary>
		/// <returns></returns>
		public bool ValidateCertificate()
		{
			//verify the embedded signature first so that we don't even bother checking the cert
			//if the signature is embedded and is marked invalid no need for anything else.
			if (!WinTrust.VerifyEmbeddedSignature(Location))
			{
				// Checked first because it is the cheapest way to reject the file; when it fails,
				// no certificate work is done at all.
				return false;
			}

			//obtain original signed dll's certificate
			X509Certificate2 toCheck = new X509Certificate2(Location);

			//Validate certificates tracing back to a root certificate 
			if (!ValidateCertificateChain(toCheck))
			{
				return false;
			}

			//Compare certificates against the cert we know has signed the original dll (see Resources.resx)
			X509Certificate2 valcert = new X509Certificate2(Resources.ValidationCert);
			// The resource certificates must still chain to a trusted root themselves. If either
			// one fails, the DLL is rejected even when it matches the other.
			if (!ValidateCertificateChain(valcert))
			{
				return false;
			}

			X509Certificate2 valcert2 = new X509Certificate2(Resources.ValidationCert2011_2014);

			if (!ValidateCertificateChain(valcert2))
			{
				return false;
			}

			// X509Certificate.Equals compares issuer and serial number, so the DLL passes if its
			// signing certificate matches either resource certificate.
			return (valcert.Equals(toCheck) || valcert2.Equals(toCheck));
		}

		//Method to verify certificate chain
		internal bool ValidateCertificateChain(System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
		{
			// Revocation is not checked, and the result of Build is ignored; only the status flags
			// of the first chain element are read.
			System.Security.Cryptography.X509Certificates.X509Chain chain = new System.Security.Cryptography.X509Certificates.X509Chain();
			chain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck;
			chain.Build(cert);
			// Accepted when that element has no status flags, or when its only flag is
			// NotTimeValid. An expired certificate therefore passes, while NotTimeValid combined
			// with any other flag, or any other single flag, fails.
			return (chain.ChainElements[0].ChainElementStatus.Length == 0 || (chain.ChainElements[0].ChainElementStatus.Length == 1 && chain.ChainElements[0].ChainElementStatus[0].Status == X509ChainStatusFlags.NotTimeValid));
		}

		#endregion

        #region Implementation of IFileCheck

        public int CheckLicense(ref Int64 value)
		{
			// Returns the raw native result. License.CheckLicense subtracts an offset computed
			// from the random value it passes in, so do not adjust the result here.
			return _CheckLicense(ref value);
		}

        /// <summary>
        /// The customer and product numbers are copied into parameters and passed by reference, so
        /// anything the DLL writes back to them never reaches the caller. Only value is returned
        /// through ref.
        /// </summary>
        public Int32 ValidateDLL(Int64 customerNumber, Int64 productNumber, ref Int64 value)
		{
			return _ValidateDLL(ref customerNumber, ref productNumber, ref value);
		}

        public Int32 AuditLicense(ref Int64 returnValue)
		{
			return _AuditLicense(ref returnValue);
		}

        public Int32 CheckFlags(Int64 moduleNumber)
		{
			// moduleNumber is a by-value copy, so only the Int32 result comes back.
			// License.IsModuleActive treats 1 as active and a negative result as an error.
			return _CheckFlags(ref moduleNumber);
		}

        public Int32 DisplayInstallationID(StringBuilder installationId)
		{
			return _DisplayInstallationID(installationId);
		}

        public Int32 DisplayVersion()
		{
			return _DisplayVersion();
		}

        public Int32 GetComputerID(StringBuilder computerId)
		{
			return _GetComputerID(computerId);
		}

        public Int32 GetGeneralPurpose(ref Int64 value)
		{
			return _GetGeneralPurpose(ref value);
		}

        public Int32 InternetActivate(string licenseCode, StringBuilder proxyPort, Int32 portNumber)
		{
			// The port is marshalled as a 32-bit integer here, while ReturnLicense declares its
			// port as 64-bit. Each must match its own delegate.
			return _InternetActivate(licenseCode, proxyPort, portNumber);
		}

        public Int32 InstallLicense(string unlockCode)
		{
			return _InstallLicense(unlockCode);
		}

        public Int32 PutGeneralPurpose(Int64 value, Int64 random, Int64 checksum)
		{
			// All three values are local copies passed by reference, so any changes the DLL makes
			// to them are discarded.
			return _PutGeneralPurpose(ref value, ref random, ref checksum);
		}

        public Int32 RemoveLicense(StringBuilder removalCode)
		{
			return _RemoveLicense(removalCode);
		}

        public Int32 ReturnLicense(string licenseCode, StringBuilder proxyPort, Int64 portNumber)
		{
			return _ReturnLicense(licenseCode, proxyPort, portNumber);
		}

        public Int32 ReturnVersion()
		{
			return _ReturnVersion();
		}

        public Int32 SubtractUses(Int64 uses, Int64 usesNum)
		{
			// Both counts are by-value copies, so only the returned status reaches the caller.
			return _SubtractUses(ref uses, ref usesNum);
		}

        public Int32 ViewExpirationDate(ref Int64 month, ref Int64 day, ref Int64 year)
		{
			return _ViewExpirationDate(ref month, ref day, ref year);
		}

        public Int32 ViewUses(Int64 uses)
		{
			// uses is a by-value copy, so whatever the DLL writes back is dropped. Only the Int32
			// result is returned, and License.GetUsesCount treats it as the remaining count when
			// it is not negative.
			return _ViewUses(ref uses);
		}

        public Int32 GetActivationMethod()
		{
			// -1 signals that the export was not resolved on a network subclass. A -1 returned by
			// the export itself looks the same.
			return _GetActivationMethod == null ? -1 : _GetActivationMethod();
		}

		public bool UsesLicenseCertificate()
		{
			// Short-circuits to false when the delegate is null, so the native call is made only
			// for non-network subclasses.
			return _UsesLicenseCertificate != null && _UsesLicenseCertificate();
		}

        public Int32 ExportLicense(string licenseNumber, StringBuilder certificate)
		{
			// The certificate buffer is filled by the DLL, so the caller must give it enough
			// capacity beforehand.
			return _ExportLicense(licenseNumber, certificate);
		}

        #endregion
	}
}
