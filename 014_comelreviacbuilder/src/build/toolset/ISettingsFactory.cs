/*
 * Creates Settings for a build tool and key. An overload also takes a display name and
 * description.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface ISettingsFactory {
        Settings newSettings(BuildTool buildTool, string key);
        Settings newSettings(BuildTool buildTool, string key, string displayName, string description);
    }
}
