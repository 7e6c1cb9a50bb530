/*
 * Parses C++ source and prints the names of its declarations as a tree, indented by nesting depth.
 * parseArgs moves recognized option letters into static fields and returns the remaining
 * arguments. parseFile builds a fresh parser for one file, parses it, and walks the global scope.
 * From there handleScope and handleDecl call each other to descend through nested scopes.
 */
using System;
using java.io;
using java.util;
using com.ms.vjsharp.lang;
using com.elrevia.cbuilder.parser;

namespace com.elrevia.cbuilder.parser
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/ICPPStructureParser;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("4046B917-B85A-4C06-9A77-CB704F0A14CB")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CPPStructureParser : CPPParser, ICPPStructureParser
	{
		static String outFileName;
		static bool recurse;
		static bool noOutput;

		public CPPStructureParser(java.io.Reader reader) : this(null, reader) {}
		public CPPStructureParser(java.io.File root) : this(root, null) {}
		public CPPStructureParser(java.io.File root, java.io.Reader reader) : base(root, reader)
		{
			// Both shorter constructors chain here, so every instance gets parser flags 17 after
			// base construction.
			this.setParserFlags(17);
		}

		/// <summary>
		/// Set the tab size used by the tokenizer.
		/// </summary>
		public virtual void setTabSize(int size)
		{
			try
			{
				// A ParseException raised while reaching the tokenizer's char stream is swallowed,
				// and the tab size stays as it was.
				this.getCPPTokenizer().getJavaCharStream().setTabSize(size);
			}
			catch (ParseException)
			{
			}
		} //setTabSize

		public static String exceptionToString(java.lang.Throwable ex)
		{
			ByteArrayOutputStream stream = new ByteArrayOutputStream();
			// The stack trace is written into an in-memory buffer with autoflush on, and its bytes
			// become the returned string.
			ex.printStackTrace(new PrintStream(stream, true));
			return StringImpl.createString(stream.toByteArray());
		}

		static void reportError(String fname, java.lang.Throwable ex)
		{
		}

		static String[] parseArgs(String[] args)
		{
			List nonopts = new ArrayList();
			for (int i = 0; i < args.Length; i++)
			{
				String arg = args[i];
				if (isOption(arg))
				{
					// The second character picks the option in either case. For f, text from index
					// 2 on becomes outFileName, and a bare two-character f option leaves it
					// unchanged.
					switch (StringImpl.charAt(arg, 1))
					{
						case 'f':
						case 'F':
							if (StringImpl.length(arg) > 2) {
								outFileName = StringImpl.substring(arg, 2);
							}
							break;
						case 'r':
						case 'R':
							recurse = true;
							break;
						case 't':
						case 'T':
							noOutput = true;
							break;
						// Unknown option letters stay with the non-option arguments, in their
						// original order.
						default:
							nonopts.add(arg);
							break;
					}
				}
				else
					nonopts.add(arg);
			}
			return (String[])nonopts.toArray(new String[nonopts.size()]);
		}

		/// <summary>
		///  This is intended to parse a single file from
		///  scratch. Since the parser isn't designed to be reused, we
		///  create a new instance for each file.
		/// </summary>
		/// <param name="file"></param>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		static void parseFile(java.io.File file)
		{
			CPPStructureParser sparser = new CPPStructureParser(file, new java.io.FileReader(file));
			warn(file.getCanonicalPath());     
			sparser.parse();
			// The walk starts at indent 0 from the global scope.
			handleScope(sparser.getSymbolManager().getGlobalScope(), 0);
			sparser = null;
		} //parseFile

		static void handleScope(IScope decl, int indent)
		{
			for (int i = 0; i < decl.getDeclarationCount(); i++)
			{
				handleDecl(decl.getDeclaration(i), indent);
			}
		}

		static void handleDecl(IBaseDecl decl, int indent)
		{
			// A declaration with flag bit 1 set is skipped along with everything nested in it.
			if ((decl.getFlags() & 1) != 0)
				return;
			// Four spaces per level, so depth 2 puts eight spaces before the name.
			for (int i = 0; i < indent; i++)
				java.lang.System.@out.print("    ");
			java.lang.System.@out.println(decl.getName());
			// A declaration that is also a scope has its members printed one level deeper.
			if (decl is IScope) {
				handleScope((IScope)decl, indent+1);
			}
		}

	} //class CPPStructureParser
} //namespace
