/*
 * Builds a processor from a tool's pattern elements and feeds each output line through it.
 * addPattern turns each element into an OutputPattern with a kind and group indexes, keeping only
 * valid ones in the order given. processOutput tries them in that order and sends one BuildMessage
 * per line to the callback. The processor keeps no per-run state, so both initProcessor overloads
 * do nothing.
 */
namespace com.elrevia.cbuilder.build.toolset.xml
{
	/// <summary>
	/// Turns a tool's output lines into build messages by the output patterns of its tool
	/// definition: the first pattern that matches a line gives the message's kind, file, line,
	/// column and help topic; a line no pattern matches is a plain message.
	/// </summary>
	public class DefaultOutputProcessor : BuildToolOutputProcessor
	{
		private java.util.List patterns = new java.util.ArrayList();

		public DefaultOutputProcessor()
		{
		}

		/// <summary>
		/// The output processor of the named class, looked up beside the given class.
		/// </summary>
		public static BuildToolOutputProcessor getOutputProcessor(java.lang.Class owner, string className)
		{
			// Finds the owner's type by name, then loads className from that type's assembly.
			// GetType with throwOnError true throws when the class is missing, and the cast fails
			// when the class isn't a BuildToolOutputProcessor. The class needs a public
			// parameterless constructor.
			System.Type type = System.Type.GetType(owner.getName()).Assembly.GetType(className, true);
			return (BuildToolOutputProcessor) System.Activator.CreateInstance(type);
		}

		public static BuildToolOutputProcessor getOutputProcessor(pattern[] patternData)
		{
			DefaultOutputProcessor processor = new DefaultOutputProcessor();
			if (patternData != null)
				foreach (pattern p in patternData)
					processor.addPattern(p);
			return processor;
		}

		private void addPattern(pattern p)
		{
			// A pattern with no regular expression is skipped, and only its first regexpression is
			// used.
			if (p.regexpression == null || p.regexpression.Length == 0)
				return;
			// Any type other than error, warning or ignore, including none, gives a plain message.
			int kind = OutputPatternConstants.PATTERN_MESSAGE;
			if (OutputPatternConstants.PATTERN_KIND_ERROR.Equals(p.type))
				kind = OutputPatternConstants.PATTERN_ERROR;
			else if (OutputPatternConstants.PATTERN_KIND_WARNING.Equals(p.type))
				kind = OutputPatternConstants.PATTERN_WARNING;
			else if (OutputPatternConstants.PATTERN_KIND_IGNORE.Equals(p.type))
				kind = OutputPatternConstants.PATTERN_IGNORE;
			OutputPattern outputPattern = new OutputPattern(p.regexpression[0].Value, kind);
			if (p.groupdescriptor != null)
			{
				foreach (groupdescriptor group in p.groupdescriptor)
				{
					// Int32.Parse throws on a non-numeric group index; unknown group names are
					// ignored.
					int index = System.Int32.Parse(group.groupindex);
					switch (group.groupname)
					{
						case OutputPatternConstants.REG_GROUP_FILENAME: outputPattern.setFileNameGroup(index); break;
						case OutputPatternConstants.REG_GROUP_LINENUMBER: outputPattern.setLineNumberGroup(index); break;
						case OutputPatternConstants.REG_GROUP_COLUMNNUMBER: outputPattern.setColumnNumberGroup(index); break;
						case OutputPatternConstants.REG_GROUP_MESSAGE: outputPattern.setMessageGroup(index); break;
						case OutputPatternConstants.REG_HELP_ID: outputPattern.setHelpIDGroup(index); break;
					}
				}
			}
			if (outputPattern.isValid())
				patterns.add(outputPattern);
		}

		public virtual void initProcessor(BuildTool buildTool, string commandLine, string startDir)
		{
		}

		public virtual void initProcessor(BuildTool buildTool, string commandLine, string startDir, com.elrevia.cbuilder.node.INode[] nodes)
		{
		}

		public virtual void processOutput(BuildCallback bc, string line, bool error)
		{
			for (int i = 0; i < patterns.size(); i++)
			{
				OutputPattern p = (OutputPattern) patterns.get(i);
				System.Text.RegularExpressions.Match m = p.matcher(line);
				if (!m.Success)
					continue;
				// A matching ignore pattern swallows the line, giving no message and trying no
				// further patterns.
				if (p.getKind() == OutputPatternConstants.PATTERN_IGNORE)
					return;
				string message = p.getMessageGroup() >= 0 ? m.Groups[p.getMessageGroup()].Value : line;
				java.io.File file = p.getFileNameGroup() >= 0 ? new java.io.File(m.Groups[p.getFileNameGroup()].Value) : null;
				// A group whose text isn't a number, such as an empty one, makes Int32.Parse
				// throw.
				int lineNumber = p.getLineNumberGroup() >= 0 ? System.Int32.Parse(m.Groups[p.getLineNumberGroup()].Value) : BuildMessage.UNKNOWN_LINE_NUMBER;
				int column = p.getColumnNumberGroup() >= 0 ? System.Int32.Parse(m.Groups[p.getColumnNumberGroup()].Value) : BuildMessage.UNKNOWN_COLUMN_NUMBER;
				string help = p.getHelpIDGroup() >= 0 ? m.Groups[p.getHelpIDGroup()].Value : null;
				bc.displayMessage(new BuildMessage(message, p.getKind(), help, file, lineNumber, column));
				return;
			}
			// When no pattern matched, the whole line becomes an error if the caller flagged it
			// so, and a plain message otherwise.
			bc.displayMessage(new BuildMessage(line, error ? BuildMessage.TYPE_ERROR : BuildMessage.TYPE_MESSAGE));
		}
	}
}
