using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace  Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Represents the IOTABitmapService interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("9B9487F0-3F83-4817-AACD-3C84D2FEF954")]
    public interface IOTABitmapService {
        /// <summary>
        /// Loads Icon from the file and resID supplied.
        /// </summary>
        /// <param name="filename">String for filename</param>
        /// <param name="resID">int for resID</param>
        /// <returns>The handle of the loaded image.</returns>
        IntPtr LoadFromResourceID(string filename, int resID);
    }
}
