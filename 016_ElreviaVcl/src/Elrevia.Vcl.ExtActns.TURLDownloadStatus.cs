/*
 * Byte-backed enum of 47 download status codes, tagged with the ExtActns unit name. Values run
 * contiguously from 0 to 46 with no gaps, so each member's value equals its position in the list.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtActns")]
	public enum TURLDownloadStatus : byte
	{
		dsFindingResource = 0,
		dsConnecting = 1,
		dsRedirecting = 2,
		dsBeginDownloadData = 3,
		dsDownloadingData = 4,
		dsEndDownloadData = 5,
		dsBeginDownloadComponents = 6,
		dsInstallingComponents = 7,
		dsEndDownloadComponents = 8,
		dsUsingCachedCopy = 9,
		dsSendingRequest = 10,
		dsClassIDAvailable = 11,
		dsMIMETypeAvailable = 12,
		dsCacheFileNameAvailable = 13,
		dsBeginSyncOperation = 14,
		dsEndSyncOperation = 15,
		dsBeginUploadData = 16,
		dsUploadingData = 17,
		dsEndUploadData = 18,
		dsProtocolClassID = 19,
		dsEncoding = 20,
		dsVerifiedMIMETypeAvailable = 21,
		dsClassInstallLocation = 22,
		dsDecoding = 23,
		dsLoadingMIMEHandler = 24,
		dsContentDispositionAttach = 25,
		dsFilterReportMIMEType = 26,
		dsCLSIDCanInstantiate = 27,
		dsIUnKnownAvailable = 28,
		dsDirectBind = 29,
		dsRawMIMEType = 30,
		dsProxyDetecting = 31,
		dsAcceptRanges = 32,
		dsCookieSent = 33,
		dsCompactPolicyReceived = 34,
		dsCookieSuppressed = 35,
		dsCookieStateUnknown = 36,
		dsCookieStateAccept = 37,
		dsCookeStateReject = 38,
		dsCookieStatePrompt = 39,
		dsCookieStateLeash = 40,
		dsCookieStateDowngrade = 41,
		dsPolicyHREF = 42,
		dsP3PHeader = 43,
		dsSessionCookieReceived = 44,
		dsPersistentCookieReceived = 45,
		/// <summary>
		/// Last member at 46; a larger byte has no named member, though C# still allows casting it.
		/// </summary>
		dsSessionCookiesAllowed = 46
	}
}
