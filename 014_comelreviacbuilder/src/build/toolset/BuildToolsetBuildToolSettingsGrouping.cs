/*
 * Groups settings across build tools for one toolset key. It lists the tool keys, the settings
 * group keys for one tool or, with no argument, without a tool, and the excluded toolset settings
 * groups.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolsetBuildToolSettingsGrouping {
        string getKey();
        string getDisplayName();
        string getDescription();
        string[] getBuildToolKeys();
        string[] getBuildToolSettingsGroupKeys(string buildToolKey);
        string[] getBuildToolSettingsGroupKeys();
        string getBuildToolsetKey();
        string[] getExcludedToolsetSettingsGroups();
    }
}
