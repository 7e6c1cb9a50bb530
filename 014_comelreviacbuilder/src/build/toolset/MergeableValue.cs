/*
 * COM-visible holder of a string value and a bool merge flag, each with a getter and a setter.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("3D0E7E0B-43B0-4246-A58D-60AAE8514983")]
    [ComVisible(true)]
    public interface MergeableValue {
        string getValue();
        void setValue(string paramValue);
        bool getMerge();
        void setMerge(bool merge);
    }
}
