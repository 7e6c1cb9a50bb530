using java.util;

namespace com.elrevia.cbuilder.parser
{
    public partial class PPEval
    {
        private static long operandValue(Token tok)
        {
            if (isNumber(tok)) return getNumber(tok);
            return tok.kind == CPPTokenizerConstants._TRUE ? 1 : 0;
        }

        /** Pop two operands, apply the operator and push the result as a decimal constant.
         * Gives false, pushing nothing, when an operand is missing (the stack is emptied, so the
         * malformed condition is reported and evaluates as false), on a division by zero, and for
         * the assignment operators, which a condition cannot hold.
         */
        public static bool doBinaryOp(Stack operands, int kind)
        {
            if (operands.size() < 2)
            {
                operands.clear();
                return false;
            }
            long b = operandValue((Token)operands.pop());
            long a = operandValue((Token)operands.pop());
            long r;
            switch (kind)
            {
                case CPPTokenizerConstants.COMMA: r = b; break;
                case CPPTokenizerConstants.EQUAL: r = a == b ? 1 : 0; break;
                case CPPTokenizerConstants.NOTEQUAL: r = a != b ? 1 : 0; break;
                case CPPTokenizerConstants.LT: r = a < b ? 1 : 0; break;
                case CPPTokenizerConstants.LTEQ: r = a <= b ? 1 : 0; break;
                case CPPTokenizerConstants.GT: r = a > b ? 1 : 0; break;
                case CPPTokenizerConstants.GTEQ: r = a >= b ? 1 : 0; break;
                case CPPTokenizerConstants.OR: r = a != 0 || b != 0 ? 1 : 0; break;
                case CPPTokenizerConstants.AND: r = a != 0 && b != 0 ? 1 : 0; break;
                case CPPTokenizerConstants.BITWISEOR: r = a | b; break;
                case CPPTokenizerConstants.BITWISEXOR: r = a ^ b; break;
                case CPPTokenizerConstants.AMPERSAND: r = a & b; break;
                case CPPTokenizerConstants.SHIFTLEFT: r = a << (int)b; break;
                case CPPTokenizerConstants.SHIFTRIGHT: r = a >> (int)b; break;
                case CPPTokenizerConstants.PLUS: r = a + b; break;
                case CPPTokenizerConstants.MINUS: r = a - b; break;
                case CPPTokenizerConstants.STAR: r = a * b; break;
                case CPPTokenizerConstants.DIVIDE:
                    if (b == 0) return false;
                    r = a / b; break;
                case CPPTokenizerConstants.MOD:
                    if (b == 0) return false;
                    r = a % b; break;
                default:
                    return false;
            }
            operands.push(new Token(CPPTokenizerConstants.DECIMAL, java.lang.Long.toString(r)));
            return true;
        }
    }
}
