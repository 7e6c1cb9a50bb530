/*
 * Exposes the C# Generator as a CodeDomProvider for files with the "cs" extension, handing out one
 * shared Generator instance both as the code generator and as the compiler.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Elrevia.CSharp.CodeDom
{
	[DesignerCategory("Code")]
	public class Provider : CodeDomProvider
	{
		private Generator generator = new Generator();

		public override string FileExtension { get { return "cs"; } }

		public Provider()
		{
		}

		public override ICodeGenerator CreateGenerator()
		{
			return generator;
		}

		// The Generator does everything that a CodeDomProvider can do.
		public override ICodeCompiler CreateCompiler()
		{
			return generator;
		}
	}
}
