using System;
using System.Collections;

namespace Elrevia.SCI
{
	/// <summary>
	/// Raised when text given to the generic factory cannot be parsed. It keeps the text and the
	/// offset where the parse failed.
	/// </summary>
	public class SciGenericFactoryException : Exception
	{
		int offset;
		string sourceText;

		/// <summary>
		/// The offset indexes into sourceText.
		/// </summary>
		public SciGenericFactoryException( string sourceText, int offset, string message )
			: base( message )
		{
			this.sourceText = sourceText;
			this.offset = offset;
		}

		public string SourceText
		{
			get { return sourceText; }
		}

		public int Offset
		{
			get { return offset; }
		}

		/// <summary>
		/// Example: message "x", text "a b", offset 2 give "SciGenericFactoryException: x", then "a
		/// b", then " at offset 2" on three lines.
		/// </summary>
		public override string ToString()
		{
			return "SciGenericFactoryException: " + Message + "\n" + sourceText + "\n at offset " + offset;
		}
	}

	/// <summary>
	/// Builds model objects by parsing source text in the factory's language, raising
	/// SciGenericFactoryException on bad text.
	/// </summary>
	public interface SciGenericFactory
	{
		SciFile NewFile(string text);
		/* deprecated but must be kept for backward compatibility */
		SciClass NewClass(string text);
		/* deprecated but must be kept for backward compatibility */
		IEnumerable NewClasses(string text);

		/// <summary>
		/// The context class is used to parse the member text.
		/// </summary>
		SciMember NewMember(string text, SciClass context);
		SciParameter NewParameter(string text);
		SciCodeBlock NewCodeBlock(string text);
		SciStatement NewStatement(string text);
		SciExpression NewExpression(string text);
		SciMemberDefinition NewMemberDefinition( string text );
		IEnumerable NewMembers(string text, SciClass context);

		/* deprecated but must be kept for backward compatibility */
		SciComment NewComment(string text);
		/* deprecated but must be kept for backward compatibility */
		SciInitializer NewInitializer(string text);

		/// <summary>
		/// Unlike NewFile, this does not fail on parse errors.
		/// </summary>
		SciFile NewFileIgnoreError(string text);
		/// <summary>
		/// Parses the statement in the given scope, so names in it can refer to that scope.
		/// </summary>
		SciStatement NewStatement( string text, SciScope context );
		SciAttributeSection NewAttributeSection( string text );
		SciClrAttribute NewClrAttribute( string text );
		SciAccessor NewAccessor( string text );

		SciType NewType( string text );
	}
}
