/*
 * Integer codes for expression kinds, covering assignment, arithmetic, logical, relational, cast,
 * pointer, initializer and language-specific forms. Most codes are distinct, but several names are
 * aliases with equal values (2, 38, 42, 72 and 85), so mapping a value back to a name yields a
 * group of names for each alias. The values are not contiguous: there is a main run from 0 to 78,
 * a second run from 80 to 109, three values above 10000 and two negative ones.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciExpressionKind {
        public const int N_A  = 0;
        /// <summary>
        /// ASSIGN and the compound assignments take the values 1 to 13.
        /// </summary>
        public const int ASSIGN  = 1;
        public const int ASSIGN_PLUS  = 2;
        /// <summary>
        /// ASSIGN_CONCAT equals ASSIGN_PLUS, so any test for 2 matches both names.
        /// </summary>
        public const int ASSIGN_CONCAT  = 2;
        public const int ASSIGN_MINUS  = 3;
        public const int ASSIGN_MULTIPLY  = 4;
        public const int ASSIGN_DIVIDE  = 5;
        public const int ASSIGN_REMAINDER  = 6;
        public const int ASSIGN_SHIFTL  = 7;
        public const int ASSIGN_SHIFTR  = 8;
        public const int ASSIGN_SHIFTUR  = 9;
        public const int ASSIGN_BITAND  = 10;
        public const int ASSIGN_BITOR  = 11;
        public const int ASSIGN_BITXOR  = 12;
        public const int ASSIGN_POWER  = 13;
        public const int FUNCTION_CALL  = 14;
        public const int CONSTANT  = 15;
        public const int TYPE_CAST  = 16;
        public const int REFERENCE  = 17;
        public const int INDIRECTION  = 18;
        public const int ADDRESSOF  = 19;
        public const int CONDITIONAL  = 20;
        public const int NEW_INSTANCE  = 21;
        public const int NEW_ARRAY  = 22;
        public const int ARRAY_ACCESS  = 23;
        public const int LOGICAL_OR  = 24;
        public const int LOGICAL_AND  = 25;
        public const int LOGICAL_XOR  = 26;
        public const int LOGICAL_NOT  = 27;
        public const int BITWISE_OR  = 28;
        public const int BITWISE_AND  = 29;
        public const int BITWISE_XOR  = 30;
        public const int BITWISE_NOT  = 31;
        public const int REL_EQUAL  = 32;
        public const int REL_NOTEQUAL  = 33;
        public const int REL_GT  = 34;
        public const int REL_LT  = 35;
        public const int REL_GE  = 36;
        public const int REL_LE  = 37;
        public const int REL_INSTANCEOF  = 38;
        /// <summary>
        /// IS shares 38 with REL_INSTANCEOF.
        /// </summary>
        public const int IS  = 38;
        public const int SHIFT_LEFT  = 39;
        public const int SHIFT_RIGHT  = 40;
        public const int SHIFT_URIGHT  = 41;
        public const int PLUS  = 42;
        /// <summary>
        /// CONCAT shares 42 with PLUS.
        /// </summary>
        public const int CONCAT  = 42;
        public const int MINUS  = 43;
        public const int DIVIDE  = 44;
        public const int MULTIPLY  = 45;
        public const int REMAINDER  = 46;
        public const int SIGN_PLUS  = 47;
        public const int SIGN_MINUS  = 48;
        public const int PREINCREMENT  = 49;
        public const int PREDECREMENT  = 50;
        public const int POSTINCREMENT  = 51;
        public const int POSTDECREMENT  = 52;
        public const int PARENTHESES  = 53;
        public const int TYPE  = 54;
        public const int ACCESS  = 55;
        public const int POINTER_ACCESS  = 56;
        public const int POINTER_ACCESS_REF  = 57;
        /// <summary>
        /// THROW is marked obsolete, so any use produces a compiler warning; the value 58 still
        /// belongs to it.
        /// </summary>
        [System.Obsolete]
        public const int THROW  = 58;
        public const int COMMA_EXPRESSION  = 59;
        public const int POINTER_TO_MEMBER  = 60;
        public const int SIZEOF  = 61;
        public const int DELETE_EXP  = 62;
        public const int NEW_EXP  = 63;
        public const int DYNAMIC_CAST  = 64;
        public const int STATIC_CAST  = 65;
        public const int REINTERPRET_CAST  = 66;
        public const int CONST_CAST  = 67;
        public const int NEW_TYPE_ID  = 68;
        public const int CONV_FUNCTION_ID  = 69;
        public const int TEMPLATE_ID  = 70;
        public const int LT_GT  = 71;
        public const int TYPEID  = 72;
        /// <summary>
        /// TYPEID, TYPEOF and GET_TYPE all equal 72, so a switch can carry only one of them as a
        /// case label.
        /// </summary>
        public const int TYPEOF  = 72;
        public const int GET_TYPE  = 72;
        public const int ARRAY_INITIALIZER  = 73;
        public const int DIRECT_INIT_BASE_OR_MEMBER  = 74;
        public const int DIRECT_INIT_VARIABLE  = 75;
        /// <summary>
        /// This value is negative and cannot match any positive code; DELETE_ARRAY_EXP at the end
        /// is also negative, at -1002.
        /// </summary>
        public const int DIRECT_INIT_STACK_VARIABLE  = -1001;
        public const int CHECKED  = 76;
        public const int UNCHECKED  = 77;
        public const int NULL_COALESCING  = 78;
        /// <summary>
        /// The codes 101 to 103 appear here, before the block of 80s and 90s below, so the listing
        /// is not in numeric order; 79 is not used by any constant.
        /// </summary>
        public const int ANONYMOUS_METHOD  = 101;
        public const int SELF_REFERENCE_EXPRESSION  = 102;
        public const int SUPER_REFERENCE_EXPRESSION  = 103;
        public const int ARRAYDIMS  = 80;
        public const int EMPTY  = 81;
        public const int LIKE  = 82;
        public const int DIVIDE_INTEGER  = 92;
        public const int POWER  = 83;
        /// <summary>
        /// ME, ASSIGN_ADDRESS and REL_IN use values above 10000, separate from both main runs.
        /// </summary>
        public const int ME  = 10005;
        public const int ASSIGN_DIVIDE_INT  = 93;
        public const int ASSIGN_ADDRESS  = 10010;
        public const int CASE_TO  = 85;
        /// <summary>
        /// RANGE_EXPRESSION shares 85 with CASE_TO.
        /// </summary>
        public const int RANGE_EXPRESSION  = 85;
        public const int REL_IN  = 10012;
        public const int DICTIONARY  = 84;
        public const int RANGE_EQ  = 86;
        public const int RANGE_NE  = 87;
        public const int RANGE_LT  = 88;
        public const int RANGE_GT  = 89;
        public const int RANGE_LE  = 90;
        public const int RANGE_GE  = 91;
        public const int LONG_VB_OR  = 94;
        public const int LONG_VB_AND  = 95;
        public const int LONG_VB_XOR  = 96;
        public const int LONG_VB_NOT  = 97;
        public const int ADD_HANDLER  = 99;
        public const int REMOVE_HANDLER  = 100;
        public const int IS_NOT  = 98;
        public const int STRUCT_INIT  = 104;
        public const int STRUCT_FIELD_INIT  = 105;
        public const int SET_OR_ARRAY  = 106;
        public const int DELPHI_IN  = 107;
        /// <summary>
        /// DEPRECATED_KIND is also marked obsolete, so using it produces a compiler warning.
        /// </summary>
        [System.Obsolete]
        public const int DEPRECATED_KIND  = 108;
        public const int IMPLICIT_CAST  = 109;
        public const int DELETE_ARRAY_EXP  = -1002;
    }
}
