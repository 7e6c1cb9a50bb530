/*
 * Defines ten int type-kind codes: ORDINARY is zero and the others cover one through eight,
 * declared out of numeric order.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTypeKind {
        public const int ARRAY = 1;
        public const int COMPOUND = 5;
        public const int ORDINARY = 0;
        public const int POINTER = 2;
        public const int RANGE = 6;
        public const int TYPE_OF_NULL = 4;
        public const int VOID = 3;
        public const int PARAMETRIZED_TYPE = 7;
        public const int SET = 8;
        /// <summary>
        /// This is the only negative code, and no constant takes -1.
        /// </summary>
        public const int ELLIPSIS = -2;
    }
}
