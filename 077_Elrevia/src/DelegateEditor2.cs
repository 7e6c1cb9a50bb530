/// <summary>
/// Rewrites parts of a Visual Basic delegate declaration. Each method reads the declaration text,
/// normalizes newlines and strips comments, then finds positions in that copy: the end of the
/// keywords, the parameter parentheses and " as ". It moves an edit point that many characters from
/// the declaration start and inserts or replaces text there. The return type edit turns a Sub
/// delegate into a Function when a type is given, and on other delegates it inserts, retypes or
/// removes the As clause. The parameter edit replaces the text between the matching parentheses, or
/// adds a list when there is none. Both setters run inside EditSuppression.BeginEdit and Resume.
/// </summary>
internal class DelegateEditor2 : IDelegateEditor {
	public void SciMethodSetReturnTypeText(EnvDTE.CodeDelegate codeDelegate, string value) {
		EditSuppression.BeginEdit(codeDelegate.ProjectItem);
		try {
			EnvDTE.TextPoint startPoint = codeDelegate.StartPoint;
			EnvDTE.TextPoint endPoint = codeDelegate.EndPoint;

			string sourceText = startPoint.CreateEditPoint().GetText(endPoint);
			string strText = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(sourceText)).ToLower();

			EnvDTE.EditPoint edp = startPoint.CreateEditPoint();
			// This is the offset just past the last visible character, once trailing spaces,
			// newlines and tabs are ignored.
			int delegateEnd = strText.TrimEnd(' ', '\n', '\t').Length;
			//если делегат процедуру
			//пример
			//Delegate Sub CompareHandler(ByVal value1 As Object, ByVal value2 As Object)
			if (System.Text.RegularExpressions.Regex.Match(strText, 
				@"\s*delegate\s+sub\s.*").Success) {
				if (value.Length != 0) {
					// The insertion at the end happens before "sub" is replaced, so the earlier
					// offset of "sub" stays valid. Example: "Delegate Sub F(x)" with value "T"
					// becomes "Delegate Function F(x) As T".
					edp.CharRight(delegateEnd);
					edp.Insert(" As " + value);
					edp = startPoint.CreateEditPoint();
					edp.CharRight(strText.IndexOf("sub"));
					edp.ReplaceText("sub".Length, "function", 0);
				}
			}
			else {
				int keywordEnd = VbCodeText.SkipModifiers(strText, new System.Collections.ArrayList());

				int pos = strText.IndexOf('(', keywordEnd);
				// Without a parameter list, the declaration's end stands for the closing parenthesis.
				int end = pos < 0 ? delegateEnd - 1 : SourceCodeHelper.FindMatchingBracket(strText, pos, '(', ')');

				// " as " is searched after the closing parenthesis, or after the keywords when
				// there is no parameter list, so an "As" inside the parameters is not matched.
				int start = strText.IndexOf(" as ", pos < 0 ? keywordEnd : end);
				if (start < 0) {
					if (value.Length == 0) {
						return;
					}
					edp.CharRight(end + 1);
					edp.Insert(" As " + value);
				} else {
					// With a non-empty value, the replacement starts after " As " and only the
					// type changes. With an empty value, start stays on the space before "as", so
					// the whole " As Integer" clause is removed, for example leaving "Delegate
					// Function F()".
					if (value.Length != 0) {
						start += " As ".Length;
					}
					edp.CharRight(start);
					edp.ReplaceText(delegateEnd - start, value, 0);
				}
			}
		} 
		finally {
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Returns the original text between the parentheses, read through an edit point, or "" when
	/// there is no '('. Example: "Delegate Sub F(ByVal x As Object)" gives "ByVal x As Object".
	/// </summary>
	public string GetParameterlistText(EnvDTE.CodeDelegate codeDelegate) {
		EnvDTE.TextPoint startPoint = codeDelegate.GetStartPoint(EnvDTE.vsCMPart.vsCMPartWhole);
		EnvDTE.TextPoint endPoint = codeDelegate.GetEndPoint(EnvDTE.vsCMPart.vsCMPartWhole);

		string sourceText = startPoint.CreateEditPoint().GetText(endPoint);
		string strText = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(sourceText));

		int p;
		p = VbCodeText.SkipModifiers(strText, new System.Collections.ArrayList());
		int start = strText.IndexOf('(', p);
		if (start < 0) {
			return "";
		}
		int end = SourceCodeHelper.FindMatchingBracket(strText, start, '(', ')');
		// Moves past '(' so the returned text excludes both parentheses.
		start++;

		EnvDTE.EditPoint edp = startPoint.CreateEditPoint();
		edp.CharRight(start);
		return edp.GetText(end - start);
	}

	public void SetParameterlistText(EnvDTE.CodeDelegate codeDelegate, string value) {
		EditSuppression.BeginEdit(codeDelegate.ProjectItem);
		try {
			EnvDTE.TextPoint startPoint = codeDelegate.GetStartPoint(EnvDTE.vsCMPart.vsCMPartWhole);
			EnvDTE.TextPoint endPoint = codeDelegate.GetEndPoint(EnvDTE.vsCMPart.vsCMPartWhole);

			string sourceText = startPoint.CreateEditPoint().GetText(endPoint);
			string strText = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(sourceText));

			int p;
			p = VbCodeText.SkipModifiers(strText, new System.Collections.ArrayList());
			// When there is no '(', a new parameter list is inserted before the " As " clause or
			// at the end of the declaration.
			int start = strText.IndexOf('(', p);
			if (start < 0) {
				// Example: "Delegate Function F As Integer" with value "x As T" becomes "Delegate
				// Function F(x As T) As Integer".
				int asPos = strText.ToLower().IndexOf(" as ", p);
				int insertAt = asPos >= 0 ? asPos : strText.TrimEnd(' ', '\n', '\t').Length;
				EnvDTE.EditPoint ins = startPoint.CreateEditPoint();
				ins.CharRight(insertAt);
				ins.Insert("(" + value + ")");
				return;
			}
			int end = SourceCodeHelper.FindMatchingBracket(strText, start, '(', ')');
			start++;

			EnvDTE.EditPoint edp = startPoint.CreateEditPoint();
			edp.CharRight(start);
			edp.ReplaceText(end - start, value, 0);
		} 
		finally {
			EditSuppression.Resume();
		}
	}
}
