/*
 * An error raised for lexical failures, carrying a readable message and a reason code in
 * errorCode. The seven-argument constructor builds its message with LexicalError, which passes the
 * offending character and the preceding text through addEscapes so that control and non-ASCII
 * characters print visibly.
 */
namespace com.elrevia.cbuilder.parser
{
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    
    [ComVisible(false)]
    public class TokenMgrError : java.lang.Error
    {
        /// <summary>
        /// Reason codes the constructors store in errorCode.
        /// </summary>
        [JavaFlags(24)]
        public const int LEXICAL_ERROR = 0;
        
        [JavaFlags(24)]
        public const int STATIC_LEXER_ERROR = 1;
        
        [JavaFlags(24)]
        public const int INVALID_LEXICAL_STATE = 2;
        
        [JavaFlags(24)]
        public const int LOOP_DETECTED = 3;
        
        [JavaFlags(0)]
        public int errorCode;
        
        [JavaFlags(28)]
        public static string addEscapes(string str)
        {
            StringBuffer ret = new java.lang.StringBuffer();
            char ch;
            int i = 0;
            for (i = 0; i < StringImpl.length(str); i += 1)
            {
                switch (StringImpl.charAt(str, i))
                {

                    case '\0':

                        continue;


                    case '\b':

                        ret.append("\\b");
                        continue;


                    case '\t':

                        ret.append("\\t");
                        continue;


                    case '\n':

                        ret.append("\\n");
                        continue;


                    case '\f':

                        ret.append("\\f");
                        continue;


                    case '\r':

                        ret.append("\\r");
                        continue;


                    case '\"':

                        ret.append("\\\"");
                        continue;


                    case '\'':

                        ret.append("\\\'");
                        continue;


                    case '\\':

                        ret.append("\\\\");
                        continue;


                    default:

                        ch = StringImpl.charAt(str, i);
                        if (ch >= 32 && ch <= '~')
                        {
                            ret.append(ch);
                        }
                        else
                        {
                            string s = new java.lang.StringBuffer().append("0000").append(Integer.toString((int)ch, 16)).ToString();
                            ret.append(new java.lang.StringBuffer().append("\\u").append(StringImpl.substring(s, StringImpl.length(s) - 4, StringImpl.length(s))).ToString());
                        }

                        continue;

                }
            } 

            return ret.ToString();
        }
        
        [JavaFlags(12)]
        public static string LexicalError(bool EOFSeen, int lexState, int errorLine, int errorColumn, string errorAfter, char curChar)
        {
            return "Lexical error at line " + errorLine + ", column " + errorColumn + ".  Encountered: "
                + (EOFSeen ? "<EOF> " : "\"" + com.elrevia.cbuilder.parser.TokenMgrError.addEscapes(StringImpl.valueOf(curChar)) + "\"" + " (" + (int)curChar + "), ")
                + "after : \"" + com.elrevia.cbuilder.parser.TokenMgrError.addEscapes(errorAfter) + "\"";
        }
        
        public override string getMessage()
        {
            return base.getMessage();
        }
        
        public TokenMgrError()
        {
        }
        
        /// <summary>
        /// Stores the message and the reason code; the parameterless constructor leaves errorCode
        /// at 0, the LEXICAL_ERROR value.
        /// </summary>
        public TokenMgrError(string message, int reason)
            : 
                base(message)
        {
            this.errorCode = reason;
        }
        
        public TokenMgrError(bool EOFSeen, int lexState, int errorLine, int errorColumn, string errorAfter, char curChar, int reason)
            : 
                this(com.elrevia.cbuilder.parser.TokenMgrError.LexicalError(EOFSeen, lexState, errorLine, errorColumn, errorAfter, curChar), reason)
        {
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
