namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// Gives the outermost scope a SymbolManager starts from. Each call makes a new one, so the
	/// declarations of one parse are not mixed with another's.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class GlobalScope
	{
		public static IScope getInstance()
		{
			return CPPNamespaceDecl.createGlobalScope();
		}
	}
}
