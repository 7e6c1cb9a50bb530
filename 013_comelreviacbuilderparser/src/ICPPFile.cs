/*
 * Identifies the source file a declaration belongs to, both as a path string and as a
 * java.io.File.
 */
namespace com.elrevia.cbuilder.parser {
    [System.Runtime.InteropServices.GuidAttribute("755A8C12-66F6-4CBF-BF94-BC705ABFF910")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ICPPFile {
        string getPath();
        java.io.File getFile();
    }
}
