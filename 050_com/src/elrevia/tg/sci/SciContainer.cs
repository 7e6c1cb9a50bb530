/*
 * A holder of objects that can enumerate them and paste an object before or after an anchor, with
 * a matching canPaste check that takes the same three arguments.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciContainer {
        enums.SciObjectEnumeration objects();
        SciObject paste(SciObject @object, SciObject anchor, bool before);
        bool canPaste(SciObject @object, SciObject anchor, bool before);
    }
}
