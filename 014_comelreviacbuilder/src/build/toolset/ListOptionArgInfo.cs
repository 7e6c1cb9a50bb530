/*
 * Option argument info that adds an int limit to OptionArgInfo.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface ListOptionArgInfo : com.elrevia.cbuilder.build.toolset.OptionArgInfo {
        int getLimit();
    }
}
