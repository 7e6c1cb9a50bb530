/*
 * Declares checks of features and diagram metaclasses, license property and pattern-list lookups,
 * registration, capture, release, and check-out and check-in with their possibility queries.
 */
namespace Elrevia.Together.InternalAPI.License
{
	public interface ILicenseManager
	{
		bool IsFeatureAllowed(string feature);
		bool IsDiagramAllowed(string metaclass);
		string GetPatternList();
		string GetLicenseProperty(string propertyName);

		void RegisterLicense();
		void RunLicenseManager();

		void DoCheckOutBelise();
		void DoCheckInFully();
		bool IsCheckOutPossible();
		bool IsCheckInPossible();

		bool IsValid();

		void CaptureLicense();
		void ReleaseLicense();

		void CaptureLicense(string license_type);
		bool IsReleasePossible();
	}
}
