/*
 * Serves a token list as an IPreprocessorTokens source. The constructor removes the caller's first
 * token and keeps it as the start token, getNextToken returns the rest in order and then null, and
 * reset rewinds to the first remaining token.
 */
using java.util;

namespace com.elrevia.cbuilder.parser
{
    public class PreprocessorListLexer : IPreprocessorTokens
    {
        private List tokens;
        private Token start;
        private int next;

        public PreprocessorListLexer(List tokens)
        {
            start = (Token) tokens.remove(0);
            this.tokens = tokens;
            next = 0;
        }

        public virtual Token getNextToken()
        {
            return (tokens.size() > next ? (Token) tokens.get(next++) : null);
        }

        public virtual Token getStart()
        {
            return start;
        }

        public virtual void reset()
        {
            next = 0;
        }
    }
}
