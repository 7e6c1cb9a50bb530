using Elrevia.Together.InternalAPI.License;

namespace Elrevia.Studio.Together
{
	public partial class Register
	{
		/// <summary>
		/// Run once, when the first project of the session gets model support: the licence that
		/// the support captured is registered with the licence manager.
		/// </summary>
		internal static void RegisterSupport() {
			LicenseManagerAccess.LicenseManager.RegisterLicense();
		}
	}
}
