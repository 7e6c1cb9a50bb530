/*
 * Recursive-descent recognizer that reads tokens from the lex field and reports success or failure
 * as a bool from each rule, building nothing. rProgram drives the parse: it calls rDefinition,
 * which peeks at the next token kinds and hands off to one specific rule. Each rule consumes the
 * tokens it accepts with getToken and decides using lookAhead, which consumes nothing. Rules call
 * each other in turn, and rLinkageSpec and rNamespaceSpec recurse back into rDefinition. Tokens
 * consumed before a failure are not put back, so after a false result the stream position sits
 * wherever the failing rule stopped.
 */
namespace com.elrevia.cbuilder.parser
{
	using System;
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class CPPParser2:CPPBaseParser
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPTokenizerEx lex;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPParser2() : base( new java.io.File("."))
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rProgram()
		{
			while (lex.lookAhead(0) != 0)
			{
				if (rDefinition())
				{
					return true;
				}
				if (!syntaxError())
				{
					return false;
				}
				// skipTo stops in front of the kind-21 token without consuming it, so this
				// getToken removes it; otherwise the next rDefinition would start on that same
				// token.
				skipTo(21);
				lex.getToken();
			}
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool syntaxError()
		{
			// Returning true makes rProgram always recover and keep going; an override that
			// returns false makes rProgram stop at the first failed definition.
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rDefinition()
		{
			bool flag = false;
			// Dispatch only peeks, and each chosen rule consumes its own leading token. Kind 95
			// needs a second look: 95 followed by 146 goes to rLinkageSpec, 95 followed by 117
			// goes to rExternTemplateDecl, and 95 followed by anything else falls through to
			// rDeclaration, as does every unlisted first kind.
			int i = lex.lookAhead(0);
			int num = i;
			if (num == 21)
			{
				// A leading kind-21 token is a null declaration and is consumed here.
				flag = rNullDeclaration();
			}
			else if (num == 122)
			{
				flag = rTypedef();
			}
			else if (num == 117)
			{
				flag = rTemplateDecl();
			}
			else if (num == 95 && lex.lookAhead(1) == 146)
			{
				flag = rLinkageSpec();
			}
			else if (num == 95 && lex.lookAhead(1) == 117)
			{
				flag = rExternTemplateDecl();
			}
			else if (num == 103)
			{
				flag = rNamespaceSpec();
			}
			else if (num == 126)
			{
				flag = rUsing();
			}
			else
			{
				flag = rDeclaration();
			}
			return flag;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rNullDeclaration()
		{
			// Consumes exactly one token whatever its kind, so a mismatch still advances the
			// stream by one.
			if (lex.getToken().kind != 21)
			{
				return false;
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTypedef()
		{
			Token token;
			// Required order is a kind-122 token, a type specifier, one or more declarators, and a
			// closing kind-21 token; the first step that fails returns false with its tokens
			// already consumed.
			if ((token = lex.getToken()).kind != 122)
			{
				return false;
			}
			if (!rTypeSpecifier(false))
			{
				return false;
			}
			if (!rDeclarators(true))
			{
				return false;
			}
			token = lex.getToken();
			if (token.kind != 21)
			{
				return false;
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTypeSpecifier(bool check)
		{
			// optCvQualify always returns true, so the result here is decided by
			// optIntegralTypeOrClassSpec alone.
			if (!optCvQualify() || !optIntegralTypeOrClassSpec())
			{
				return false;
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isTypeSpecifier()
		{
			// Pure peek with no consumption: true only when the next kind is one of the eight
			// listed.
			int i = lex.lookAhead(0);
			int num = i;
			if (num == 20 || num == 84 || num == 128 || num == 147 || num == 83 || num == 115 || num == 125 || num == 92)
			{
				return true;
			}
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rLinkageSpec()
		{
			Token token;
			// Consumes the kind-95 and kind-146 pair that rDefinition matched, then parses either
			// a body or exactly one nested definition.
			if ((token = lex.getToken()).kind != 95)
			{
				return false;
			}
			Token token2;
			if ((token2 = lex.getToken()).kind != 146)
			{
				return false;
			}
			// A kind-13 token next selects the body form, still unconsumed when rLinkageBody is
			// called; any other token means a single definition follows, parsed recursively
			// through rDefinition.
			if (lex.lookAhead(0) == 13)
			{
				if (!rLinkageBody())
				{
					return false;
				}
			}
			else
			{
				if (!rDefinition())
				{
					return false;
				}
			}
			return true;
		}
		
		// 3.3.5
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rNamespaceSpec()
		{
			// After the kind-103 token, the name is optional: a kind-13 token right away means no
			// name, and otherwise the next token must be kind 147, which is consumed and its image
			// taken as the name.
			Token token;
			if ((token = lex.getToken()).kind != 103)
			{
				return false;
			}
			Token token2;
			string text;
			if (lex.lookAhead(0) == 13)
			{
				text = null;
			}
			else if ((token2 = lex.getToken()).kind == 147)
			{
				text = token2.image;
			}
			else
			{
				return false;
			}
			if (lex.lookAhead(0) == 13)
			{
				if (!rLinkageBody())
				{
					return false;
				}
			}
			else
			{
				if (!rDefinition())
				{
					return false;
				}
			}
			return true;
		}
		
		// 7.3.3
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rUsing()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rLinkageBody()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTemplateDecl()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTemplateDecl2()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTempArgList()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTempArgDeclaration()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rExternTemplateDecl()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rDeclaration()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rSimpleDeclaration()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rIntegralDeclaration()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rConstDeclaration()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rOtherDeclaration()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isConstructorDecl()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isPtrToMember(int i)
		{
			// Scans ahead from position i by peeking only, so the stream is unchanged. An optional
			// leading kind 20 is skipped, then each kind-147 token must be followed by kind 20,
			// and a kind 50 after that gives true. Trace: kinds 147, 20, 50 give true; 147, 20,
			// 147, 20, 50 loop once more and give true; 147, 21 gives false.
			int lookAhead = lex.lookAhead(i++);
			int num;
			if (lookAhead == 20)
			{
				num = lex.lookAhead(i++);
				lookAhead = num;
			}
			while (lookAhead == 147)
			{
				num = lex.lookAhead(i++);
				int num2 = num;
				if (num2 == 39)
				{
					// num3 counts nesting of kind 39 against kind 43, and inside it num5 counts
					// kind 17 against kind 18; meeting kind 21, 14 or 0 before the counts close
					// returns false at once.
					int num3 = 1;
					while (num3 > 0)
					{
						num = lex.lookAhead(i++);
						int num4 = num;
						if (num4 != 39)
						{
							if (num4 == 43)
							{
								num3--;
							}
							else
							{
								if (num4 == 17)
								{
									int num5 = 1;
									while (num5 > 0)
									{
										int lookAhead2 = lex.lookAhead(i++);
										num = lookAhead2;
										if (num != 17)
										{
											if (num == 18)
											{
												num5--;
											}
											else if (num == 21 || num == 14 || num == 0)
											{
												return false;
											}
										}
										else
										{
											num5++;
										}
									}
								}
								else if (num4 == 21 || num4 == 14 || num4 == 0)
								{
									return false;
								}
							}
						}
						else
						{
							num3++;
						}
					}
				}
				if (num2 != 20)
				{
					return false;
				}
				lookAhead = lex.lookAhead(i++);
				if (lookAhead == 50)
				{
					return true;
				}
			}
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool optMemberSpec()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool optStorageSpec()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool optCvQualify()
		{
			// Consumes any run of kind-84 and kind-128 tokens in any order and returns true even
			// when there are none, so callers can treat it as always succeeding.
			while (true)
			{
				int i;
				if ((i = lex.lookAhead(0)) != 84 && i != 128)
				{
					break;
				}
				Token token = lex.getToken();
				int num = token.kind;
				if (num != 84)
				{
					if (num == 128)
					{
					}
				}
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool optIntegralTypeOrClassSpec()
		{
			bool flag = false;
			Token token = lex.lookAheadToken(0);
			for (; ; )
			{
				// Each kind-147 token that isPrimitiveType accepts is consumed and the peek
				// refreshed; the first token that fails the test is left unconsumed for the class
				// or enum check below.
				if (token.kind == 147 && CPPBaseParser.isPrimitiveType(token.image))
				{
					flag = true;
					lex.getToken();
					token = lex.lookAheadToken(0);
				}
				else
				{
					break;
				}
			}
			// Only class-like or enum specifiers lead to a further parse. A plain primitive type
			// or no specifier at all is accepted, since this part is optional.
			if (token.kind == 83 || token.kind == 115 || token.kind == 125)
			{
				return rClassSpec();
			}
			else if (token.kind == 92)
			{
				return rEnumSpec();
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rConstructorDecl()
		{
			return false;
		}
		
		// 15.4 Exception specifications
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool optThrowDecl()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rDeclarators(bool should_be_declarator, bool is_statement)
		{
			while (true)
			{
				if (!rDeclaratorWithInit(should_be_declarator, is_statement))
				{
					return false;
				}
				if (lex.lookAhead(0) != 22)
				{
					return true;
				}
				lex.getToken();
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rDeclarators(bool should_be_declarator)
		{
			// Same as the two-argument form with is_statement false.
			return rDeclarators(should_be_declarator, false);
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rDeclaratorWithInit(bool should_be_declarator, bool is_statement)
		{
			// A kind-21 token in declarator position is consumed and followed by an expression,
			// with no declarator parsed at all.
			if (lex.lookAhead(0) == 21)
			{
				lex.getToken();
				if (!rExpression())
				{
					return false;
				}
				return true;
			}
			if (!rDeclarator(false, should_be_declarator, is_statement))
			{
				return false;
			}
			// After the declarator, kind 27 leads to an initializer and kind 19 leads to an
			// expression; each is consumed first. Any other kind leaves the declarator without an
			// initializer and still succeeds.
			int lookAhead = lex.lookAhead(0);
			
			if (lookAhead == 27)
			{
				lex.getToken();
				if (!rInitializeExpr())
				{
					return false;
				}
				return true;
			}
			if (lookAhead == 19)
			{
				lex.getToken();
				if (!rExpression())
				{
					return false;
				}
				return true;
			}
			return true;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rDeclarator(bool recursive, bool should_be_declarator, bool is_statement)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rDeclarator2(bool recursive, bool should_be_declarator, bool is_statement)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool optPtrOperator()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rMemberInitInitializers()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rMemberInit()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rName()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rOperatorName()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rCastOperatorName()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rPtrToMember()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTemplateArgs()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rArgDeclListOrInit(bool maybe_init)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rArgDeclList()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rArgDeclaration()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rInitializeExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rFunctionArguments()
		{
			return false;
		}

		// 7.2
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rEnumSpec()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rEnumBody()
		{
			return false;
		}

		// 9.2
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rClassSpec()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rBaseSpecifiers()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rClassBody()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rClassMember()
		{
			return false;
		}

		// 11.3
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rAccessDecl()
		{
			return false;
		}

		// 11.1
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rUserAccessSpec()
		{
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool skipTo(int token)
		{
			while (true)
			{
				int lookAhead;
				if ((lookAhead = lex.lookAhead(0)) == 0)
				{
					return false;
				}
				if (lookAhead == token)
				{
					return true;
				}
				lex.getToken();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rCommaExpression()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rExpression()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rConditionalExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rLogicalOrExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rLogicalAndExpr(bool temp_args)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rInclusiveOrExpr(bool temp_args)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rExclusiveOrExpr(bool temp_args)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rAndExpr(bool temp_args)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rEqualityExpr(bool temp_args)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rRelationalExpr(bool temp_args)
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rShiftExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rAdditionExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rMultiplyExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rPmExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rCastExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTypeName()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rUnaryExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rThrowExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rTypeidExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rSizeofExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isAllocateExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rAllocateExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rUserdefKeyword()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rAllocateType()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rNewDeclarator()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rAllocateInitializer()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rPostfixExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rPrimaryExpr()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rUserdefStatement()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rVarName()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rVarNameCore()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool moreVarName()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isTemplateArgs()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rFunctionBody()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rCompoundStatement()
		{
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool rStatement()
		{
			return false;
		}
	}
}
