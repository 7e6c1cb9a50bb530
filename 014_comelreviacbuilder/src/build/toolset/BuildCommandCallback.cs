/*
 * COM-visible hook that supplies command-line text. getValue takes a key plus filename, current
 * value, node and build configuration. getCompleteCommandLine takes the same arguments without the
 * key. getExportMakeFile takes no arguments.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("814E2546-A0D1-4BDB-8FCD-1A9CCC5424A3")]
    [ComVisible(true)]
    public interface BuildCommandCallback {
        string getValue(string filename, string key, string currentValue, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.config.IBuildConfiguration config);
        string getCompleteCommandLine(string filename, string currentValue, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.config.IBuildConfiguration config);
        bool getExportMakeFile();
    }
}
