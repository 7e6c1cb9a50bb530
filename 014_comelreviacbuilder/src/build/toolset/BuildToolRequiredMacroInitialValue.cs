/*
 * Pairs a platform string with a value string. BuildToolRequiredMacro.getInitialValues returns
 * arrays of these.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolRequiredMacroInitialValue {
        string getPlatform();
        string getValue();
    }
}
