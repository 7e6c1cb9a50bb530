/*
 * Holds one compiled regular expression for scanning tool output lines, together with the kind it
 * was created with and the numbered capture groups that carry the help id, file name, line, column
 * and message. A caller sets the group indices, checks isValid, then runs matcher on each line and
 * reads the groups by those stored indices.
 */
using System.Text.RegularExpressions;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	public class OutputPattern : OutputPatternConstants
	{
		private Regex pattern = null;
		private int helpIDGroup = -1;
		private int fileNameGroup = -1;
		private int lineNumberGroup = -1;
		private int columnNumberGroup = -1;
		private int messageGroup = -1;
		private int kind = 0;
		public OutputPattern(string regex, int kind)
		{
			// An invalid expression makes the Regex constructor throw, so a bad pattern fails when
			// the object is built rather than when a line is matched.
			this.pattern = new Regex(regex);
			this.kind = kind;
		}
		public virtual int getKind()
		{
			return this.kind;
		}
		public virtual void setHelpIDGroup(int index)
		{
			this.helpIDGroup = index;
		}
		public virtual int getHelpIDGroup()
		{
			return this.helpIDGroup;
		}
		public virtual void setFileNameGroup(int index)
		{
			this.fileNameGroup = index;
		}
		public virtual int getFileNameGroup()
		{
			return this.fileNameGroup;
		}
		public virtual void setLineNumberGroup(int index)
		{
			this.lineNumberGroup = index;
		}
		public virtual int getLineNumberGroup()
		{
			return this.lineNumberGroup;
		}
		public virtual void setColumnNumberGroup(int index)
		{
			this.columnNumberGroup = index;
		}
		public virtual int getColumnNumberGroup()
		{
			return this.columnNumberGroup;
		}
		public virtual void setMessageGroup(int index)
		{
			this.messageGroup = index;
		}
		public virtual int getMessageGroup()
		{
			return this.messageGroup;
		}
		public virtual Match matcher(string line)
		{
			return pattern.Match(line);
		}
		public virtual bool isValid()
		{
			// Only the message group is required; -1, the starting value of every group index,
			// marks a group that was never set.
			return ((this.messageGroup >= 0) ? true : false);
		}
	}
}
