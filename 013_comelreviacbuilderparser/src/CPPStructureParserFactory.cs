namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// What the IDE asks for a file's structure and blocks: a parser set up on the named file.
	/// The file is also the parser's root, so the macros it defines are its own.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/cbuilder/parser/ICPPStructureParserFactory;com/elrevia/cbuilder/parser/ICPPBlockParserFactory;")]
	public class CPPStructureParserFactory : ICPPStructureParserFactory, ICPPBlockParserFactory
	{
		public virtual ICPPStructureParser getCPPStructureParser(string fileName)
		{
			java.io.File file = new java.io.File(fileName);
			return new CPPStructureParser(file, new java.io.FileReader(file));
		}

		public virtual ICPPBlockParser getCPPBlockParser(string fileName)
		{
			java.io.File file = new java.io.File(fileName);
			return new CPPBlockParser(file, new java.io.FileReader(file));
		}
	}
}
