/*
 * Ties a key to an array of per-platform output entries. The array can be replaced whole with
 * setPlatformOutput, or changed one entry at a time with addPlatformOutput and
 * removePlatformOutput.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolNodeType {
        string getKey();
        void setKey(string key);
        com.elrevia.cbuilder.build.toolset.BuildToolNodeTypePlatformOutput[] getPlatformOutput();
        void setPlatformOutput(com.elrevia.cbuilder.build.toolset.BuildToolNodeTypePlatformOutput[] platformOutput);
        void addPlatformOutput(com.elrevia.cbuilder.build.toolset.BuildToolNodeTypePlatformOutput platformOutput);
        void removePlatformOutput(com.elrevia.cbuilder.build.toolset.BuildToolNodeTypePlatformOutput platformOutput);
    }
}
