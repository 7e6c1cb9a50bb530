/*
 * Integer codes for element kinds, from 0 (N_A) to 30. Some names are aliases that share a value,
 * so a value read back maps to a group of names rather than to a single one.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciElementKind {
        public const int N_A  = 0;
        public const int CLASS  = 1;
        public const int STRUCT  = 2;
        public const int INTERFACE  = 3;
        public const int ENUM  = 4;
        public const int DELEGATE  = 5;
        public const int EVENT  = 6;
        public const int TEMPLATE  = 7;
        public const int EXCEPTION  = 8;
        public const int VALUE_TYPE  = 9;
        public const int UNION  = 10;
        public const int INDEXER_GET  = 11;
        /// <summary>
        /// PROPERTY_GET shares 11 with INDEXER_GET, so a kind value cannot tell the two apart, and
        /// one switch cannot list both as case labels.
        /// </summary>
        public const int PROPERTY_GET  = 11;
        public const int INDEXER_SET  = 12;
        /// <summary>
        /// PROPERTY_SET shares 12 with INDEXER_SET, with the same effect.
        /// </summary>
        public const int PROPERTY_SET  = 12;
        public const int PROPERTY_LET  = 13;
        public const int PROCEDURE  = 14;
        public const int PROPERTY  = 15;
        public const int INDEXER  = 16;
        public const int EVENT_ADD  = 17;
        public const int EVENT_REMOVE  = 18;
        public const int ATTRIBUTE  = 19;
        public const int FUNCTION  = 20;
        public const int NAMESPACE  = 21;
        public const int INHERITANCE  = 22;
        public const int PARAMETER  = 23;
        public const int GENERIC_PARAMETER  = 24;
        public const int CONSTRUCTOR  = 25;
        public const int DESTRUCTOR  = 26;
        public const int MODULE  = 27;
        public const int VARIABLE  = 28;
        /// <summary>
        /// LOCAL_VARIABLE equals VARIABLE at 28. No constant here takes 29, and UNITCLASS follows
        /// at 30.
        /// </summary>
        public const int LOCAL_VARIABLE  = 28;
        public const int UNITCLASS  = 30;
    }
}
