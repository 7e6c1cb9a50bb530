/// <summary>
/// Reads and writes doc comments kept in Visual Basic source as "'@" or "rem" lines directly above
/// a code element. Both directions read the whole file, split it into line spans, find the line
/// that holds the element's start offset and walk upward while lines are recognized as comment
/// lines. GetDocComent joins the text of those lines inside &lt;doc&gt;…&lt;/doc&gt;. SetDocComent
/// removes that wrapper from the given text, prefixes each line with "'@ " and either inserts the
/// result above the element or replaces the existing block. ContainsPoint tests whether a text
/// point falls within an element's range.
/// </summary>
internal class DocCommentEditor2 : IDocCommentAccessor {
	/// <summary>
	/// Length counts the '\n' terminator, so a span covers the half-open range from StartOffset up
	/// to, but not including, GetEndOffset().
	/// </summary>
	private class LineSpan {
		public int StartOffset;
		public int Length;
		public int GetEndOffset() {
			return StartOffset + Length;
		}
		public bool ContainsOffset(int i){
			return StartOffset<=i && GetEndOffset()>i;
		}
	}

	internal static bool ContainsPoint(EnvDTE.TextPoint tp, EnvDTE.CodeElement ce) {
		//для склеенных интерфейсов StartPoint показывает начало файла, а EndPoint - свойства
		//для склеенных интерфейсов StartPoint должнен быть дальше EndPoint
		if (ce.EndPoint.LessThan(ce.StartPoint)) {
			// When the element's end lies before its start, the point counts as inside if the end
			// line is below the point's line or the start line is at or below it.
			if (ce.EndPoint.Line > tp.Line || ce.StartPoint.Line >= tp.Line) {
				return true;
			}
			else{
				return false;
			}
		}
		// In the normal case both bounds are inclusive, so a point equal to the start or end point
		// is inside.
		if (ce.EndPoint.LessThan(tp) || ce.StartPoint.GreaterThan(tp)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Each piece from Split('\n') gets its length plus one. Example: "ab\nc" gives the spans (0,3)
	/// and (3,2), so the last span runs one past the end of the text.
	/// </summary>
	private System.Collections.ArrayList SplitLines(string sourceText) {
		System.Collections.ArrayList bmRanges = new System.Collections.ArrayList();
		int bmPos = 0;
		string source = VbCodeText.StripComments(sourceText);
		foreach (string item in source.Split('\n')) {
			LineSpan bmRange = new LineSpan();
			bmRange.StartOffset = bmPos;
			bmRange.Length = item.Length + 1;
			bmRanges.Add(bmRange);
			bmPos += bmRange.Length;
		}
		return bmRanges;
	}

	/// <summary>
	/// This is a linear scan, and it throws when no span contains the offset.
	/// </summary>
	private int FindLineIndex(int targetBmLinePos, System.Collections.ArrayList bmRanges) {
		for (int i = 0; i < bmRanges.Count; i++) {
			LineSpan bmRange = (LineSpan)bmRanges[i];
			if (bmRange.ContainsOffset(targetBmLinePos)) {
				return i;
			}
		}
		throw new System.Exception();
	}

	private string ParseCommentLine(string lineText, out bool commentRecognized) {
		// For a "'@" line, returns everything after the quote and '@', newline included. Example:
		// "  '@ hi\n" gives " hi\n".
		if (lineText.Trim().StartsWith("'@")) {
			commentRecognized = true;
			return lineText.Substring(lineText.IndexOf('\'') + 2);
		}
		else {
			if (lineText.Trim().ToLower().StartsWith("rem ") || lineText.Trim().ToLower().Equals("rem")) {
				commentRecognized = true;
				return lineText.Substring(lineText.ToLower().IndexOf("rem ") + "rem ".Length);
			}
		}
		commentRecognized = false;
		return null;
	}

	public string GetDocComent(EnvDTE.CodeElement codeElement) {
		string text = Elrevia.SCI.VS.ClsFile.ReadText(codeElement.ProjectItem);
		System.Collections.ArrayList bmRanges = SplitLines(text);
		int thisBmRangePos = FindLineIndex(GetElementOffset(codeElement), bmRanges);

		int i;
		string commentText = string.Empty;
		// Walks upward from the line above the element and prepends each line, so the original
		// order is kept. It stops at the first line that is not a comment.
		for (i = thisBmRangePos-1; i >= 0; i--) {
			LineSpan bmRange = (LineSpan)bmRanges[i];
			string lineText = text.Substring(bmRange.StartOffset, bmRange.Length);
			bool commentRecognized;
			string restoredText = ParseCommentLine(lineText, out commentRecognized);
			if (!commentRecognized) {
				break;
			}
			commentText = restoredText + commentText;
		}
		// Only newlines at the ends are trimmed. Example: the lines "'@ a" and "'@ b" give "<doc>
		// a\n b</doc>".
		return "<doc>" + commentText.Trim('\n') + "</doc>";
	}

	private int GetElementOffset(EnvDTE.CodeElement codeElement) {
		// A variable is located by the start of its whole part; other elements use StartPoint.
		if (codeElement.Kind == EnvDTE.vsCMElement.vsCMElementVariable) {
			EnvDTE.TextPoint wholeStartTextPoint = codeElement.GetStartPoint(EnvDTE.vsCMPart.vsCMPartWhole);
			return wholeStartTextPoint.AbsoluteCharOffset;
		}
		return codeElement.StartPoint.AbsoluteCharOffset;
	}

	public void SetDocComent(EnvDTE.CodeElement codeElement, string text) {
		EditSuppression.BeginEdit(codeElement.ProjectItem);
		try {
			string strText = Elrevia.SCI.VS.ClsFile.ReadText(codeElement.ProjectItem);
			System.Collections.ArrayList bmRanges = SplitLines(strText);
			int thisBmLinePos = FindLineIndex(GetElementOffset(codeElement), bmRanges);
			// This ends on the topmost comment line, or on the element's own line when there is
			// none. If every line above is a comment, the loop runs out at -1 without the
			// increment.
			int firstCommentLinePos = thisBmLinePos - 1;
			for (; firstCommentLinePos >= 0; firstCommentLinePos--) {
				LineSpan bmRange = (LineSpan)bmRanges[firstCommentLinePos];
				string lineText = strText.Substring(bmRange.StartOffset, bmRange.Length);
				bool commentRecognized;
				ParseCommentLine(lineText, out commentRecognized);
				if (!commentRecognized) {
					firstCommentLinePos++;
					break;
				}
			}

			if (text.Equals("<doc/>")) {
				text = "";
			}
			else {
				// Keeps what lies between the first "<doc>" and the last "</doc>"; "<doc/>" is
				// handled above as empty.
				int startPos = text.IndexOf("<doc>") + "<doc>".Length;
				int endPos = text.LastIndexOf("</doc>");
				text = text.Substring(startPos, endPos - startPos);
			}

			if (text.Trim().Length == 0) {
				text = string.Empty;
			}
			else {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Example: "a\nb" becomes "'@ a\n'@ b\n". Text that is blank or whitespace only
				// becomes "", which removes an existing block.
				foreach (string line in text.Split('\n')) {
					sb.Append("'@ ").Append(line).Append("\n");
				}
				text = sb.ToString();
			}

			if (thisBmLinePos == firstCommentLinePos) {
				EnvDTE.TextPoint tp = codeElement.StartPoint;
				EnvDTE.EditPoint ep = tp.CreateEditPoint();
				// Span offsets are zero-based and MoveToAbsoluteOffset is one-based, hence the +1.
				// With no existing comment, the text goes in at the start of the element's line.
				ep.MoveToAbsoluteOffset(((LineSpan)bmRanges[thisBmLinePos]).StartOffset + 1);
				ep.Insert(text);
			}
			else {
				EnvDTE.TextPoint tp = codeElement.StartPoint;

				EnvDTE.EditPoint epStart = tp.CreateEditPoint();
				if (thisBmLinePos <= 0) {
					epStart.MoveToAbsoluteOffset(1);
				}
				else {
					epStart.MoveToAbsoluteOffset(((LineSpan)bmRanges[thisBmLinePos - 1]).GetEndOffset() + 1);
				}
				tp = epStart;

				EnvDTE.EditPoint epEnd = codeElement.StartPoint.CreateEditPoint();
				if (firstCommentLinePos == -1) {
					// -1 means the comment block reaches the top of the file, so the range starts
					// at offset 1.
					epEnd.MoveToAbsoluteOffset(1);
				}
				else {
					epEnd.MoveToAbsoluteOffset(((LineSpan)bmRanges[firstCommentLinePos]).StartOffset + 1);
				}

				epEnd.ReplaceText(tp, text, 0);
			}
		} 
		finally {
			EditSuppression.Resume();
		}
	}
}
