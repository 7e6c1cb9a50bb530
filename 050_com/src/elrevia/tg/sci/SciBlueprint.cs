/*
 * Exposes a destination reference and string properties looked up by key.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciBlueprint {
        SciReference getDestinationReference();
        System.String getProperty(System.String key);
    }
}
