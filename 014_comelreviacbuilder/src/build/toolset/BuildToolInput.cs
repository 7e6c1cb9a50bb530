/*
 * Input item that reports its categories as a string array and inherits the INFOID_ constants.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolInput : com.elrevia.cbuilder.build.toolset.BuildToolInfoIds {
        string[] getInputCategory();
    }
}
