using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	internal class CommentHelper
	{
		/// <summary>
		/// Shared static buffer refilled by each RefreshComments call; it is read straight after
		/// the call in GetCommentPos.
		/// </summary>
		static ArrayList comments;

		private static void RefreshComments(SourceElement element)
		{
			comments = new ArrayList();
			IList comms = Sources.Comments;
			if( comms == null ) return;
			for( int i=0; i < comms.Count; ++i ){
				Comment com = (Comment)comms[i];
				// A doc comment that ends where the element's mark location is marks the end of a
				// block attached to this element.
				if( com.docComment && com.endOffset == element.Node.markLoc ) {
					// start of documentation comments is start of the first comment in the 
					// documentation comment block
					int endOffset = com.endOffset;
					int j;
					// Walks backwards while each doc comment ends at the start of the one after
					// it, so adjacent /// lines make one block.
					for( j = i; j >= 0; j-- ) {
						com = (Comment)comms[j];
						if( !(com.docComment && com.endOffset == endOffset) ) break;
						endOffset = com.markOffset;
					}
					// j stops one before the first comment of the block, so it is advanced and
					// comments are added in source order up to i.
					for( ++j; j <= i; j++ ) {
						comments.Add(comms[j]);
					}
				}
			}
		}

		private static string AddCommentToken( string str, string indent ) 
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Every line gets the prefix, including an empty last segment, so input ending in '\n'
			// yields an extra "///" line.
			foreach( string s in str.Split('\n') ) {
				if( indent != null ) {
					sb.Append(indent);
				}				
				sb.Append("///");
                sb.Append(s);
				sb.Append('\n');
			}
			return sb.ToString();
		}

		private static string RemoveCommentToken( string s ) 
		{
			// we can't simply remove first three char as there may be more than one comment mark
			int state = 0; // number of comment marks skipped on the current line
			System.Text.StringBuilder sb = new System.Text.StringBuilder( s.Length );
			for( int i = 0; i < s.Length; ++i ) {
				char c = s[i];
				switch( state ) {
					case 0:
					case 1:
					case 2:
						// Until three slashes have been seen, all other characters (spaces, tabs,
						// '\n') are dropped rather than copied.
						if( c=='/' ) {
							++state;
						}
						//remove all whitespaces,
						// also \n and \t will be simply removed and not transfermed to single space
						break;
					case 3 : // skipped all three comment marks
						// A newline starts the count of slashes again for the next line.
						if( c=='\n' ) {
							state = 0;
							sb.Append('\n');
						} else {
							sb.Append(c);
						}
						break;
				}
			}
			return sb.ToString();
		}



		internal static SciTextPositions GetCommentPos(SourceElement element)
		{
			// get source code of whole file which containds comments for this element:
			string sourceText = element.File.GetText();
			// Invalid text is detected by reference equality with the sentinel, and no positions
			// are defined for it.
			if( SourceFile.INVALID_TEXT == sourceText ) {
				return NoDefTextPositions.Instance;
			}
			SciTextPositions eleTextPos = element.Positions;
			SciTextPositions commentTextPos = new SciTextPositions();
			commentTextPos.StartOffset = eleTextPos.StartOffset;

			// first we set documentation comment start on first non-whitespace character 
			// after previous line terminator (which is considered to be comemnt start):
			// this is not realy an formal thing but this is nicer formated comment view 
			// and it is also compatible with jbuilder and commong de facto style
			while( commentTextPos.StartOffset > 1 && // '/*' // '/**'
				  (!CSharp.IsLineTerminator(sourceText[commentTextPos.StartOffset-1]) && 
				   char.IsWhiteSpace(sourceText[commentTextPos.StartOffset-1])) ) {
				commentTextPos.StartOffset--;
			}
			// A zero-length range at the element's line start is what is returned when the element
			// has no doc comments.
			commentTextPos.EndOffset = commentTextPos.StartOffset;
			RefreshComments(element);
			if( comments.Count > 0 ) {
				// seting first comment as beginning
				commentTextPos.StartOffset = ((Comment)comments[0]).startOffset - element.File.BaseLoc;

				// now we make another adjustement of documentation comment start: 
				// set it on first non-whitespace character after previous line terminator
				// this is the same as above but comments may be longer then there has been
				// line/block comment fileds before
				while( commentTextPos.StartOffset > 1 && // '/*' // '/**'
					  (!CSharp.IsLineTerminator(sourceText[commentTextPos.StartOffset-1]) && 
					   char.IsWhiteSpace(sourceText[commentTextPos.StartOffset-1])) ) {
					commentTextPos.StartOffset--;
				}
			}
			return commentTextPos;
		}


		/// insert C# comment tags for each line in xmlTags String (which includes indentation of element) 
		/// produces also indentation for wholecomment before comment tag on each line
		/// i.e. "aaa\nbbb\nccc" into "\t///aaa\n\t///bbb\n\t///ccc"
		/// Added '\n' to the end of the comment
		internal static string GetCommentRawText(string xmlTags, string elementIndent)
		{
			return AddCommentToken( xmlTags, elementIndent );
		}

		internal static string GetCommentInnerText(string rawText)
		{
			return RemoveCommentToken(rawText);
		}
	}
}
