//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
//</if>
namespace com.elrevia.tg.sci {
/// <summary>
/// Int codes for statement kinds; int kind parameters elsewhere, such as statementKind in
/// SciScope.visitStatements, are plain ints, so the compiler does not tie them to these constants.
/// </summary>
[JavaInterface]
public interface SciStatementKind {
    /// <summary>
    /// N_A is 0, which is also the default value of an int, so an unset kind reads as N_A.
    /// </summary>
    public const int N_A = 0;
    public const int IF = 1;
    public const int FOR = 2;
    public const int WHILE_PRED = 3;
    public const int WHILE_POST = 4;
    public const int REPEAT = 5;
    public const int SWITCH = 6;
    public const int CASE = 7;
    public const int GOTO = 8;
    public const int BREAK = 9;
    public const int CONTINUE = 10;
    public const int RETURN = 11;
    public const int DECLARATION = 12;
    public const int EXPRESSION = 13;
    public const int COMPOUND = 14;
    public const int EMPTY = 15;
    public const int LABEL	= 16;
    public const int TRY	= 17;
    public const int TRY_BLOCK = 18;
    public const int CATCH_BLOCK = 19;
    public const int FINALLY_BLOCK = 20;
    public const int THROW	= 21;
    /// <summary>
    /// SYNCHRONIZED, DEFAULT, FIXED and UNSAFE also exist in SciProperty with other values, for
    /// example 22 here but -24 there for SYNCHRONIZED, so code that uses both interfaces must
    /// qualify these names.
    /// </summary>
    public const int SYNCHRONIZED = 22;
    public const int DEFAULT	= 23;
    public const int EXPRESSION_LIST = 24;
    public const int ASSERT = 25;
    public const int FIXED	= 26;
    public const int FOR_EACH	= 27;
    public const int CHECKED	= 28;
    public const int UNCHECKED = 29;
    public const int UNSAFE	= 30;
    public const int USING	= 31;
    public const int WITH = 32;
    public const int RAISE_EVENT = 33;
    public const int ADD_HANDLER = 34;
    public const int REMOVE_HANDLER = 35;
    public const int DO_LOOP	= 36;
    public const int DO_WHILE	= 37;
    public const int DO_UNTIL	= 38;
    public const int LOOP_WHILE = 39;
    /// <summary>
    /// LOOP_UNTIL is written as 0-1, so it is -1, the only negative code here; all the other codes
    /// are distinct and lie between 0 and 51.
    /// </summary>
    public const int LOOP_UNTIL = 0-1;
    public const int ERROR = 41;
    public const int ON_ERROR_GOTO = 42;
    public const int ON_ERROR_RESUME = 43;
    public const int STOP = 44;
    public const int END = 45;
    public const int REDIM = 46;
    public const int ERASE = 47;
    public const int RESUME = 48;
    public const int LOCK = 49;
    public const int YIELD_RETURN = 50;
    public const int YIELD_BREAK = 51;
}
}
