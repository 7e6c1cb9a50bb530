/*
 * Holds one lexical token: its kind, its source text, its start and end line and column, and links
 * to a next token and a special token. ToString returns only the text.
 */
namespace com.elrevia.cbuilder.parser
{
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    [ComVisible(false)]
    public class Token
    {
        /// <summary>
        /// Numeric token kind; it stays 0 unless it is set directly or through the two-argument
        /// constructor.
        /// </summary>
        public int kind;
        
        public int beginLine;
        
        public int beginColumn;
        
        public int endLine;
        
        public int endColumn;
        
        public string image;
        
        public com.elrevia.cbuilder.parser.Token next;
        
        public com.elrevia.cbuilder.parser.Token specialToken;
        
        public override string ToString()
        {
            return this.image;
        }
        
        [JavaFlags(25)]
        public static com.elrevia.cbuilder.parser.Token newToken(int ofKind)
        {
            return new Token();
        }
        
        public Token()
        {
        }
        
        public Token(int kind, string image)
        {
            this.kind = kind;
            this.image = image;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
