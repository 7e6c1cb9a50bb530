namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// The files being parsed, innermost include on top. With nothing pushed the current file is
	/// the file manager's root, which holds the command-line macros.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class FileStack
	{
		private CPPFileManager fileManager;
		private java.util.Stack stack;

		public FileStack(CPPFileManager fileManager)
		{
			this.fileManager = fileManager;
			stack = new java.util.Stack();
		}

		public virtual void push(CPPFile file)
		{
			stack.push(file);
		}

		public virtual CPPFile pop()
		{
			return stack.isEmpty() ? null : (CPPFile) stack.pop();
		}

		public virtual CPPFile getCurrentFile()
		{
			return stack.isEmpty() ? fileManager.root : (CPPFile) stack.peek();
		}
	}
}
