/*
 * Holds two extension lists, output and clean, for one platform string. Each list has the same
 * four operations: get the array, add one, remove one, or replace all. The replace-all setters use
 * plural names, while the getters use singular ones.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolNodeTypePlatformOutput {
        string getPlatform();
        void setPlatform(string platform);
        string[] getOutputExtension();
        void addOutputExtension(string ext);
        void removeOutputExtension(string ext);
        void setOutputExtensions(string[] exts);
        string[] getCleanExtension();
        void addCleanExtension(string ext);
        void removeCleanExtension(string ext);
        void setCleanExtensions(string[] exts);
    }
}
