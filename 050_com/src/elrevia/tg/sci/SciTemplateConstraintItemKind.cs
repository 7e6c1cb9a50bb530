/*
 * Defines four int kind codes, zero through three, as constants on an interface.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTemplateConstraintItemKind {
        public const int CONSTRUCTOR = 0;
        public const int IS_STRUCT_TYPE = 1;
        public const int IS_CLASS = 2;
        public const int REFERENCE = 3;
    }
}
