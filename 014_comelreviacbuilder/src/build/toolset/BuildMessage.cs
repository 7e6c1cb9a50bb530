/*
 * Holds one build output message: its text, a kind code from the TYPE constants, an optional
 * source file with line and column, and a help topic. The shorter constructors chain down to the
 * six-argument one, filling in TYPE_MESSAGE, a null help topic, a null file and -1 for line and
 * column. Only the help topic can change after construction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using com.elrevia.cbuilder.build.toolset;

namespace com.elrevia.cbuilder.build.toolset
{
	/**
	 * Container class for messages output from build
	 */
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/IBuildMessage;")]
	public class BuildMessage : IBuildMessage
	{
		private readonly int msgType;
		private readonly String message;
		private readonly java.io.File file;
		private readonly int lineNumber;
		private readonly int columnNumber;
		/// <summary>
		/// Not readonly, unlike the other fields, so that setHelpTopic can replace it later.
		/// </summary>
		private String helpTopic;
		
		/// <summary>
		/// Sentinel used both as the default position and by ToString to decide whether to print a
		/// position.
		/// </summary>
		public const int UNKNOWN_LINE_NUMBER = -1;
		public const int UNKNOWN_COLUMN_NUMBER = -1;
		
		public const int TYPE_MESSAGE = 0;
		public const int TYPE_WARNING = 1;
		public const int TYPE_ERROR = 2;
		public const int TYPE_PROGRESS_MESSAGE = 3;
		public const int TYPE_IGNORE = 4;
		
		public BuildMessage(String message) : this(message, TYPE_MESSAGE)
		{
			// empty
		}
		
		public BuildMessage(String message, int msgType) : this(message, msgType, (String)null)
		{
			// empty
		}
		
		/// <summary>
		/// Private, so callers who need a file or a help topic must use the six-argument
		/// constructor.
		/// </summary>
		private BuildMessage(String message, int msgType, String helpTopic) : this(message, msgType, helpTopic, (java.io.File)null, UNKNOWN_LINE_NUMBER)
		{
			// empty
		}
		
		private BuildMessage(String message, int msgType, String helpTopic, java.io.File file, int lineNumber) : this(message, msgType, helpTopic, file, lineNumber, UNKNOWN_COLUMN_NUMBER)
		{
			// empty
		}
		
		public BuildMessage(String message, int msgType, String helpTopic, java.io.File file, int lineNumber, int columnNumber)
		{
			this.message = message;
			this.msgType = msgType;
			this.helpTopic = helpTopic;
			this.file = file;
			this.lineNumber = lineNumber;
			this.columnNumber = columnNumber;
		}
		
		public virtual String getMessage()
		{
			return message;
		}
		
		public virtual java.io.File getFile()
		{
			return file;
		}
		
		public virtual String getFilename()
		{
			// With no file this gives an empty string rather than null, so callers can use it
			// directly as text.
			return getFile() == null? "": getFile().getAbsolutePath();
		}
		
		public virtual int getLineNumber()
		{
			return lineNumber;
		}
		
		public virtual int getColumnNumber()
		{
			return columnNumber;
		}
		
		public virtual String getHelpTopic()
		{
			return helpTopic;
		}
		
		public virtual void  setHelpTopic(String helpTopic)
		{
			this.helpTopic = helpTopic;
		}
		
		public virtual int getType()
		{
			return msgType;
		}
		
		public virtual bool isError()
		{
			// Only an exact TYPE_ERROR counts; progress, ignore and plain messages are neither
			// errors nor warnings.
			return msgType == TYPE_ERROR;
		}
		
		public virtual bool isWarning()
		{
			return msgType == TYPE_WARNING;
		}
		
		/**
		 * @see Object#toString()
		 */
		public override String ToString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			if (file != null)
			{
				sb.append(file.ToString());
				sb.append(':');
			}
			if (lineNumber != UNKNOWN_LINE_NUMBER || columnNumber != UNKNOWN_COLUMN_NUMBER)
			{
				sb.append(lineNumber);
				sb.append(':');
				sb.append(columnNumber);
			}
			// Always added, so a message with no file and no position starts with a space.
			sb.append(' ');
			sb.append(message);
			return sb.ToString();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// The base call makes a shallow copy, so the copy shares this instance's file object
			// and strings.
			return base.MemberwiseClone();
		}
	}
}
