/*
 * Maps a build tool and a help id string to a help topic string through one method.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolHelpTopicProvider {
        string getHelpTopic(BuildTool tool, string helpId);
    }
}
