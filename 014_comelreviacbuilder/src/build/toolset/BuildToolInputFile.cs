/*
 * Extends BuildToolInput with a java.io.File for the input.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolInputFile : com.elrevia.cbuilder.build.toolset.BuildToolInput {
        java.io.File getFile();
    }
}
