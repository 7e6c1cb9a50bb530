using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Represents the OTAAboutBoxService interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("5C01B0EE-E660-4474-8B18-3676F20006AC")]
    public interface IOTAAboutBoxService {
        /// <summary>
        /// Adds the Plugin information to be shown on the about dialog.
        /// </summary>
        /// <param name="title">String for title</param>
        /// <param name="description">String for description</param>
        /// <param name="aboutImageHandle">aboutImageHandle</param>
        /// <param name="isUnRegistered">bool for isUnRegistered</param>
        /// <param name="licenseStatus">String for licenseStatus</param>
        /// <param name="skuName">String for skuName</param>
        /// <returns>The index of the added information.</returns>
        int AddPluginInfo(string title, string description, IntPtr aboutImageHandle, bool isUnRegistered, string licenseStatus, string skuName);
        /// <summary>
        /// Adds the Product information to be shown on the about dialog.
        /// </summary>
        /// <param name="dialogTitle">String for dialogTitle</param>
        /// <param name="copyright">String for copyright</param>
        /// <param name="title">String for title</param>
        /// <param name="description">String for description</param>
        /// <param name="aboutImageHandle">aboutImageHandle</param>
        /// <param name="productImageHandle">The HBitmap of the product</param>
        /// <param name="isUnRegistered">bool for isUnRegistered</param>
        /// <param name="licenseStatus">String for licenseStatus</param>
        /// <param name="skuName">String for skuName</param>
        /// <returns>The index of the added information.</returns>
        int AddProductInfo (string dialogTitle, string copyright, string title, string description, IntPtr aboutImageHandle, IntPtr productImageHandle, bool isUnRegistered, string licenseStatus, string skuName);
        /// <summary>
        /// Removes Plugin information to show on the about dialog.
        /// </summary>
        /// <param name="index">Index</param>
        void RemovePluginInfo(int index);
        /// <summary>
        /// Removes Product information to show on the about dialog.
        /// </summary>
        /// <param name="index">Index</param>
        void RemoveProductInfo(int index);
    }

}
