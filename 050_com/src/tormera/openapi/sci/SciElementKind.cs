/*
 * Integer codes naming kinds of code-model elements, such as classes, interfaces, members,
 * accessors and parameters. Values do not follow declaration order, and several names share a
 * value.
 */
namespace com.tormera.openapi.sci
{
    public interface SciElementKind
    {
        public const int N_A = 0;

        public const int CLASS = 1;

        public const int VARIABLE = 27;

        public const int ATTRIBUTE = 19;

        public const int FUNCTION = 20;

        public const int INHERITANCE = 22;

        public const int DELEGATE = 5;

        /// <summary>
        /// SciUtil's inheritance checks compare getKind with the literal 3, this same value, to
        /// choose between extends and implements lists.
        /// </summary>
        public const int INTERFACE = 3;

        public const int PROPERTY = 15;

        public const int EVENT = 6;

        public const int ENUM = 4;

        public const int STRUCT = 2;

        public const int CONSTRUCTOR = 24;

        /// <summary>
        /// Same value as VARIABLE, so a kind check cannot tell the two apart.
        /// </summary>
        public const int LOCAL_VARIABLE = 27;

        public const int DESTRUCTOR = 25;

        public const int EVENT_ADD = 17;

        public const int EVENT_REMOVE = 18;

        public const int EXCEPTION = 8;

        public const int INDEXER = 16;

        public const int INDEXER_GET = 11;

        public const int INDEXER_SET = 12;

        public const int NAMESPACE = 21;

        public const int PARAMETER = 23;

        public const int PROCEDURE = 14;

        /// <summary>
        /// Shares 11 with INDEXER_GET, just as PROPERTY_SET shares 12 with INDEXER_SET.
        /// </summary>
        public const int PROPERTY_GET = 11;

        public const int PROPERTY_LET = 13;

        public const int PROPERTY_SET = 12;

        public const int TEMPLATE = 7;

        public const int UNION = 10;

        public const int VALUE_TYPE = 9;
    }
}
