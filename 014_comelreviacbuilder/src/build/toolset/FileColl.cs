/*
 * An ordered, editable list of files, offered both as java.io.File objects and as string
 * filenames. Every File overload is marked ComVisible(false). The interface itself is also
 * ComVisible(false), so COM sees none of it.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("FE1B3CA5-293C-4934-826D-227CF50B6114")]
    [ComVisible(false)]
    public interface FileColl {
        [ComVisible(false)]
        java.io.File[] getFileList();
        string[] getFiles();
        [ComVisible(false)]
        void setFileList(java.io.File[] fileList);
        void setFileList(string[] strs);
        [ComVisible(false)]
        void addFile(java.io.File file);
        void addFile(string filename);
        /// <summary>
        /// insertFile places a file at an int index, while addFile takes no position.
        /// </summary>
        [ComVisible(false)]
        void insertFile(java.io.File file, int index);
        void insertFile(string filename, int index);
        [ComVisible(false)]
        void removeFile(java.io.File file);
        void removeFile(string filename);
        [ComVisible(false)]
        bool containsFile(java.io.File file);
        bool containsFile(string filename);
        void clear();
    }
}
