/*
 * Wraps a BaseTokenizer as an ITokenEnumeration that pulls one token per call. hasMoreElements
 * reports more tokens until the tokenizer's eof() is true. nextElement and nextToken both return
 * tokenizer.getNextToken(), so each call consumes a token.
 */
namespace com.elrevia.cbuilder.parser
{
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    [ComVisible(false)]
    [JavaInterfaces("1;com/elrevia/cbuilder/parser/ITokenEnumeration;")]
    public class TokenEnum : ITokenEnumeration
    {
        /// <summary>
        /// Set once by the constructor; nothing is buffered here, so the enumeration's state is
        /// entirely the tokenizer's.
        /// </summary>
        private BaseTokenizer tokenizer;
        
        [JavaFlags(0)]
        public TokenEnum(BaseTokenizer tokenizer)
        {
            this.tokenizer = tokenizer;
        }
        
        public virtual bool hasMoreElements()
        {
            return !this.tokenizer.eof();
        }
        
        public virtual object nextElement()
        {
            return this.nextToken();
        }
        
        public virtual com.elrevia.cbuilder.parser.Token nextToken()
        {
            return this.tokenizer.getNextToken();
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
