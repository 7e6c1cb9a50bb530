/*
 * Extends SciNetHelper with per-project queries for the predefined import names and the default
 * namespace.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciNetHelper;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciVBNetHelper : SciNetHelper {
        string[] getPredefinedImports(SciProject project);
        string getDefaultNamespace(SciProject project);
    }
}
