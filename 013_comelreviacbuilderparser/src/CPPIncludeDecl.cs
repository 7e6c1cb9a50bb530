/*
 * Represents an #include directive as a positioned declaration whose flags tell quote form from
 * angle form. It prints as the name inside the matching delimiters, followed by its position.
 */
using System;
using System.Runtime.InteropServices;
using java.lang;
using com.ms.vjsharp.cor;

namespace com.elrevia.cbuilder.parser
{
	[Guid("0A73DC9C-C48D-469D-9A26-9D5C38D47921"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class CPPIncludeDecl: CPPPositionDecl
	{
		public CPPIncludeDecl(IScope scope, System.String name, Token start, Token end, bool local, bool system, ICPPFile file)
			:base(scope, name, start, end, (!local?33:97) | (!system?33:161), file)
		{
        }

		public override System.String ToString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			int flags = this.getFlags();
			// Quotes win when both bit patterns are set, and with flags 33 the name is printed
			// with no delimiters.
			if ((flags & 97) == 97)
				buf.append("\"");
			else if ((flags & 161) == 161)
				buf.append("<");
			buf.append(this.getName());
			if ((flags & 97) == 97)
				buf.append("\"");
			else if ((flags & 161) == 161)
				buf.append(">");
			buf.append(" @ ");
			buf.append(this.getPos());
			return buf.ToString();
		}
    }
}
