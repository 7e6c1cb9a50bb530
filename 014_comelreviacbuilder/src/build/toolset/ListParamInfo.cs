/*
 * Param info that adds an int limit to ParamInfo, like ListOptionArgInfo does on the option side.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface ListParamInfo : com.elrevia.cbuilder.build.toolset.ParamInfo {
        int getLimit();
    }
}
