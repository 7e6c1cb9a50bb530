/*
 * Tokenizes "if" plus a condition, turns the tokens into postfix with reverse, then evaluates them
 * on a parser whose only macro is VERSION=3. The tests check true and false results, undefined
 * names, malformed input, and how precedence and parentheses order the operators.
 */
using com.elrevia.cbuilder.parser;
using Xunit;

namespace Elrevia.Tests.P013
{
    public class PPEvalTests
    {
        // What the parser does with the tokens after "#if": reverse to postfix, then evaluate
        // against the current file's macros.
        static bool Eval(string condition)
        {
            var parser = new CPPParser(new java.io.File("."));
            parser.defineMacro("VERSION=3");
            // The "if " prefix gives the tokenizer the directive keyword the parser would see
            // after '#'.
            var tokenizer = new CPPTokenizer(new java.io.StringReader("if " + condition));
            var tokens = new java.util.ArrayList();
            // Collects tokens up to EOF; the EOF token itself is left out of the list.
            for (Token t = tokenizer.getNextToken(); t.kind != CPPTokenizerConstants.EOF; t = tokenizer.getNextToken())
                tokens.add(t);
            return parser.evaluate(parser.reverse(new PreprocessorListLexer(tokens)));
        }

        [Fact]
        public void EvaluatesTrueFalseAndMalformedConditions()
        {
            Assert.True(Eval("defined(VERSION) && VERSION > 2"));
            Assert.True(Eval("0x10 == 16 || UNDEFINED"));
            Assert.False(Eval("VERSION < 2"));
            Assert.False(Eval("defined UNDEFINED"));
            // A condition starting with a binary operator evaluates to false rather than throwing.
            Assert.False(Eval("* 2"));
        }

        [Fact]
        public void OperatorsWaitForTheirPrecedenceAndParentheses()
        {
            // 5*2 > 9 is 10 > 9, true. Because && binds loosest, the whole condition is 1 && true,
            // which is true.
            Assert.True(Eval("1 && 5*2 > 9"));
            Assert.False(Eval("0 > (3)"));
            // 1 - (1) is 0, which counts as false.
            Assert.False(Eval("1 - (1)"));
            // VERSION is 3, so 2*3 + 4 is 10 and the comparison holds.
            Assert.True(Eval("2 * (VERSION) + 4 == 10"));
        }
    }
}
