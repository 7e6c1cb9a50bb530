/*
 * Metadata for an option or param: key, display name, description, info and input id arrays,
 * classification, a project flag, and two settable page flags. Because it extends
 * System.ICloneable, implementers must also provide Clone, which returns object.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("12F721D4-753C-4010-B0DE-2CDE2E9567C1")]
    public interface OptParamInfo : System.ICloneable {
        string getKey();
        string getDisplayName();
        string getDescription();
        string[] getInfoIDs();
        string[] getInputIDs();
        string getClassification();
        bool getShowOnDefaultPropertyPage();
        void setShowOnDefaultPropertyPage(bool show);
        bool getHasPropertyPage();
        void setHasPropertyPage(bool value);
        bool isProject();
    }
}
