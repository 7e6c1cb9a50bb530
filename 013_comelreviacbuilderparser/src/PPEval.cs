/*
 * Evaluates preprocessor conditional expressions in two passes. First, reverse reads tokens from
 * an IPreprocessorTokens source and resolves defined and macro names through an
 * IMacroInfoProvider, with unknown names becoming ZERO. It then converts the infix tokens into a
 * postfix list, using an operator stack ordered by the precedence table. Second, evaluate(List)
 * walks that list with an operand stack, hands operators to doBinaryOp and doNot, and reduces the
 * remaining token to a bool. In verbose mode the lexerFilter that reverse installs logs a START
 * banner, and evaluate's END banner closes it, so reverse must run first.
 */
using java.util;

namespace com.elrevia.cbuilder.parser
{
    /** 
     * this is a token stream transformer that evaluates prepocessor tokens into a result
     *
     */
    public partial class PPEval : CPPTokenizerConstants
    {
        /// <summary>
        /// Pairs a token kind with its binding strength, and getPrecedence reports the precedence
        /// of the first entry whose token equals a kind.
        /// </summary>
        private class Operator
        {
            public int token;
            public int precedence;

            public Operator(int tok, int prec)
            { token = tok; precedence = prec; }
        }

        // operators
        public static Token ZERO = new Token(CPPTokenizerConstants.DECIMAL, "0");
        /// <summary>
        /// Shared tokens that stand for false and true results; expand, reverse and doNot push
        /// these same instances rather than building new ones.
        /// </summary>
        public static Token ONE = new Token(CPPTokenizerConstants.DECIMAL, "1");

        /// <summary>
        /// A larger number binds tighter, so in reverse an incoming operator pops every stacked
        /// operator whose number is equal or larger. For example, _STAR (12) waits above _PLUS
        /// (11), while a second _PLUS pops the first. Kinds with no entry get -1 from
        /// getPrecedence.
        /// </summary>
        private static readonly Operator[] operators = {
            new Operator(CPPTokenizerConstants._ASSIGN, 2),
            new Operator(CPPTokenizerConstants._PLUSASSIGN, 2),
            new Operator(CPPTokenizerConstants._MINUSASSIGN, 2),
            new Operator(CPPTokenizerConstants._STARASSIGN, 2),
            new Operator(CPPTokenizerConstants._SLASHASSIGN, 2),
            new Operator(CPPTokenizerConstants._REMASSIGN, 2),
            new Operator(CPPTokenizerConstants._ANDASSIGN, 2),
            new Operator(CPPTokenizerConstants._ORASSIGN, 2),
            new Operator(CPPTokenizerConstants._XORASSIGN, 2),
            new Operator(CPPTokenizerConstants._LSASSIGN, 2),
            new Operator(CPPTokenizerConstants._RSASSIGN, 2),
            new Operator(CPPTokenizerConstants._RUNSIGNEDSHIFTASSIGN, 2),

            new Operator(CPPTokenizerConstants._PTRMEM, 1),
            new Operator(CPPTokenizerConstants._EMARKEMARK, 1),
            new Operator(CPPTokenizerConstants._EMARK, 1),
            new Operator(CPPTokenizerConstants._COMMACOMMA, 1),

            new Operator(CPPTokenizerConstants._OROR, 3),
            new Operator(CPPTokenizerConstants._ANDAND, 4),
            new Operator(CPPTokenizerConstants._BAR, 5),
            new Operator(CPPTokenizerConstants._HAT, 6),
            new Operator(CPPTokenizerConstants._AND, 7),

            new Operator(CPPTokenizerConstants._IS, 8),
            new Operator(CPPTokenizerConstants._ISNOT, 8),

            new Operator(CPPTokenizerConstants._LT, 9),
            new Operator(CPPTokenizerConstants._LTEQ, 9),
            new Operator(CPPTokenizerConstants._LTGT, 9),
            new Operator(CPPTokenizerConstants._GT, 9),
            new Operator(CPPTokenizerConstants._NEQ, 9),
            new Operator(CPPTokenizerConstants._EQEQ, 9),

            new Operator(CPPTokenizerConstants._RSHIFT, 10),
            new Operator(CPPTokenizerConstants._RUNSIGNEDSHIFT, 10),
            new Operator(CPPTokenizerConstants._LSHIFT, 10),

            new Operator(CPPTokenizerConstants._PLUS, 11),
            new Operator(CPPTokenizerConstants._MINUS, 11),

            new Operator(CPPTokenizerConstants._STAR, 12),
            new Operator(CPPTokenizerConstants._SLASH, 12),
            new Operator(CPPTokenizerConstants._REMAINDER, 12),
            new Operator(CPPTokenizerConstants._TILDE, 13),
            new Operator(CPPTokenizerConstants._COLONCOLON, 14),
            new Operator(CPPTokenizerConstants._LBRACKET, 15),
            new Operator(CPPTokenizerConstants._DOT, 15),      //  structure member dereference
            new Operator('?', 16),
            new Operator(':', 16)      // conditional expression separator
        };

        /** Check to see if operator token.
         */
        public static bool isOperator(Token tok)
        {
            // True for the kinds reverse routes to its operator stack: the numbered kinds that
            // evaluate(List) hands to doBinaryOp, _EMARK that it hands to doNot, a few further
            // kinds, and both parentheses, which group the expression but are never copied into
            // the postfix list.
            switch (tok.kind)
            {
                case 22:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 57:

                case CPPTokenizerConstants._EMARK:

                case 48:
                case 56:
                case 58:

                case CPPTokenizerConstants._LPAREN:
                case CPPTokenizerConstants._RPAREN:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for tokens that reverse places in the postfix list (identifiers only after
        /// resolution) and that evaluate(List) pushes as operands: every isNumber kind, four more
        /// kinds, identifiers and the true and false keywords.
        /// </summary>
        public static bool isOperand(Token tok)
        {
            switch (tok.kind)
            {
                case 130:
                case 131:
                case 132:
                case 133:
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:
                case 140:
                case 141:

                case 142:
                case 143:
                case 144:
                case 146:

                case CPPTokenizerConstants._IDENTIFIER:

                case CPPTokenizerConstants._FALSE:
                case CPPTokenizerConstants._TRUE:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True exactly for the twelve kinds getNumber can parse; evaluate and doNot use it to
        /// decide whether a token carries a numeric value.
        /// </summary>
        public static bool isNumber(Token tok)
        {
            switch (tok.kind)
            {
                case 130:
                case 131:
                case 132:
                case 133:

                case 134:
                case 135:
                case 136:
                case 137:

                case 138:
                case 139:
                case 140:
                case 141:
                    return true;
                default:
                    return false;
            }
        }

        /** Convert 'C' constant to long.
         */
        public static long parseNumberImage(string image, int radix)
        {
            // The length limits keep the fast path inside a signed 64-bit long: 15 hex digits are
            // at most 60 bits, 17 decimal digits stay below 10^17, and 19 octal digits are at most
            // 57 bits. Longer images go through BigInteger.
            if (radix == 16 && image.Length <= 15)
                return java.lang.Long.parseLong(image, 16);
            else if (radix == 10 && image.Length <= 17)
                return java.lang.Long.parseLong(image, 10);
            else if (radix == 8 && image.Length <= 19)
                return java.lang.Long.parseLong(image, 8);
            else
            {
                // BigInteger accepts any length, but a digit invalid for the radix still throws
                // NumberFormatException, as parseLong does.
                java.math.BigInteger bi = new java.math.BigInteger(image, radix);

                // longValue keeps only the low 64 bits, so a value above the signed range wraps:
                // the 16-digit hex image FFFFFFFFFFFFFFFF returns -1.
                return bi.longValue();
            }
        }

        public static long getNumber(Token tok)
        {
            string constant = null;

            // The first switch cuts the digit text out of the image by kind, and the second picks
            // the radix. For example, kind 138 with image 0x1F keeps 1F, which is then parsed in
            // base 16 to 31.
            switch (tok.kind)
            {
                case 130:
                case 134:
                    constant = tok.image;
                    break;

                case 138: // 0xX XXX
                    constant = tok.image.Substring(2);
                    break;

                case 131:
                case 132:
                case 135:
                case 136:
                    constant = tok.image.Substring(0, tok.image.Length - 1);
                    break;

                case 139:
                case 140:
                    constant = tok.image.Substring(2, tok.image.Length - 3);
                    break;

                case 133:
                case 137:
                    constant = tok.image.Substring(0, tok.image.Length - 2);
                    break;

                case 141:
                    constant = tok.image.Substring(2, tok.image.Length - 4);
                    break;

                default:
                    return 0; // assume its zero
            }

            // Kinds 130 to 133 parse in base 8, 134 to 137 in base 10 and 138 to 141 in base 16.
            // The trimming above must therefore leave only digits valid in that base, or the parse
            // throws.
            switch (tok.kind)
            {
                case 130:
                case 131:
                case 132:
                case 133:
                    return parseNumberImage(constant, 8);

                case 134:
                case 135:
                case 136:
                case 137:
                    return parseNumberImage(constant, 10);

                case 138: // 0xX XXX
                case 139:
                case 140:
                case 141:
                    return parseNumberImage(constant, 16);
            }

            return 0;
        }

        /** Get precedence for token.
         */
        public static int getPrecedence(Token tok)
        {
            // Linear scan in table order; the first entry with a matching kind wins.
            for (int i = 0; i < operators.Length; i++)
            {
                if (tok.kind == operators[i].token)
                    return operators[i].precedence;
            }
            return -1; // lowest priority
        }

        /** Expand macro down to a single value or to something defined.
         */
        public static Token expand(string macro, IMacroInfoProvider macroHandler)
        {
            // An undefined name, like a macro with an empty body, resolves to ZERO and so
            // evaluates as false.
            bool def = macroHandler.isDefined(macro);
            if (!def) return ZERO;
            Token[] value = macroHandler.getValue(macro);
            if (value.Length == 0) return ZERO;
            else if (value.Length == 1)
            { // single value
                // A one-token body that is itself an identifier is expanded again, so chains
                // resolve to their last token: with A defined as B and B defined as 5, expand(A)
                // returns the token 5.
                Token tok = value[0];
                if (tok.kind == CPPTokenizerConstants._IDENTIFIER) // single value id could be another macro
                    return expand(tok.image, macroHandler);
                else return tok;
            }
            else
            {
                // For a longer body, only the first token that is a constant or an identifier
                // counts, and an identifier is expanded as above. The remaining tokens are
                // ignored, and a body with neither gives ZERO.
                for (int i = 0; i < value.Length; i++)
                {
                    if (CPPBaseParser.isConstant(value[i]) ||
                        value[i].kind == CPPTokenizerConstants._IDENTIFIER)
                    {
                        Token tok = value[i];
                        if (tok.kind == CPPTokenizerConstants._IDENTIFIER)
                            return expand(tok.image, macroHandler);
                        else return tok;
                    }
                }
            }
            return ZERO;
        }

        /** Reverse Polish conversion from infix notation into postfix notation.
         *
         *
         * @return a stack of tokens in that order, in postfix notation
         */
        public static List reverse(IPreprocessorTokens localParser,
                                   IMacroInfoProvider macroHandler)
        {
            // In verbose mode the source is wrapped so that every consumed token is recorded and
            // logged once the stream runs out; the tokens themselves pass through unchanged.
            if (CPPBaseParser.verbose)
                localParser = new lexerFilter(localParser);

            // Set only while reading the defined( form, so the token after the name can be
            // consumed.
            bool isPunc = false;

            List postfix = new ArrayList();
            Stack operators = new Stack();

            Token tok;
            // Operands go straight to postfix, operators wait on the stack by precedence, and
            // tokens that are neither are dropped.
            while ((tok = localParser.getNextToken()) != null)
            {
                if (isOperand(tok))
                {
                    switch (tok.kind)
                    {
                        case CPPTokenizerConstants._IDENTIFIER:

                            // Both defined NAME and defined ( NAME ) become ONE or ZERO directly,
                            // without expanding NAME. A null token in the middle of the form ends
                            // the conversion with the postfix built so far.
                            if ("defined".Equals(tok.image))
                            {
                                tok = localParser.getNextToken();
                                if (tok == null) return postfix; // assume an error of some kind

                                // May be punctuation
                                isPunc = false;
                                if (tok.kind == CPPTokenizerConstants._LPAREN)
                                {
                                    isPunc = true;
                                    tok = null; // get the next one
                                }
                                if (tok == null) tok = localParser.getNextToken();
                                if (tok == null) return postfix;
                                if (tok.kind == CPPTokenizerConstants._IDENTIFIER)
                                    postfix.add((macroHandler.isDefined(tok.image) ?
                                                 ONE : ZERO));

                                // In the parenthesized form, the token after the name is read and
                                // discarded here, so it never reaches the operator stack; a null
                                // there also stops the conversion.
                                if (isPunc)
                                {
                                    tok = localParser.getNextToken();
                                }
                                if (tok == null) return postfix;
                            }
                            else
                            {
                                // Any other identifier becomes its expanded value, and an
                                // undefined one becomes ZERO, so a bare unknown name evaluates as
                                // false.
                                if (macroHandler.isDefined(tok.image))
                                    postfix.add(expand(tok.image, macroHandler));
                                else
                                {
                                    // just define to false and continue
                                    postfix.add(ZERO);
                                }
                            }

                            break;

                        // Numbers, the true and false kinds and the other operand kinds go to
                        // postfix unchanged.
                        default:
                            postfix.add(tok);
                            break;
                    }
                }

                // postfix manipulation
                else if (isOperator(tok))
                {
                    // Top of the stack, or null when it is empty; the isEmpty checks below guard
                    // every use of it.
                    Token last = (operators.isEmpty() ? null : (Token)operators.peek());

                    // An operator pops the stack only when its precedence is not above the top and
                    // the top is not an open parenthesis; an open parenthesis pops nothing. Otherwise
                    // it is pushed, so higher-precedence operators wait on the stack.
                    if (!(operators.isEmpty()) && tok.kind != CPPTokenizerConstants._LPAREN &&
                        getPrecedence(tok) <= getPrecedence(last) &&
                        !(last.kind == CPPTokenizerConstants._LPAREN))
                    {
                        int isParens = 0;
                        // Pops while the top binds at least as tightly as the incoming operator
                        // and is not an open parenthesis. For 1 + 2 * 3, the * (12) is pushed
                        // above the + (11), and both drain at the end, giving 1 2 3 * +. For ( 1 +
                        // 2 ) * 3, the close parenthesis, at -1, pops the + and stops at the open
                        // one, giving 1 2 + 3 *. Equal precedence pops too, so 1 - 2 + 3 gives 1 2
                        // - 3 +.
                        while (!(operators.isEmpty()) &&
                               (getPrecedence(last) >= getPrecedence(tok) ||
                                isParens != 0) &&
                               (isParens != 0 || last.kind != CPPTokenizerConstants._LPAREN))
                        {
                            last = (Token)operators.pop();
                            if (last.kind == CPPTokenizerConstants._RPAREN) isParens++;
                            else if (last.kind == CPPTokenizerConstants._LPAREN) isParens--;
                            else postfix.add(last);
                            // Refreshes last so the loop condition sees the new top; once the
                            // stack is empty, the isEmpty test ends the loop.
                            if (!(operators.isEmpty())) last = (Token)operators.peek();
                        }
                    }
                    // A close parenthesis is not pushed: it takes its open parenthesis off the stack.
                    if (tok.kind != CPPTokenizerConstants._RPAREN) operators.push(tok);
                    else if (!(operators.isEmpty())) operators.pop();
                }
            }
            // Operators still waiting are appended top first, so tighter-binding ones come out
            // earlier; any parenthesis left on the stack is dropped.
            while (!(operators.isEmpty()))
            {
                Token otherTok = (Token)operators.pop();
                if (otherTok.kind != CPPTokenizerConstants._LPAREN && otherTok.kind != CPPTokenizerConstants._RPAREN)
                    postfix.add(otherTok);
            }
            return postfix; // up to the lexer now
        }


        /**
         * @return true if its a nonzero number, or not a zero number(same thing)
         */
        public static bool evaluate(Token tok, CPPFile macroFile)
        {
            // A number is true when its parsed value is nonzero, the true and false kinds map
            // directly, and any other kind counts as false.
            if (isNumber(tok)) // atomic expression
            {
                long image = getNumber(tok);

                return (image == 0 ? false : true);
            }
            if (tok.kind == CPPTokenizerConstants._FALSE) return false;
            if (tok.kind == CPPTokenizerConstants._TRUE) return true;
            return false;
        }

        public static bool doNot(Stack operands)
        {
            // Applies a logical not to the top operand: a zero number or the false kind becomes
            // ONE, and a nonzero number or the true kind becomes ZERO. It returns false on an
            // empty stack, and also for any other kind, after that operand has already been
            // popped.
            if (operands.size() < 1) return false;
            Token o = (Token)operands.pop();
            if (isNumber(o))
            {
                long i = getNumber(o);
                operands.push((i == 0 ? ONE : ZERO));
                return true;
            }
            if (o.kind == CPPTokenizerConstants._FALSE)
            {
                operands.push(ONE);
                return true;
            }
            if (o.kind == CPPTokenizerConstants._TRUE)
            {
                operands.push(ZERO);
                return true;
            }
            return false;
        }

        /** evaluate
         * only expression-ify the thing
         */
        public static bool evaluate(List postfix, CPPFile macroFile)
        {
            // Verbose mode logs the postfix list here, after the START banner and token text that
            // lexerFilter wrote while reverse consumed the input.
            if (CPPBaseParser.verbose)
                CPPBaseParser.infoWithLevel("// " + dumpList(postfix), false, false);

            Stack operands = new Stack();

            Token token;
            // The list is walked in postfix order. For 1 2 3 * +, the three numbers are pushed
            // before doBinaryOp receives the * kind and then the + kind.
            object[] refs = postfix.toArray();
            for (int i = 0; i < refs.Length; i++)
            {
                token = (Token)refs[i];
                if (isOperand(token))
                    operands.push(token);
                else
                    switch (token.kind)
                    {
                        // Kinds in this group go to doBinaryOp together with the operand stack; a
                        // kind matched by neither case is skipped without touching the stack.
                        case 22:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                        case 36:
                        case 37:
                        case 38:
                        case 39:
                        case 40:
                        case 41:
                        case 42:
                        case 43:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                        case 49:
                        case 50:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 57:

                            doBinaryOp(operands, token.kind);

                            break;
                        case CPPTokenizerConstants._EMARK:
                            doNot(operands);
                            break;
                    }
            }

            // A well-formed expression leaves exactly one operand. Any other count is only
            // reported in a warning that names the top token if one exists, and the result still
            // comes from the top.
            if (operands.size() != 1)
            {
                Token tok = (operands.size() > 0 ? (Token)operands.peek() : null);
                BaseParser.warn("// Evaluating stack of size:" + operands.size(), tok);
            }
            // An empty stack yields false; otherwise the top token is reduced by evaluate(Token),
            // so a leftover nonzero number means true.
            bool retval = (operands.isEmpty() ? false :
                           evaluate((Token)operands.pop(), macroFile));

            // Closes the verbose block with the result line and the END banner.
            if (CPPBaseParser.verbose)
            {
                CPPBaseParser.infoWithLevel("// EVAL: " + (retval ? "TRUE" : "FALSE"), false, false);
                CPPBaseParser.infoWithLevel("// =====[END]=====", false, false);
            }
            return retval;
        }

        public static void dumpStack(Stack postfix)
        {
            // Prints the stack from top to bottom by popping onto tmp, then pushes everything back
            // so the caller's stack ends in its original order.
            Stack tmp = new Stack();
            while (!postfix.isEmpty())
            {
                Token tok = (Token)postfix.pop();
                string image = CPPTokenizerConstants.tokenImage[tok.kind];
                java.lang.System.@out.print(tok.image +
                    (image[0] != '<' ? "" : image)
                    );
                java.lang.System.@out.print(" ");

                tmp.push(tok);
            }
            while (!(tmp.isEmpty()))
            {
                postfix.push(tmp.pop());
            }

            java.lang.System.@out.println("");
        }

        public static string dumpList(List postfix)
        {
            // Joins the dumpToken output for each entry in list order, each followed by a space;
            // for reverse's output this reads as the postfix expression.
            java.lang.StringBuffer sbuf = new java.lang.StringBuffer();
            for (int i = 0; i < postfix.size(); i++)
            {
                Token tok = (Token)postfix.get(i);
                sbuf.append(dumpToken(tok));
                sbuf.append(" ");
            }
            return sbuf.ToString();
        }

        public static string dumpToken(Token tok)
        {
            // A kind name in tokenImage that begins with '<' is appended after the token's text;
            // for other kinds only the text is returned.
            string image = CPPTokenizerConstants.tokenImage[tok.kind];
            return tok.image +
                (image[0] != '<' ? "" : image);
        }

        /** This is a token stream filter that prints out the stream
         * as it moves by.
         *
         * It essentially lets us know what PPEval has eaten.
         */

        public class lexerFilter : IPreprocessorTokens
        {
            /// <summary>
            /// The wrapped source, plus the text of every token seen so far, starting with the
            /// source's start token.
            /// </summary>
            private IPreprocessorTokens lexer;
            private java.lang.StringBuffer sbuf;

            public lexerFilter(IPreprocessorTokens lexer)
            {
                sbuf = new java.lang.StringBuffer();
                this.lexer = lexer;
                sbuf.append(lexer.getStart().image);
                sbuf.append(' ');
            }

            /// <summary>
            /// Passes each token through unchanged while recording its image. When the source
            /// returns null in verbose mode, it logs the START banner and the recorded text, once
            /// for each null returned.
            /// </summary>
            public virtual Token getNextToken()
            {
                Token tok = lexer.getNextToken();
                if (tok != null)
                {
                    sbuf.append(tok.image);
                    sbuf.append(' ');
                }
                else if (CPPBaseParser.verbose)
                {
                    CPPBaseParser.infoWithLevel("// =====[START]=====", false, false);
                    CPPBaseParser.infoWithLevel("// " + sbuf.ToString(), false, false);
                }
                return tok;
            }

            public virtual Token getStart()
            {
                return lexer.getStart();
            }

            /// <summary>
            /// Rewinds only the wrapped source; the recorded text is kept, so tokens read again are
            /// appended after it.
            /// </summary>
            public virtual void reset()
            {
                lexer.reset();
            }
        }
    }
}
