/*
 * String keys for tag-related visitor properties. The value of EXCLUSIVE_TAGS is "select_tags",
 * not text matching its own name.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci.visitor {
    [JavaInterface()]
    public interface SciVisitorProperty {
        public const string IGNORE_TAGS = "ignore_tags";
        public const string EXCLUSIVE_TAGS = "select_tags";
        public const string VISIT_TAGS_ONLY = "tags_only";
    }
}
