namespace com.elrevia.cbuilder.parser
{
	using static com.elrevia.cbuilder.parser.CPPTokenizerConstants;
	using System;
	/// <summary>
	/// The tokenizer a CPPBaseParser reads: the token chain over CPPTokenizerTokenManager, with
	/// lookahead (getToken(0) is the current token, getToken(1) the next), and the loop that has
	/// the parser take one declaration after another.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/CPPTokenizerConstants;")]
	public class CPPTokenizer : BaseTokenizer, CPPTokenizerConstants
	{
		public CPPTokenizerTokenManager token_source;
		public JavaCharStream jj_input_stream;
		public Token token;
		private IBaseParser parser;
		private Token first;

		public CPPTokenizer(java.io.Reader reader):this(new JavaCharStream(reader))
		{
		}

		public CPPTokenizer(java.io.InputStream stream):this(new JavaCharStream(stream))
		{
		}

		private CPPTokenizer(JavaCharStream stream)
		{
			jj_input_stream = stream;
			token_source = new CPPTokenizerTokenManager(stream);
			token = first = new Token();
		}

		public override void setBaseParser(IBaseParser parser)
		{
			this.parser = parser;
		}

		/// <summary>
		/// The parser's translationUnit takes one declaration and answers whether to go on.
		/// </summary>
		public override void translation_unit()
		{
			while (parser.translationUnit())
			{
			}
		}

		public override Token getNextToken()
		{
			if (token.next != null)
				token = token.next;
			else
				token = token.next = token_source.getNextToken();
			return token;
		}

		public override Token getToken(int index)
		{
			Token t = token;
			for (int i = 0; i < index; i++)
			{
				if (t.next != null)
					t = t.next;
				else
					t = t.next = token_source.getNextToken();
			}
			return t;
		}

		public override bool eof()
		{
			return token != first && token.kind == EOF;
		}

		public override ITokenEnumeration enumTokens()
		{
			return new TokenEnum(this);
		}

		public virtual JavaCharStream getJavaCharStream()
		{
			return jj_input_stream;
		}
	}
}
