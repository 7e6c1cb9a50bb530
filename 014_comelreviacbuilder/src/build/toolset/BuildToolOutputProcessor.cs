/*
 * COM-visible output handler. Two initProcessor overloads take the build tool, command line and
 * start directory, and one of them also takes an INode array. processOutput takes a BuildCallback,
 * a single line and a bool error flag.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("356DA156-7694-474B-8F8C-B5C3F2D3AE9A")]
    [ComVisible(true)]
    public interface BuildToolOutputProcessor {
        void initProcessor(BuildTool buildTool, string commandLine, string startDir);
        void initProcessor(BuildTool buildTool, string commandLine, string startDir, com.elrevia.cbuilder.node.INode[] nodes);
        void processOutput(BuildCallback bc, string line, bool error);
    }
}
