/*
 * Rewrites the source text of a Visual Basic field declaration through EnvDTE edit points: its
 * type clause, its initializer, its name and its modifier keywords. Each editing method wraps its
 * work in EditSuppression.BeginEdit and Resume. It reads the declaration between its whole-element
 * start and end points, normalizes newlines and strips comments, then finds offsets in that
 * cleaned text and applies them as character moves from the start point. The static Modifiers list
 * tells VbCodeText which leading keywords to skip, and PropertyKeywords maps each supported
 * SciProperty to its keyword; properties missing from that map are ignored.
 */
using System;
using System.Collections;

using EnvDTE;

using Elrevia.SCI;
using Elrevia.SCI.VS;

class VbFieldEditor : IFieldEditor
{
	/// <summary>
	/// Sets or removes the "As" clause. Without a clause, " as value" is inserted before "=" or at
	/// the trimmed end. Array bounds written on the name, such as the "(5)" of "Dim a(5)", are
	/// recorded as a range and deleted after the type edit.
	/// </summary>
	public void SciFieldSetTypeText(CodeVariable codeVariable, string value)
	{
		EditSuppression.BeginEdit(codeVariable.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeVariable.GetStartPoint(vsCMPart.vsCMPartWhole);
			TextPoint textPoint2 = codeVariable.GetEndPoint(vsCMPart.vsCMPartWhole);
			string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text2 = (VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1)));

			int i1 = VbCodeText.SkipModifiers(text2, VbFieldEditor.Modifiers);
			int i2 = text2.IndexOf('=');
			if (i2 < 0)
			{
				i2 = text2.TrimEnd(new char[] { ' ', '\n', '\t'}).Length;
			}

			int i3 = text2.ToLower().IndexOf(" as ");

			TextRangeEditor arrayEraser = null;

			if (i3 < 0)
			{
				int i4 = text2.IndexOf('(', i1);
				if (i4 >= 0)
				{
					int i5 = text2.LastIndexOf(')');
					EditPoint editPoint1 = textPoint1.CreateEditPoint();
					editPoint1.CharRight(i4);
					EditPoint editPoint2 = textPoint1.CreateEditPoint();
					editPoint2.CharRight(i5 + 1);
					arrayEraser = new TextRangeEditor(editPoint1, editPoint2);
				}

				// The insertion lies after the recorded bounds range, so it is done before the
				// deletion; deleting first would shift the text and leave i2 pointing past the
				// intended spot.
				EditPoint editPoint3 = textPoint1.CreateEditPoint();
				editPoint3.CharRight(i2);
				editPoint3.Insert(" as " + value);
			}
			else
			{
				int i6 = text2.LastIndexOf(')', i3);
				if (i6 >= 0)
				{
					int i7 = text2.IndexOf('(', i1);
					EditPoint editPoint4 = textPoint1.CreateEditPoint();
					editPoint4.CharRight(i7);
					EditPoint editPoint5 = textPoint1.CreateEditPoint();
					editPoint5.CharRight(i6 + 1);
					arrayEraser = new TextRangeEditor(editPoint4, editPoint5);
				}
				// With a value the edit point moves past " as " and only the type is replaced;
				// with an empty value the replacement starts at " as " and removes the whole
				// clause. Example: for "Dim a As Integer", "Long" replaces the 7 characters from
				// offset 9, while "" deletes the 11 characters from offset 5, leaving "Dim a".
				if (value.Length != 0)
				{
					i3 += " as ".Length;
				}
				EditPoint editPoint6 = textPoint1.CreateEditPoint();
				editPoint6.CharRight(i3);
				editPoint6.ReplaceText(i2 - i3, value, 0);
			}

			if (arrayEraser != null)
			{
				arrayEraser.DeleteRange();
			}
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Only properties in PropertyKeywords can be reported; any other property yields false without
	/// reading the source.
	/// </summary>
	public bool HasProperty(CodeVariable codeFunction, SciProperty property)
	{
		if (!VbFieldEditor.PropertyKeywords.Contains(property))
		{
			return false;
		}

		return VbCodeText.HasModifier((CodeElement) codeFunction, (string) VbFieldEditor.PropertyKeywords[property], VbFieldEditor.Modifiers);
	}
	
	public void SetProperty(CodeVariable codeFunction, SciProperty property)
	{
		if (!VbFieldEditor.PropertyKeywords.Contains(property))
		{
			return;
		}

		bool noInitExpression = false;
		if (this.GetInitExpression(codeFunction).Equals(string.Empty))
		{
			noInitExpression = true;
		}

		CodeElement codeElement = new ParameterSnapshot((CodeElement) codeFunction);

		// A Visual Basic Const cannot be declared with Dim and must have a value, so Dim is
		// removed and an absent initializer becomes Nothing before the const keyword is added.
		if (property == SciProperty.Const)
		{
			if (VbCodeText.HasModifier(codeElement, "dim", VbFieldEditor.Modifiers))
			{
				VbCodeText.RemoveModifier(codeElement, "dim", VbFieldEditor.Modifiers);
			}
			if (noInitExpression)
			{
				VbFieldEditor.ApplyInitExpression(codeElement, "Nothing");
			}
		}
			
		VbCodeText.AddModifier(codeElement, (string) VbFieldEditor.PropertyKeywords[property], VbFieldEditor.Modifiers);
	}
	
	public void ClearProperty(CodeVariable codeFunction, SciProperty property)
	{
		if (!VbFieldEditor.PropertyKeywords.Contains(property))
		{
			return;
		}

		CodeElement codeElement = new ParameterSnapshot((CodeElement) codeFunction);
		VbCodeText.RemoveModifier(codeElement, (string) VbFieldEditor.PropertyKeywords[property], VbFieldEditor.Modifiers);
	}

	/// <summary>
	/// Works on plain text, not on the editor. The keyword is taken out of a copy of Modifiers, so
	/// the shared list stays unchanged, and the span FindModifierSpan reports is cut out; text
	/// without the keyword comes back as it was.
	/// </summary>
	internal static string RemoveModifier(string text, SciProperty property)
	{
		int i1;
		int i2;

		ArrayList arrayList = new ArrayList(VbFieldEditor.Modifiers);
		string keyword = (string)VbFieldEditor.PropertyKeywords[property];

		arrayList.Remove(keyword);

		if (VbCodeText.FindModifierSpan(text, keyword, arrayList, out i1, out i2))
		{
			return text.Substring(0, i1) + text.Substring(i2);
		}
		return text;
	}

	public void SetInitExpression(CodeVariable codeVariable, string value)
	{
		ApplyInitExpression((CodeElement) codeVariable, value);
	}

	/// <summary>
	/// Only the first line of the declaration is edited. Without "=", " = value" is appended at the
	/// line end; with "=", a non-blank value replaces the text after it, and a blank value replaces
	/// from the "=" itself. Example: in "Dim a = 5" a blank value removes the 3 characters "= 5"
	/// from offset 6.
	/// </summary>
	static void ApplyInitExpression(CodeElement codeVariable, string value)
	{
		EditSuppression.BeginEdit(codeVariable.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeVariable.GetStartPoint(vsCMPart.vsCMPartWhole);
			TextPoint textPoint2 = codeVariable.GetEndPoint(vsCMPart.vsCMPartWhole);
			string text = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text2 = (VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text)));

			int i1 = text2.TrimEnd(new char[] { ' ', '\n', '\t'}).Length;

			int i2 = text2.IndexOf("\n");
			if (i2 >= 0)
			{
				i1 = i2;
			}

			int i3 = text2.LastIndexOf('=', i1 - 1);
			if (i3 < 0)
			{
				i3 = i1;
				value = " = " + value;
			}
			else if (value.Trim().Length > 0)
			{
				i3++;
			}

			EditPoint editPoint = textPoint1.CreateEditPoint();
			editPoint.CharRight(i3);
			editPoint.ReplaceText(i1 - i3, value, 0);
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Uses the same first-line end and last "=" search as ApplyInitExpression and returns the raw
	/// text after "=", spaces included, or an empty string when there is no "=". SetProperty relies
	/// on the empty result to detect a missing initializer.
	/// </summary>
	public string GetInitExpression(CodeVariable codeVariable)
	{
		TextPoint textPoint1 = codeVariable.GetStartPoint(vsCMPart.vsCMPartWhole);
		TextPoint textPoint2 = codeVariable.GetEndPoint(vsCMPart.vsCMPartWhole);
		string text = textPoint1.CreateEditPoint().GetText(textPoint2);
		string text2 = (VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text)));

		int i1 = text2.TrimEnd(new char[] { ' ', '\n', '\t'}).Length;

		int i2 = text2.IndexOf("\n");
		if (i2 >= 0)
		{
			i1 = i2;
		}

		int i3 = text2.LastIndexOf('=', i1 - 1);
		if (i3 < 0)
		{
			return string.Empty;
		}

		EditPoint editPoint = textPoint1.CreateEditPoint();

		editPoint.CharRight(i3 + 1);

		return editPoint.GetText(i1 - i3 - 1);
	}

	public void SetAccessModifier(CodeVariable codeVariable, SciProperty access)
	{
		VbCodeText.SetAccess((CodeElement) codeVariable, codeVariable.Access, access, VbFieldEditor.Modifiers);
	}

	public void SetName(CodeElement codeVariable, string name)
	{
		EditSuppression.BeginEdit(codeVariable.ProjectItem);
		try
		{
			TextPoint textPoint1 = codeVariable.GetStartPoint(vsCMPart.vsCMPartWhole);
			TextPoint textPoint2 = codeVariable.GetEndPoint(vsCMPart.vsCMPartWhole);
			string text1 = textPoint1.CreateEditPoint().GetText(textPoint2);
			string text4 = (VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text1)));

			int i2 = text4.IndexOf("\n");
			if (i2 >= 0)
			{
				text4 = text4.Substring(0, i2);
			}

			int i4;
			int i5;
			VbFieldEditor.FindNameRange(text4, out i4, out i5);

			EditPoint editPoint = textPoint1.CreateEditPoint();
			editPoint.CharRight(i4);
			editPoint.ReplaceText(i5 - i4, name, 0);
		}
		finally
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Lowercases the comment-free text, skips the leading modifiers and takes the following run of
	/// letters, digits, underscores and square brackets as the name, so a bracketed name is one
	/// span. If nothing else follows, the span runs to the end of the text.
	/// </summary>
	internal static void FindNameRange(string text, out int startPos, out int endPos)
	{
		text = (VbCodeText.StripComments(text)).ToLower();
		startPos = VbCodeText.SkipModifiers(text, VbFieldEditor.Modifiers);

		for (int i = startPos; i < text.Length; i++)
		{
			if (Char.IsLetterOrDigit(text, i) || text[i] == '[' || text[i] == ']' || text[i] == '_')
			{
				continue;
			}
			endPos = i;
			return;
		}

		endPos = text.Length;
	}

	/// <summary>
	/// Leading keywords that SkipModifiers steps over; also passed to HasModifier, AddModifier and
	/// RemoveModifier.
	/// </summary>
	static ArrayList Modifiers;

	/// <summary>
	/// Maps SciProperty values to their keyword; Has, Set and ClearProperty return early for
	/// properties not in this map.
	/// </summary>
	static Hashtable PropertyKeywords;

	static VbFieldEditor()
	{
		VbFieldEditor.Modifiers = new ArrayList(new string[]
		{
			"new", "public", "protected", "friend", "private", "shadows", "shared", "readonly", "withevents", "dim", "event", "const"
		});
		VbFieldEditor.PropertyKeywords = new Hashtable();

		VbFieldEditor.PropertyKeywords.Add(SciProperty.ReadOnly, "readonly");
		VbFieldEditor.PropertyKeywords.Add(SciProperty.Shadows, "shadows");
		VbFieldEditor.PropertyKeywords.Add(SciProperty.Shared, "shared");
		VbFieldEditor.PropertyKeywords.Add(SciProperty.Const, "const");
		VbFieldEditor.PropertyKeywords.Add(SciProperty.WithEvents, "withevents");
	}
}
