/*
 * One message from a build: its text, file, line and column, a settable help topic, and an int
 * type alongside isError and isWarning. Only getFile, which returns java.io.File, is hidden from
 * COM; getFilename returns the name as a string.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("24045395-C5BA-4B2C-B03D-2F52D558A97D")]
    [ComVisible(true)]
    public interface IBuildMessage {
        string getMessage();
        [ComVisible(false)]
        java.io.File getFile();
        string getFilename();
        int getLineNumber();
        int getColumnNumber();
        string getHelpTopic();
        void setHelpTopic(string helpTopic);
        int getType();
        bool isError();
        bool isWarning();
    }
}
