/*
 * Defines the contract a concrete tokenizer fulfils for BaseParser. translation_unit runs the
 * whole parse, getToken(index) gives lookahead, getNextToken advances, eof reports end of input,
 * and enumTokens iterates tokens.
 */
using System;
namespace com.elrevia.cbuilder.parser{
[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/ITokenizer;")]
public abstract class BaseTokenizer:ITokenizer{
[com.ms.vjsharp.cor.JavaFlags(0x400)]
public abstract void setBaseParser(IBaseParser parser);
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
[com.ms.vjsharp.cor.JavaFlags(0x400)]
public abstract void translation_unit();
[com.ms.vjsharp.cor.JavaFlags(0x400)]
public abstract Token getToken(System.Int32 index);
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
[com.ms.vjsharp.cor.JavaFlags(0x400)]
public abstract System.Boolean eof();
public abstract Token getNextToken();
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
[com.ms.vjsharp.cor.JavaFlags(0x400)]
public abstract ITokenEnumeration enumTokens();
public BaseTokenizer()
{}
}
}
