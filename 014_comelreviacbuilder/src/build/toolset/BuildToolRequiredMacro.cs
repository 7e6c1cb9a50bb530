/*
 * Describes a macro by name, description, platform, type, limit and two bool flags. Initial values
 * can be read per platform string or as the full array of BuildToolRequiredMacroInitialValue
 * entries.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolRequiredMacro {
        string getName();
        string getDescription();
        string getPlatform();
        bool getIsGlobal();
        bool externalEnvTrumps();
        string getType();
        int getLimit();
        string getInitialValue(string platform);
        com.elrevia.cbuilder.build.toolset.BuildToolRequiredMacroInitialValue[] getInitialValues();
    }
}
