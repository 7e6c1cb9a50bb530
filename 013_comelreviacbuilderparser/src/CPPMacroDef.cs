/*
 * Holds one macro definition, either as text or as tokens. The constructor that takes a token list
 * stores a string form in which each parameter reference is replaced by its index written as a
 * comment. getValue tokenizes that string on first use, wraps kind 7 tokens as MacroParamToken
 * with their image parsed as an integer, caches the array and drops the string. getMacroValue in
 * CPPFile later substitutes arguments into these tokens.
 */
using System;
using System.Runtime.InteropServices;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using java.io;

namespace com.elrevia.cbuilder.parser
{
	[ComVisible(false), JavaInterfaces("2;com/elrevia/cbuilder/parser/IMacroDef;com/elrevia/cbuilder/parser/CPPTokenizerConstants;")]
	public class CPPMacroDef: IMacroDef, CPPTokenizerConstants
	{
		private System.String name;
		
		private Token[] tokenValue;
		
		private System.String strValue;
		
		/// <summary>
		/// True whenever a parameter list was supplied, even an empty one.
		/// </summary>
		private bool takesArgs;
		
		private static readonly Token[] EMPTY_TOKEN_ARRAY = new Token[0];
		
		public CPPMacroDef(System.String name):this(name, null, null)
		{
        }
		
		public CPPMacroDef(System.String name, java.util.List @params, java.util.List value)
		{
			this.name = name;
			this.takesArgs = @params != null;
			// A missing body gets the shared empty token array, so getValue never tokenizes.
			if (value == null)
			{
				this.tokenValue = EMPTY_TOKEN_ARRAY;
				this.strValue = null;
			}
			else
			{
				this.tokenValue = null;
				this.strValue = CPPMacroDef.macroAsString(@params, value);
            }
        }
		
		public CPPMacroDef(System.String name, System.String value)
		{
			this.name = name;
			this.takesArgs = false;
			this.tokenValue = null;
			this.strValue = value;
        }

        /// <summary>
        /// Returns the position of the first parameter that BaseParser.sameToken matches, or -1.
        /// </summary>
        private static int getParamIndex(java.util.List @params, Token tok)
        {
            for (int i = 0; i < @params.size(); i++)
            {
                if (BaseParser.sameToken( (Token) @params.get(i),tok))
                    return i;
            }
            return - 1;
        }
		
		private static System.String macroAsString(java.util.List @params, java.util.List value)
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			for (int i = 0; i < value.size(); i++)
			{
				Token tok = (Token) value.get(i);
				int pIndex = @params == null?- 1:CPPMacroDef.getParamIndex(@params, tok);
				if (pIndex >= 0)
				{
					buf.append("/*");
					buf.append(pIndex);
					buf.append("*/");
				}
				else
					buf.append(tok.image);
				buf.append(' ');
			}
			return buf.ToString();
		}
		
		private static Token[] macroAsTokens(System.String strValue)
		{
			java.util.List tokenVector = new java.util.ArrayList();
			CPPTokenizer tokenizer = new CPPTokenizer(new java.io.StringReader(strValue));
			Token t = tokenizer.getNextToken();
			// A token of kind 0 ends the loop.
			while (t.kind != 0)
			{
				if (t.kind == 7)
					t = new MacroParamToken(t, java.lang.Integer.parseInt(t.image));
				tokenVector.add(t);
				t = tokenizer.getNextToken();
			}
			Token[] tokens = new Token[tokenVector.size()];
			tokenVector.toArray(tokens);
			return tokens;
		}
		
		public virtual System.String getName()
		{
			return this.name;
		}
		
		public virtual Token[] getValue()
		{
			// Tokenizes only once; afterwards strValue is null and later calls return the cached
			// array.
			if (this.tokenValue == null)
			{
				this.tokenValue = CPPMacroDef.macroAsTokens(this.strValue);
				this.strValue = null;
            }
            return this.tokenValue;
        }
		
		public virtual bool expectsArgs()
		{
			return this.takesArgs;
		}
		
		public override System.String ToString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			buf.append(this.name);
			// Before getValue has run, tokenValue is null, and the raw string is printed after
			// '='.
			if (tokenValue != null)
			{
				if (takesArgs)
				{
					// A single pass appends the image of each parameter token whose index equals
					// the next expected index, separated by commas inside the parentheses.
					int i = 0;
					buf.append('(');
					for (int j = 0; j < tokenValue.Length; j++)
					{
						if (tokenValue[j] is IMacroParamIndex)
						{
							IMacroParamIndex paramTok = (IMacroParamIndex) tokenValue[j];
							if (paramTok.getParamIndex() == i)
							{
								if (i > 0)
									buf.append(',');
								buf.append(tokenValue[j].image);
								i++;
							}
						}
					}
					buf.append(')');
				}
				buf.append('=');
				Token last = null;
				for (int i = 0; i < tokenValue.Length; ++i)
				{
					Token tok = tokenValue[i];
					BaseParser.appendTokenImage(buf, last, tok);
					last = tok;
				}
			}
			else
			{
				buf.append('=');
				buf.append(strValue);
            }
            return buf.ToString();
        }

        [JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
