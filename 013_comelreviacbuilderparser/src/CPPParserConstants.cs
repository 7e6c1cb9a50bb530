namespace com.elrevia.cbuilder.parser {
    /// <summary>
    /// The token kinds, with the flag bits that declarations carry: the kind of type in the low
    /// bits, the storage and function flags above them and the access in the top bits.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/CPPTokenizerConstants;")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface CPPParserConstants : com.elrevia.cbuilder.parser.CPPTokenizerConstants {
        public const int ANONYMOUS_DECL = 2;
        public const int SPEC_CLASS = 4;
        public const int SPEC_TEMPLATE = 8;
        public const int SPEC_STRUCT = 16;
        public const int SPEC_UNION = 32;
        public const int SPEC_MASK = 1020;
        public const int DELAYED_DECL = 1024;
        public const int FLAG_PROTOTYPE = 1024;
        public const int FLAG_CONST = 2048;
        public const int FLAG_VIRTUAL = 4096;
        public const int FLAG_AUTO = 8192;
        public const int FLAG_VOLATILE = 16384;
        public const int FLAG_MUTABLE = 32768;
        public const int FLAG_REGISTER = 65536;
        public const int FLAG_EXTERN = 131072;
        public const int FLAG_STATIC = 262144;
        public const int FLAG_INLINE = 524288;
        public const int FLAG_PURE = 1048576;
        public const int FLAG_EXPLICIT = 2097152;
        public const int FLAG_MEMBER_VAR = 4194304;
        public const int FLAG_TYPE = 8388608;
        public const int FLAG_CONSTRUCTOR = 16777216;
        public const int FLAG_DESTRUCTOR = 33554432;
        public const int FLAG_OPERATOR = 67108864;
        public const int FLAG_FUNCTION = 134217728;
        public const int PRIVATE_VIS = 268435456;
        public const int PROTECTED_VIS = 536870912;
        public const int PUBLIC_VIS = 1073741824;
    }
}
