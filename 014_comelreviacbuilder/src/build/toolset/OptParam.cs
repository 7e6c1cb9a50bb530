/*
 * Carries an int flags value, which can be read with getFlags and written with setFlags.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface OptParam {
        int getFlags();
        void setFlags(int flags);
    }
}
