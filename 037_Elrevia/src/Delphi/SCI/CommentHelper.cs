/*
 * Converts between a plain comment body and "///" comment source, and finds where an element's
 * leading comment or attributes begin. BuildCommentSourceFromBody prefixes every line with "///",
 * and BuildBodyFromCommentSource removes the slashes again. GetPositions returns a span whose
 * start is the comment (if any) and whose end is the attribute-section or node start.
 */
using System;
using System.Text;
using Elrevia.SCI;
namespace Elrevia.Delphi.SCI
{
	internal enum SourceTextKind
	{
		Unknown, Type, Field, Method, Property, Parameter, Statement, Expression
	}

	internal class CommentHelper
	{
		/// <summary>
		/// Each piece of the split gets "///" and a '\n', so "a\nb" becomes "///a\n///b\n"; a body
		/// ending in '\n' gains a final "///\n".
		/// </summary>
		private static string BuildSlashedText(string body)
		{
			StringBuilder srcBuilder = new StringBuilder();
			foreach (string line in body.Split('\n'))
			{
				srcBuilder.Append("///").Append(line).Append('\n');
			}
			return srcBuilder.ToString();
		}

		/// <summary>
		/// Until three '/' are seen on a line, every other character, including '\n', is dropped;
		/// after that, characters are copied up to the next '\n', which resets the count. For
		/// example, " ///a\n///b\n" gives "a\nb\n".
		/// </summary>
		private static string StripSlashedText(string body)
		{
			StringBuilder comment = new StringBuilder(body.Length);
			int tagCount = 0;
			for (int i = 0; i < body.Length; ++i)
			{
				char chr = body[i];
				switch (tagCount)
				{
					case 0: // tricky: always consider '//' at the beginning tags (body offset can start at '/' also)
					case 1:
					case 2:
						if (chr == '/')
							++tagCount;
						break;
					default:
						if (chr == '\n')
						{
							comment.Append('\n');
							tagCount = 0;
						}
						else
							comment.Append(chr);
						break;
				}
			}
			return comment.ToString();
		}

		internal static SciTextPositions GetPositions(SourceElement element)
		{
			SciTextPositions textPos = new SciTextPositions();
			textPos.StartOffset = element.Node.startLoc;
			// The end stays at the element or attribute start, so the span covers only the leading
			// comment.
			textPos.EndOffset = textPos.StartOffset;
			SciAttributeSection attrSection = element.GetAttributeSection(true);
			if (attrSection != null)
			{
				SciTextPositions attrTextPos = attrSection.Positions;
				textPos.StartOffset = attrTextPos.StartOffset;
				textPos.EndOffset = textPos.StartOffset;
			}

			CommentNode commentNode = element.Node.comment;
			if (commentNode == null)
			{
				// With no comment on the node itself, a comment attached to its attribute list is
				// used instead.
				AttributableNode atrNode = element.Node as AttributableNode;
				if (atrNode != null && atrNode.attributes != null)
					commentNode = atrNode.attributes.comment;
			}
			if (commentNode != null)
			{
				textPos.StartOffset = commentNode.startLoc;
			}
			return textPos;
		}

		internal static string BuildCommentSourceFromBody(string body)
		{
			return CommentHelper.BuildSlashedText(body);
		}

		internal static string BuildBodyFromCommentSource(string source)
		{
			return CommentHelper.StripSlashedText(source);
		}
	}
}
