/*
 * Exposes license queries to COM under a fixed GUID with no generated class interface. Each of its
 * four methods forwards unchanged to the ILicenseService given to the constructor, and the ref
 * error message of the second CheckFeature overload passes straight through.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Resources;
using System.Windows.Forms.Design;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop 
{
	/// <summary>
	/// This is a com interface we can hook into to get license info (i.e., design time licenses for VCL).
	/// </summary>
    [Guid("A839279F-465C-457F-B286-37B38986F2E3")]
	[ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
	public class LicenseService : ILicenseService
	{
		/// <summary>
		/// Stored as given; a null argument makes every forwarded call throw a
		/// NullReferenceException.
		/// </summary>
		private ILicenseService licenseManager;

		public LicenseService(ILicenseService licenseManager)
		{
			this.licenseManager = licenseManager;
		}

		public int GetHostProductID()
		{
			return licenseManager.GetHostProductID();
		}
			
		public void ValidateFeature(string featureID)
		{
			licenseManager.ValidateFeature(featureID);
		}
			
		public bool CheckFeature(string featureID)
		{
			return licenseManager.CheckFeature(featureID);
		}
			
		public bool CheckFeature(string featureID, ref string errorMessage)
		{
			return licenseManager.CheckFeature(featureID, ref errorMessage);
		}
	}
}
