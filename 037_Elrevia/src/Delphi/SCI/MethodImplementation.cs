using System;
using System.Text;

namespace Elrevia.Delphi.SCI
{
	/**
	 * Represents the implementaion of a method in a style which
	 * allows renaming and extraction of variables
	 */
	class MethodImplementation
	{
		private String prefix;
		// May be null
		private String classname;
		// May be null
		private String methodname;
		// string from end of signature to end of method (typically begins with ";")
		private String postfix;

		/// <summary>
		/// Returns null when the method has no source file or its node is not a MethodNode.
		/// </summary>
		internal static MethodImplementation methodImplementation(SourceMethod method, int variableLevel)
		{
			// Check for no implementaion at all
			if (method == null)
				return null;
			SourceFile file = method.getSourceFile();
			if (file == null)
				return null;
			if (!(method.Node is MethodNode))
				return null;
			return new MethodImplementation(file, (MethodNode) method.Node, variableLevel);
		}

		/// <summary>
		/// Walks down the left side of a qualified name: level 0 returns the right operand (last
		/// part), level 1 the part before it. A node that is not a BinaryOp gives null.
		/// </summary>
		private static Node getLevel(Node n, int level)
		{
			if (!(n is BinaryOp))
				return null;
			if (0 >= level)
				return ((BinaryOp) n).right;
			else
				return getLevel(((BinaryOp) n).left, level - 1);
		}

		/// <summary>
		/// Splits the text so that prefix + classname + methodname + postfix reproduces the source.
		/// Uses the implementation node when there is one. With a level above 0 the method name
		/// stays inside postfix and can't be renamed.
		/// </summary>
		private MethodImplementation(SourceFile file, MethodNode node, int level)
		{
			MethodNode implement = node.implNode;
			if (implement != null)
				node = implement;
			string text = file.TextFor(node);
			int start = node.startLoc;
			int sigstart = node.method.startLoc - start;
			int sigend = node.method.endLoc - start;

			/* find prefix length:
				prefix + classname + body + methodname + postfix
						  ^start            ^idx
				prefix + reset
						  ^start + len
			*/

			// Get the last subnode of method
			Node left = getLevel(node.method, level);
			// and its position
			int idx = left == null ? sigstart : left.startLoc - start;

			prefix = text.Substring(0,sigstart);
			classname = text.Substring(sigstart, idx - sigstart);
			// Only the name method at the complete method name may be renamed
			if (0 < level)
			{
				methodname = null;
				postfix = text.Substring(idx);
			}else
			{
				methodname = text.Substring(idx, sigend - idx);
				postfix = text.Substring(sigend);
			}
			// Without an implementation, a begin/end skeleton with no body is appended.
			if (implement == null)
			{
				String body = null;
				postfix = MethodImplementation.toRealImplementation(postfix, body);
			}
		}

		internal MethodImplementation(MethodImplementation impl): this (impl.prefix, impl.classname, impl.methodname, impl.postfix)
		{
			
		}

		internal MethodImplementation(string prefix, string classname, string methodname, string postfix, string body) : this(prefix, classname, methodname, MethodImplementation.toRealImplementation(postfix, body))
		{
		}

		private MethodImplementation(string prefix, string classname, string methodname, string postfix)
		{
			this.prefix = prefix;
			this.classname = classname;
			this.methodname = methodname;
			this.postfix = postfix;
		}

		public bool setClassName(string name)
		{
			if (name == null)
				return false;
			if (this.classname == null)
				return false;
			// A dot is appended, so pass the bare name: "TFoo" becomes "TFoo.".
			classname = name + '.';
			return true;
		}

		public bool setMethodName(string name)
		{
			if (name == null)
				return false;
			if (this.methodname == null)
				return false;
			methodname = name;
			return true;
		}

		public override string ToString()
		{
			StringBuilder buf = new StringBuilder(prefix);
			if (classname != null)
				buf.Append(classname);
			if (methodname != null)
				buf.Append(methodname);
			return buf.Append(postfix).Append("\r\n").ToString();
		}

		/// <summary>
		/// Adds "begin", the body and "end;", each on a new line; a null body adds no line.
		/// </summary>
		private static string toRealImplementation(string text, string body)
		{
			StringBuilder buf = new StringBuilder(text);
			append(buf, "begin");
			append(buf, body);
			append(buf, "end;");
			return buf.ToString();
		}

		private static void append(StringBuilder buf, string text)
		{
			if (text != null)
			{
				buf.Append("\r\n");
				buf.Append(text);
			}
		}
	}
}
