/*
 * Describes a target platform by key, display name, description, output directory segment and
 * icon. Guid and ComVisible(true) expose all five getters to COM.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.platform {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("58EDEAF7-515B-4911-AFBC-A9BCBAAE37EB")]
    [ComVisible(true)]
    public interface TargetPlatform {
        string getKey();
        string getDisplayName();
        string getDescription();
        string getOutputDirectorySegment();
        System.Drawing.Icon getIcon();
    }
}
