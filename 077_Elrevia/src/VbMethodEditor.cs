/*
 * Edits the header and body text of Visual Basic Sub and Function members through EnvDTE: the
 * return type, parameter list, name, body and modifier keywords, and it can add a parameter.
 * Header methods read the text from the header start point to the body start point, normalize
 * newlines and strip comments, and usually lowercase it so keyword searches ignore case. Offsets
 * found there become character moves from the header start. Each editing method wraps its change
 * in EditSuppression.BeginEdit and Resume. The static Modifiers and PropertyKeywords tables list
 * the method keywords to skip and map SciProperty values such as Virtual and Abstract to
 * Overridable and MustOverride.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

using EnvDTE;

using Elrevia.SCI;
using Elrevia.SCI.VS;

class VbMethodEditor : IMethodEditor
{
	/// <summary>
	/// Reads the declared return type, or an empty string when no " as " follows the parameter
	/// list. The type ends at the trimmed header end or at " implements ". Example: "Function F(x
	/// As Integer) As String" has its closing bracket at 23 and " as " at 24, and returns the 6
	/// characters from 28, "String". Offsets come from the lowered text, but the substring is taken
	/// from text1, so the original casing is kept.
	/// </summary>
	public static string GetReturnTypeText(CodeFunction codeFunction)
	{
		TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
		TextPoint textPoint2 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
		string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
		string text2 = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1)).ToLower();
		textPoint1.CreateEditPoint();
		int i1 = text2.TrimEnd(new char[] { ' ', '\n', '\t'}).Length;

		// The search for " as " starts after the bracket that closes the parameter list, so an
		// " As " inside the parameter list is never taken for the return type. With no parameter
		// list the search starts at zero.
		int i2 = text2.IndexOf('(');
		if (i2 >= 0 && i2 < text2.IndexOf(" as "))
		{
			i2 = SourceCodeHelper.FindMatchingBracket(text2, i2, '(', ')');
		}
		else
		{
			i2 = -1;
		}
		int i3 = text2.IndexOf(" as ", i2 < 0 ? 0 : i2);
		if (i3 < 0)
		{
			return string.Empty;
		}

		i3 += " as ".Length;

		int i4 = text2.LastIndexOf(" implements ");
		if (i4 >= 0)
		{
			i1 = i4;
		}

		return text1.Substring(i3, i1 - i3).Trim();
	}

	/// <summary>
	/// Sets, replaces or removes the return type of a Function, and leaves a Sub alone. The type
	/// ends before " handles " or, failing that, before " implements ", so those clauses survive.
	/// Without an " as " after the closing bracket, a non-empty value is inserted as " As value"
	/// right after the bracket and an empty one changes nothing. With an " as ", a value replaces
	/// only the type and an empty value removes the clause from " as " on.
	/// </summary>
	public void SciMethodSetReturnTypeText(CodeFunction codeFunction, string value)
	{
		EditSuppression.BeginEdit(codeFunction.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
			TextPoint textPoint2 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
			string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text2 = (VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1))).ToLower();
			EditPoint editPoint = textPoint1.CreateEditPoint();

			int i1 = text2.TrimEnd(new char[] { ' ', '\n', '\t'}).Length;
			int i2 = text2.LastIndexOf(" handles ");
			if (i2 >= 0)
			{
				i1 = i2;
			}
			else
			{
				i2 = text2.LastIndexOf(" implements ");
				if (i2 >= 0)
				{
					i1 = i2;
				}
			}

			// Any "sub" followed by whitespace in the lowered header makes this a Sub, which has
			// no return type to edit.
			if (Regex.Match(text2, @"\s*sub\s.*").Success == true)
			{
				return;
			}

			int i3 = VbCodeText.SkipModifiers(text2, new ArrayList());
			int i4 = text2.IndexOf('(', i3);
			int i5 = SourceCodeHelper.FindMatchingBracket(text2, i4, '(', ')');

			int i6 = text2.IndexOf(" as ", i5);
			if (i6 < 0)
			{
				if (value.Length == 0)
				{
					return;
				}
				editPoint.CharRight(i5 + 1);
				editPoint.Insert(" As " + value);
				return;
			}

			if (value.Length != 0)
			{
				i6 += " as ".Length;
			}
			editPoint.CharRight(i6);
			editPoint.ReplaceText(i1 - i6, value, 0);
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Handles the return type of an event-like header. Here the last " as " after the parameter
	/// list, if any, is used.
	/// </summary>
	public void SciMethodSetReturnTypeTextEvent(CodeFunction codeFunction, string value)
	{
		EditSuppression.BeginEdit(codeFunction.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
			TextPoint textPoint2 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
			string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text2 = (VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1))).ToLower();
			EditPoint editPoint = textPoint1.CreateEditPoint();

			int i1 = text2.TrimEnd(new char[] { ' ', '\n', '\t'}).Length;
			int i2 = text2.LastIndexOf(" implements ");
			if (i2 >= 0)
			{
				i1 = i2;
			}

			// Only an existing type is replaced: if no " as " lies after the parameter list, or
			// the value is blank, the header is left unchanged, so this never inserts or removes a
			// clause. A last " as " found before the closing bracket belongs to a parameter and is
			// discarded.
			int i3 = text2.IndexOf('(');
			if (i3 >= 0 && i3 < text2.IndexOf(" as "))
			{
				i3 = SourceCodeHelper.FindMatchingBracket(text2, i3, '(', ')');
			}
			else
			{
				i3 = -1;
			}
			int i4 = text2.ToLower().LastIndexOf(" as ");
			if (i4 < i3)
			{
				i4 = -1;
			}
			if (i4 >= 0)
			{
				i4 += " as ".Length;
				if (value.Trim().Length == 0)
				{
					return;
				}

				editPoint.CharRight(i4);
				editPoint.ReplaceText(i1 - i4, value, 0);
				return;
			}
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	public string SciMethodBodyGetText(ClsMethod method)
	{
		return SourceCodeHelper.NormalizeNewlines(
			method.GetElementSite().GetStartPoint(vsCMPart.vsCMPartBody).CreateEditPoint().GetText(
				method.GetElementSite().GetEndPoint(vsCMPart.vsCMPartBody)));
	}

	/// <summary>
	/// Replaces everything between the body start and end points with the text plus a trailing
	/// CRLF, so what follows the body begins on a new line.
	/// </summary>
	public void SciMethodSetBody(CodeFunction codeFunction, string text)
	{
		EditSuppression.BeginEdit(codeFunction.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
			TextPoint textPoint2 = codeFunction.GetEndPoint(vsCMPart.vsCMPartBody);
			textPoint1.CreateEditPoint().ReplaceText(textPoint2, text + "\r\n", 0);
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Same replacement as SciMethodSetBody, used for property accessor bodies.
	/// </summary>
	public void SciAccessorSetBody(CodeFunction codeFunction, string text)
	{
		EditSuppression.BeginEdit(codeFunction.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
			TextPoint textPoint2 = codeFunction.GetEndPoint(vsCMPart.vsCMPartBody);
			textPoint1.CreateEditPoint().ReplaceText(textPoint2, text + "\r\n", 0);
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Returns the text between the brackets of the parameter list, "" for "()", or null when there
	/// is no "(" after the modifiers or no matching ")". Positions come from the stripped text; the
	/// result is read from the editor.
	/// </summary>
	public string SciParameterListGetText(CodeFunction codeFunction)
	{
		TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
		TextPoint textPoint2 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
		string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
		string text2 = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1));

		int i1 = VbCodeText.SkipModifiers(text2, VbMethodEditor.Modifiers);
		int i2 = text2.IndexOf('(', i1);

		if (i2 < 0)
		{
			return null;
		}

		int i3 = SourceCodeHelper.FindMatchingBracket(text2, i2, '(', ')');

		if (i3 < 0)
		{
			return null;
		}

		i2++;
		EditPoint editPoint = textPoint1.CreateEditPoint();
		editPoint.CharRight(i2);
		return editPoint.GetText(i3 - i2);
	}

	/// <summary>
	/// Same bracket search as SciParameterListGetText but without the null checks, so a
	/// parenthesised list is expected; the text between the brackets is replaced with value.
	/// </summary>
	public void SciParameterListSetText(CodeFunction codeFunction, string value)
	{
		EditSuppression.BeginEdit(codeFunction.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
			TextPoint textPoint2 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
			string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text2 = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1));

			int i1 = VbCodeText.SkipModifiers(text2, VbMethodEditor.Modifiers);
			int i2 = text2.IndexOf('(', i1);

			int i3 = SourceCodeHelper.FindMatchingBracket(text2, i2, '(', ')');

			i2++;
			EditPoint editPoint = textPoint1.CreateEditPoint();
			editPoint.CharRight(i2);
			editPoint.ReplaceText(i3 - i2, value, 0);
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Visual Basic headers have no constructor initializer list, so this always returns "" and the
	/// setter below throws NotSupportedException.
	/// </summary>
	public string GetConstructorInitializerListText(CodeFunction codeFunction)
	{
		return "";
	}

	public void SetConstructorInitializerListText(CodeFunction codeFunction, string value)
	{
		throw new NotSupportedException();
	}

	public bool HasProperty(CodeFunction codeFunction, SciProperty property)
	{
		if (!VbMethodEditor.PropertyKeywords.Contains(property))
		{
			return false;
		}

		return VbCodeText.HasModifier((CodeElement) codeFunction, (string) VbMethodEditor.PropertyKeywords[property], VbMethodEditor.Modifiers);
	}

	public void SetProperty(CodeFunction codeFunction, SciProperty property)
	{
		if (!VbMethodEditor.PropertyKeywords.Contains(property))
		{
			return;
		}

		// MustOverride members have no body, so making a member abstract first deletes everything
		// from the body start to the end of the whole element, the End line included, and then
		// adds the keyword.
		if (property == SciProperty.Abstract)
		{
			EditSuppression.BeginEdit(codeFunction.ProjectItem);
			try
			{
				TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
				TextPoint textPoint2 = codeFunction.GetEndPoint(vsCMPart.vsCMPartWhole);
				string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
				EditPoint editPoint = textPoint1.CreateEditPoint();
				editPoint.ReplaceText(textPoint2, "", 0);
			}
			finally
			{
				EditSuppression.Resume();
			}
		}
		VbCodeText.AddModifier((CodeElement) codeFunction, (string) VbMethodEditor.PropertyKeywords[property], VbMethodEditor.Modifiers);
	}

	public void ClearProperty(CodeFunction codeFunction, SciProperty property)
	{
		if (!VbMethodEditor.PropertyKeywords.Contains(property))
		{
			return;
		}

		// Reverses the Abstract case of SetProperty: an "End Sub" or "End Function" line, picked
		// by IsSub while the header is still unchanged, is inserted at the element's end before
		// the keyword is removed.
		if (property == SciProperty.Abstract)
		{
			EditSuppression.BeginEdit(codeFunction.ProjectItem);
			try
			{
				TextPoint textPoint1 = codeFunction.GetEndPoint(vsCMPart.vsCMPartWhole);
				EditPoint editPoint = textPoint1.CreateEditPoint();
				if (this.IsSub(codeFunction))
				{
					editPoint.Insert("\r\nEnd Sub\r\n");
				}
				else
				{
					editPoint.Insert("\r\nEnd Function\r\n");
				}
			}
			finally
			{
				EditSuppression.Resume();
			}
		}
		VbCodeText.RemoveModifier((CodeElement) codeFunction, (string) VbMethodEditor.PropertyKeywords[property], VbMethodEditor.Modifiers);
	}

	/// <summary>
	/// Same text-only removal as the field editor's version, using this class's keyword tables.
	/// </summary>
	internal static string RemoveModifier(string text, SciProperty property)
	{
		int i1;
		int i2;

		ArrayList arrayList = new ArrayList(VbMethodEditor.Modifiers);
		string keyword = (string)VbMethodEditor.PropertyKeywords[property];

		arrayList.Remove(keyword);

		if (VbCodeText.FindModifierSpan(text, keyword, arrayList, out i1, out i2))
		{
			return text.Substring(0, i1) + text.Substring(i2);
		}
		return text;
	}

	/// <summary>
	/// True when the lowered, comment-free header contains "sub" followed by whitespace; it chooses
	/// the End line in ClearProperty and the bracket search in AddParameter.
	/// </summary>
	bool IsSub(CodeFunction codeFunction)
	{
		TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
		TextPoint textPoint2 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
		string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
		string text2 = (VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1))).ToLower();
		return Regex.Match(text2, @"\s*sub\s.*").Success;
	}
	
	/// <summary>
	/// Appends "ByVal name As Integer" as the last parameter, with a leading ", " when the list
	/// already has parameters. Example: in "Sub S()" the "(" is at 5, so i1 = 6, and the ")" is
	/// also at 6; the empty range takes the parameter without a comma.
	/// </summary>
	public CodeParameter AddParameter(CodeFunction codeFunction, string name, object position)
	{
		EditSuppression.BeginEdit(codeFunction.ProjectItem);
		try
		{
			FileCodeModel fileCodeModel = codeFunction.ProjectItem.FileCodeModel;

			TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
			TextPoint textPoint2 = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
			string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text2 = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1));
			// The insertion point runs from the first "(" to the bracket that closes the list. For
			// a Function, that bracket is found by matching, so the bracket of an array return type
			// is not used.
			int i1 = text2.ToLower().IndexOf("(") + "(".Length;

			int i2;
			if (this.IsSub(codeFunction))
			{
				i2 = text2.LastIndexOf(")");
			}
			else
			{
				i2 = SourceCodeHelper.FindMatchingBracket(text2, i1 - 1, '(', ')');
			}
			EditPoint editPoint1 = textPoint1.CreateEditPoint();
			editPoint1.CharRight(i2);
			if (text2.Substring(i1, i2 - i1).Trim().Equals(string.Empty))
			{
				editPoint1.Insert("ByVal " + name + " As Integer");
			}
			else
			{
				editPoint1.Insert(", ByVal " + name + " As Integer");
			}

			// The function is found again in the file code model by its header start point, and
			// the loop keeps the last parameter it yields, which is the one just appended.
			codeFunction = VbMethodEditor.FindFunctionAt(fileCodeModel.CodeElements, textPoint1);
			CodeParameter codeParameter1 = null;
			IEnumerator enumerator1 = codeFunction.Parameters.GetEnumerator();
			try
			{
				while (enumerator1.MoveNext())
				{
					CodeParameter codeParameter2 = (CodeParameter) enumerator1.Current;
					codeParameter1 = codeParameter2;
				}
			}
			finally
			{
				// Disposing the enumerator when it supports IDisposable does what a foreach loop
				// would.
				IDisposable disposable1 = enumerator1 as IDisposable;
				if (disposable1 != null)
				{
					disposable1.Dispose();
				}
			}

			CodeParameter codeParameter3 = codeParameter1;
			return codeParameter3;
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Descends to the function whose span holds point. A class, interface, struct, module or
	/// namespace that contains it replaces the collection with its members, and the scan restarts
	/// there. A function is returned, and for a property the getter and then the setter are tried.
	/// Other kinds are passed over, and a level with no match ends the search with an exception.
	/// </summary>
	internal static CodeFunction FindFunctionAt(CodeElements codeElements, TextPoint point)
	{
		bool descend = true;
		while (descend)
		{
			descend = false;
			IEnumerator enumerator1 = codeElements.GetEnumerator();
			try
			{
				while (!descend && enumerator1.MoveNext())
				{
					CodeElement codeElement = (CodeElement)enumerator1.Current;
					if (DocCommentEditor2.ContainsPoint(point, codeElement))
					{
						switch (codeElement.Kind)
						{
							case vsCMElement.vsCMElementClass:
							case vsCMElement.vsCMElementInterface:
							case vsCMElement.vsCMElementStruct:
							case vsCMElement.vsCMElementModule:
							{
								codeElements = ((CodeType)codeElement).Members;
								descend = true;
								break;
							}

							case vsCMElement.vsCMElementNamespace:
							{
								codeElements = ((CodeNamespace)codeElement).Members;
								descend = true;
								break;
							}

							case vsCMElement.vsCMElementFunction:
							{
								CodeFunction codeFunction = (CodeFunction)codeElement;
								return codeFunction;
							}

							case vsCMElement.vsCMElementProperty:
							{
								// Any exception from the getter lookup is swallowed, so the
								// setter, and after it the remaining elements, are still checked.
								try
								{
									CodeFunction codeFunction1 = (((CodeProperty)codeElement).Getter);
									if (DocCommentEditor2.ContainsPoint(point, (CodeElement)codeFunction1))
									{
										return codeFunction1;
									}
								}
								catch
								{
								}
								try
								{
									CodeFunction codeFunction2 = (((CodeProperty)codeElement).Setter);
									if (DocCommentEditor2.ContainsPoint(point, (CodeElement)codeFunction2))
									{
										return codeFunction2;
									}
								}
								catch
								{
								}
								break;
							}
						}
					}
				}
			}
			finally
			{
				IDisposable disposable1 = enumerator1 as IDisposable;
				if (disposable1 != null)
				{
					disposable1.Dispose();
				}
			}
		}
		throw new Exception("this exception should never occure");
	}

	public void SetAccessModifier(CodeFunction codeFunction, SciProperty access)
	{
		CodeElement codeElement = new ParameterSnapshot((CodeElement)codeFunction);
		VbCodeText.SetAccess(codeElement, codeFunction.Access, access, VbMethodEditor.Modifiers);
	}

	/// <summary>
	/// The whole-element text is only newline-normalized here because FindNameRange strips comments
	/// itself.
	/// </summary>
	public void SetName(CodeFunction codeFunction, string name)
	{
		EditSuppression.BeginEdit(codeFunction.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartWhole);
			TextPoint textPoint2 = codeFunction.GetEndPoint(vsCMPart.vsCMPartWhole);
			string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text2 = SourceCodeHelper.NormalizeNewlines(text1);

			int i1;
			int i2;
			VbMethodEditor.FindNameRange(text2, out i1, out i2);

			EditPoint editPoint = textPoint1.CreateEditPoint();
			editPoint.CharRight(i1);
			editPoint.ReplaceText(i2 - i1, name, 0);
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Returns index of function / sub name
	/// </summary>
	internal static void FindNameRange(string text, out int startPos, out int endPos)
	{
		text = VbCodeText.StripComments(text);
		// Sub and Function are added to a copy of the modifier list, so the keyword before the
		// name is skipped too. The name then runs over letters, digits, underscores and square
		// brackets.
		ArrayList modifiers = new ArrayList(VbMethodEditor.Modifiers);
		modifiers.Add("sub");
		modifiers.Add("function");
		startPos = VbCodeText.SkipModifiers(text, modifiers);
		endPos = startPos;
		for (int i = startPos; i < text.Length; i++)
		{
			if (Char.IsLetterOrDigit(text, i) || text[i] == '[' || text[i] == ']' || text[i] == '_')
			{
				continue;
			}
			endPos = i;
			break;
		}
	}

	/// <summary>
	/// Leading method keywords skipped before the Sub or Function keyword and passed to the
	/// VbCodeText modifier helpers.
	/// </summary>
	static ArrayList Modifiers;

	/// <summary>
	/// Maps SciProperty values to method keywords; properties absent here are ignored by
	/// HasProperty, SetProperty and ClearProperty.
	/// </summary>
	static Hashtable PropertyKeywords;

	static VbMethodEditor()
	{
		VbMethodEditor.Modifiers = new ArrayList(new string[]
		{
			"public", "protected", "friend", "private", "shadows", "shared", "overridable", "notoverridable", "mustoverride", "overrides", "overloads", "declare"
		});
		VbMethodEditor.PropertyKeywords = new Hashtable();

		VbMethodEditor.PropertyKeywords.Add(SciProperty.Shadows, "shadows");
		VbMethodEditor.PropertyKeywords.Add(SciProperty.Final, "notoverridable");
		VbMethodEditor.PropertyKeywords.Add(SciProperty.Virtual, "overridable");
		VbMethodEditor.PropertyKeywords.Add(SciProperty.Extern, "declare");
		VbMethodEditor.PropertyKeywords.Add(SciProperty.Override, "overrides");
		VbMethodEditor.PropertyKeywords.Add(SciProperty.Shared, "shared");
		VbMethodEditor.PropertyKeywords.Add(SciProperty.Abstract, "mustoverride");
		VbMethodEditor.PropertyKeywords.Add(SciProperty.Overloads, "overloads");
	}
}
