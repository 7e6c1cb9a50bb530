/*
 * Defines three tag-related string keys; EXCLUSIVE_TAGS holds the string select_tags rather than a
 * form of its own name.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciVisitorProperty {
        public const string IGNORE_TAGS = "ignore_tags";
        public const string EXCLUSIVE_TAGS = "select_tags";
        public const string VISIT_TAGS_ONLY = "tags_only";
    }
}
