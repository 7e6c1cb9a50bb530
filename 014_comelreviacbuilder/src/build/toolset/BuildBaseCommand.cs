/*
 * Read-only view of a base command, with three string getters for its key, command text and name.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildBaseCommand {
        string getKey();
        string getCommand();
        string getName();
    }
}
