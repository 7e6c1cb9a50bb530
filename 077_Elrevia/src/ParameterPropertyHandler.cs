/// <summary>
/// Edits a Visual Basic parameter declaration through EnvDTE text points. Passing-mode and optional
/// flags map through a keyword table to lowercase VB modifiers, and testing, adding or removing
/// them is left to VbCodeText together with the full modifier list. Setting the type rewrites the
/// As clause or inserts one, then deletes the span from the first '(' to the last ')' of the
/// declaration, if there is one. That span is captured as edit points before the type changes.
/// Afterwards it returns the function found at the parameter's start point in the file code model,
/// all between EditSuppression.BeginEdit and Resume.
/// </summary>
internal class ParameterPropertyHandler : IParameterEditor{
	/// <summary>
	/// This is the complete set of parameter modifiers, passed to VbCodeText with every flag
	/// operation.
	/// </summary>
	static System.Collections.ArrayList modifierKeywords = 
		new System.Collections.ArrayList(new string[]{
			"byval", "byref", "optional", "paramarray"});
	/// <summary>
	/// A SciProperty missing from this table makes HasProperty return false, and SetProperty and
	/// ClearProperty do nothing.
	/// </summary>
	private static System.Collections.Hashtable propertyKeywords = new System.Collections.Hashtable();
	static ParameterPropertyHandler() {
		propertyKeywords.Add(Elrevia.SCI.SciProperty.BY_VALUE, "byval");
		propertyKeywords.Add(Elrevia.SCI.SciProperty.BY_REF, "byref");
		propertyKeywords.Add(Elrevia.SCI.SciProperty.OPTIONAL, "optional");
		propertyKeywords.Add(Elrevia.SCI.SciProperty.SCI_PARAMS, "paramarray");
	}

	public EnvDTE.CodeElement SciParameterSetTypeText(EnvDTE.CodeParameter codeParameter, 
		string value) {
		EditSuppression.BeginEdit(codeParameter.ProjectItem);
		try {
			EnvDTE.FileCodeModel codeModel = codeParameter.ProjectItem.FileCodeModel;
			EnvDTE.TextPoint startPoint = codeParameter.GetStartPoint(EnvDTE.vsCMPart.vsCMPartWhole);
			EnvDTE.TextPoint endPoint = codeParameter.GetEndPoint(EnvDTE.vsCMPart.vsCMPartWhole);

			string sourceText = startPoint.CreateEditPoint().GetText(endPoint);
			string strText = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(sourceText));

			TextRangeEditor brackets = null;
			int p;
			p = strText.IndexOf('(');
			if (p >= 0) {
				int q;
				q = strText.LastIndexOf(')');

				EnvDTE.EditPoint start = startPoint.CreateEditPoint();
				start.CharRight(p);
				EnvDTE.EditPoint end = startPoint.CreateEditPoint();
				end.CharRight(q + 1);

				brackets = new TextRangeEditor(start, end);
			}

			int asPos = strText.ToLower().IndexOf(" as ");
			// The type ends at '=' when a default value is present; otherwise it ends at the last
			// visible character.
			int end1 = strText.IndexOf('=');
			if (end1 < 0) {
				end1 = strText.TrimEnd(' ', '\n', '\t').Length;
			}
			EnvDTE.EditPoint ep = startPoint.CreateEditPoint();
			if (asPos < 0) {
				// Example: "x = 5" has no As, so end1 is 2 and the trimmed name ends at 1.
				// Inserting " As T" there gives "x As T = 5".
				int nameEnd = strText.Substring(0, end1).TrimEnd(' ', '\n', '\t').Length;
				ep.CharRight(nameEnd);
				ep.Insert(" As " + value);
			} else {
				// Example: for "x As Integer = 5", start1 is 5 and end1 is 13, so the 8 characters
				// "Integer " are replaced by value.
				int start1 = asPos + " as ".Length;
				ep.CharRight(start1);
				ep.ReplaceText(end1 - start1, value, 0);
			}

			if (brackets!=null) {
				brackets.DeleteRange();
			}

			return (EnvDTE.CodeElement)VbMethodEditor.FindFunctionAt(codeModel.CodeElements, startPoint);
		} 
		finally {
			EditSuppression.Resume();
		}
	}

	public bool HasProperty(EnvDTE.CodeParameter codeFunction, Elrevia.SCI.SciProperty property) {
		if (!propertyKeywords.Contains(property))
			return false;

		return VbCodeText.HasModifier((EnvDTE.CodeElement)codeFunction, (string)propertyKeywords[property], modifierKeywords);
	}

	public void SetProperty(EnvDTE.CodeParameter codeFunction, Elrevia.SCI.SciProperty property) {
		if (!propertyKeywords.Contains(property))
			return;

		VbCodeText.AddModifier((EnvDTE.CodeElement)codeFunction, (string)propertyKeywords[property], modifierKeywords);
	}

	public void ClearProperty(EnvDTE.CodeParameter codeFunction, 
		Elrevia.SCI.SciProperty property) {
		if (!propertyKeywords.Contains(property))
			return;

		VbCodeText.RemoveModifier((EnvDTE.CodeElement)codeFunction, (string)propertyKeywords[property], modifierKeywords);
	}

	public Elrevia.SCI.SciProperty getParameterPassingMode(EnvDTE.CodeParameter codeParameter) {
		// ByRef is checked first, then the other modes; a parameter without any recognized
		// modifier is reported as BY_VALUE.
		if (this.HasProperty(codeParameter, Elrevia.SCI.SciProperty.BY_REF)) {
			return Elrevia.SCI.SciProperty.BY_REF;
		}
		if (this.HasProperty(codeParameter, Elrevia.SCI.SciProperty.SCI_REF)) {
			return Elrevia.SCI.SciProperty.SCI_REF;
		}
		if (this.HasProperty(codeParameter, Elrevia.SCI.SciProperty.SCI_PARAMS)) {
			return Elrevia.SCI.SciProperty.SCI_PARAMS;
		}
		return Elrevia.SCI.SciProperty.BY_VALUE;
	}
}
