namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// The fields of CPPParser and of its result holders, and the command the sample main runs
	/// for each file it is given.
	/// </summary>
	public partial class CPPParser
	{
		private int[] uniqueIds;
		private static long[] memory;
		private static bool symbolTableDump = false;
		private static bool parsePreInclude = false;
		private static readonly System.String[] ARG_LIST_GUESS_IMAGE = {"NO_GUESS", "FUNC_DECL", "FUNC_DEF", "VAR_DECL", "FUNC_PTR", "TYPE_FUNC_DEF"};

		/// <summary>
		/// Parses one file named on the command line, or by a line of standard input, with the
		/// -D/-I switches among args. With -s the symbol table is written out afterwards.
		/// </summary>
		private static void handleCommand(System.String fileName, System.String[] args)
		{
			java.io.File file = new java.io.File(fileName.Trim());
			CPPParser parser = new CPPParser(file.getAbsoluteFile().getParentFile());
			parser.readParserOptions(args);
			try
			{
				parser.setParseFile(null, file);
				parser.parse();
			}
			catch (java.io.IOException e)
			{
				e.printStackTrace();
			}
			if (symbolTableDump)
			{
				outLine(parser.ToString());
			}
		}

		public partial class DeclInfo
		{
			public bool startsWithClassKey;
			public bool startsWithEnum;
			public int declCount;
			public java.util.List declNames;
			public java.util.List declFlags;
			public int tokens;
			public int parenGroupCount;
		}

		public partial class DeclInfoHolder
		{
			public DeclInfo info;
			public bool enumDecl;
			public bool classDecl;
		}

		public partial class FunctionDefinition
		{
			public Token[] @params;
			public int flags;
		}

		public partial class FunctionPointerInfo
		{
			public Token[] memberType;
			public Token name;
			public Token[] @params;
			public bool isConst;
			public int tokenCount;
		}

		public partial class ParenGroupInfo
		{
			public int parenGroupCount;
			public int tokenCount;
			public Token[] firstGroup;
			public Token[] secondGroup;
		}

		public partial class TemplateParseResult
		{
			public IBaseDecl cls;
			public bool decl;
		}
	}
}
