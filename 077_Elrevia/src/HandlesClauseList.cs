/*
 * Reads and rewrites the Handles clause on the first line of a VB.NET method by editing text. Both
 * directions take the method's whole text, normalise newlines and strip comments. They then look
 * for " handles " in lower case before the first newline. Edits run under EditSuppression, and the
 * method is then refreshed through the locator and FixElementChange.
 */
using System;
using System.Collections;

using EnvDTE;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System.CodeDom.Compiler;

using Elrevia.SCI;
using Elrevia.SCI.VS;



#pragma warning disable 612


class HandlesClauseList: SciEventList, SciContainer
{
	private ClsMethod method;

	internal HandlesClauseList(ClsMethod clsMethod)
	{ this.method = clsMethod; }

	IEnumerable SciEventList.EventSpecifiers
	{ 	get { return null; } }

	void SciEventList.SetText(string value)
	{
		ClsElement.ElementLocator ainfo = new ClsElement.ElementLocator(method);

		EditSuppression.BeginEdit( ((ClsObject)method).GetCodeElement().ProjectItem );

		try
		{
			EnvDTE.TextPoint a = method.GetElementSite().GetStartPoint(	vsCMPart.vsCMPartWhole);
			EnvDTE.TextPoint b = method.GetElementSite().GetEndPoint( vsCMPart.vsCMPartWhole);
			string text = a.CreateEditPoint().GetText(b);
			string stxt = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text));
			// f is the end of the first line. For "Sub A() Handles B.Click\n", f = 23 and hps = 7.
			int f = stxt.IndexOf('\n');
			int hps = stxt.ToLower().IndexOf(" handles ");
			// If there is no clause on the first line, the text is inserted at the end of that
			// line, and only when the value is non-empty.
			if (hps < 0 || hps > f)
			{			
				EnvDTE.EditPoint hp = a.CreateEditPoint();
				hp.CharRight(f);
				if (!value.Equals(string.Empty))
					hp.Insert(" handles " + value);
			}
			else
			{
				// An empty value deletes from " handles " to the end of the line, which removes
				// the whole clause.
				if(value.Equals(string.Empty))
				{
					EnvDTE.EditPoint hp = a.CreateEditPoint();
					hp.CharRight(hps);
					hp.ReplaceText(f - hps, value, 0);
				}
				else
				{
					// The keyword is kept. In the example hps becomes 16, and the 7 characters
					// "B.Click" are replaced by the value.
					hps += " handles ".Length;
					EnvDTE.EditPoint hp = a.CreateEditPoint();
					hp.CharRight(hps);
					hp.ReplaceText(f - hps, value, 0);
				}

			}
		}
		finally
		{ EditSuppression.Resume(); }

		// Refresh runs only after Resume in finally, which also runs when the edit throws.
		ainfo._1();
		((ClsObject)method).GetElementSite().FixElementChange(method);

	}

	string SciEventList.GetText()
	{
		EnvDTE.TextPoint a = method.GetElementSite().GetStartPoint(vsCMPart.vsCMPartWhole);
		EnvDTE.TextPoint b = method.GetElementSite().GetEndPoint( vsCMPart.vsCMPartWhole);
		string text = a.CreateEditPoint().GetText(b);
		string stxt = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text));
		int f = stxt.IndexOf('\n');
		int hps = stxt.ToLower().IndexOf(" handles ");
		if (hps < 0 || hps > f)
			return string.Empty;

		// With the example, this returns " B.Click", keeping the space that follows the keyword.
		hps += " handles".Length;
		return stxt.Substring(hps, f - hps);
	}

	bool SciEventList.CanSetText(string text)
	{ 	return true; }

	System.Boolean SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{ 	return false; }

	Elrevia.SCI.SciObject SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{ 	return null; 	}

	System.Collections.IEnumerable SciContainer.Objects
	{ 	get { return null; 	} } 
}
