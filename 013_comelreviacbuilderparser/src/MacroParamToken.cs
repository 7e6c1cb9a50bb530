namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// A place in a macro's value where an argument goes. CPPMacroDef stores a parameter as
	/// "/*N*/" and turns that comment back into this token, N being the parameter's index.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/IMacroParamIndex;")]
	public class MacroParamToken : Token, IMacroParamIndex
	{
		private int paramIndex;

		public MacroParamToken(Token tok, int paramIndex)
		{
			kind = tok.kind;
			image = tok.image;
			beginLine = tok.beginLine;
			beginColumn = tok.beginColumn;
			endLine = tok.endLine;
			endColumn = tok.endColumn;
			this.paramIndex = paramIndex;
		}

		public virtual int getParamIndex()
		{
			return paramIndex;
		}
	}
}
