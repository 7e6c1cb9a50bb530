/*
 * Adapts a BaseTokenizer to IPushBackTokenizer by forwarding each member it overrides straight to
 * the wrapped tokenizer. These cover token reads, indexed lookup, parser wiring, translation_unit,
 * eof and token enumeration. The constructor also stores the given filter and creates an empty
 * public tokens list.
 */
using java.util;

namespace com.elrevia.cbuilder.parser
{
    public class PushBackTokenizer : BaseTokenizer, IPushBackTokenizer
    {
        public BaseTokenizer tokenizer;
        public List tokens;

        public ITokenizerFilter filter;

        public PushBackTokenizer(BaseTokenizer tokenizer,
                                 ITokenizerFilter filter)
        {
            this.tokenizer = tokenizer;
            this.filter = filter;
            this.tokens = new ArrayList();
        }

        public override Token getNextToken()
        {
            return tokenizer.getNextToken();
        }

        public override Token getToken(int index)
        {
            return tokenizer.getToken(index);
        }

        public override void setBaseParser(IBaseParser parser)
        {
            tokenizer.setBaseParser(parser);
        }

        public override void translation_unit()
        {
            tokenizer.translation_unit();
        }

        public override bool eof()
        {
            return tokenizer.eof();
        }

        public override ITokenEnumeration enumTokens()
        {
            return tokenizer.enumTokens();
        }
    }
}
