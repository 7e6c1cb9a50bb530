/*
 * Edits the source text of a Visual Basic namespace through EnvDTE edit points. The Add methods
 * build a small VB declaration for a class, interface, delegate, enum, structure or module. They
 * all pass it to one paste method, which appends it to the namespace body, finds the namespace
 * again in the file code model and returns the last code type among its members. SetName rewrites
 * a single identifier in the namespace header. Each text edit runs between
 * EditSuppression.BeginEdit and Resume in a try/finally.
 */
using System;

internal class CodeNamespaceEditor : ICodeNamespaceEditor {
	/// <summary>
	/// Pastes a type declaration at the end of the namespace body and returns the last code type
	/// found among its members afterwards. Edits are bracketed by BeginEdit/Resume so the finally
	/// block always resumes, even when the lookup throws.
	/// </summary>
	public EnvDTE.CodeElement SciNamespasePasteSciClass(EnvDTE.CodeNamespace codeNamespace, string value) {
		EditSuppression.BeginEdit(codeNamespace.ProjectItem);
		try {
			EnvDTE.FileCodeModel codeModel = codeNamespace.ProjectItem.FileCodeModel;
			EnvDTE.TextPoint endPoint = codeNamespace.GetEndPoint(EnvDTE.vsCMPart.vsCMPartBody);
			EnvDTE.EditPoint ep = endPoint.CreateEditPoint();
			// The newlines on both sides put the declaration on its own lines. CharLeft(1) steps
			// back before the trailing newline, and SmartFormat then formats the text between that
			// point and the body end point.
			ep.Insert("\r\n" + value + "\r\n");
			ep.CharLeft(1);
			ep.SmartFormat(endPoint);
			// Members are read from the namespace found again by its VB verbatim full name in the
			// file's code elements, not from the object that was passed in.
			codeNamespace = (EnvDTE.CodeNamespace)ElementLookup.FindCodeElement(Elrevia.SCI.VS.ClsUtil.QualifiedNameToVerbatimForm(codeNamespace.FullName, 
				"vbnet"), codeModel.CodeElements, false, null);
			EnvDTE.CodeElement result = null;

			System.Threading.Thread.Sleep(10);
			// Returns the last code type member, the one pasted at the end of the body; null if
			// none is found.
			foreach (EnvDTE.CodeElement element in codeNamespace.Members) {
				if (element.IsCodeType) {
					result = element;
				}
			}
			return result;

		} 
		finally {
			EditSuppression.Resume();
		}
	}
	/// <summary>
	/// Only builds a TextRangeEditor over the whole namespace, from its start point to its end
	/// point; no text is changed here.
	/// </summary>
	public TextRangeEditor RemoveNamespaceDeclaration(EnvDTE.CodeNamespace cn){
		return new TextRangeEditor(cn.StartPoint,cn.EndPoint);
	}
	/// <summary>
	/// Replaces only the last segment of oldQN in the header. For example, oldQN "A.B.C" gives the
	/// pattern "C", and only that "C" is replaced by value.
	/// </summary>
	public void SetName(EnvDTE.CodeNamespace codeNamespace, string oldQN, string value) {
		EditSuppression.BeginEdit(codeNamespace.ProjectItem);
		try {
			EnvDTE.TextPoint startPoint = codeNamespace.GetStartPoint(EnvDTE.vsCMPart.vsCMPartWhole);
			EnvDTE.TextPoint endPoint = codeNamespace.GetEndPoint(EnvDTE.vsCMPart.vsCMPartWhole);

			EnvDTE.EditPoint ep = startPoint.CreateEditPoint();
			string text = ep.GetText(endPoint);
			string _strippedText = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text));
			// The search starts one character past the first "namespace" keyword, which skips the
			// keyword and the space after it.
			int _start = _strippedText.ToLower().IndexOf("namespace")+"namespace".Length+1;

			string pattern;
			int lastDotIndex = oldQN.LastIndexOf('.');
			if (lastDotIndex<0) {
				pattern = oldQN;
			}
			else {
				pattern = oldQN.Substring(lastDotIndex+1);
			}
			int _qpos;
			// A hit is accepted only when it is preceded by '.' or whitespace and followed by '.',
			// a newline or whitespace. Example: in "Namespace A.BC.C" with pattern "C", the C
			// inside "BC" is skipped because 'B' precedes it, and the final C is taken.
			while (true){
				_qpos = _strippedText.IndexOf(pattern, _start);
				if ((_strippedText[_qpos+pattern.Length] == '.' || _strippedText[_qpos+pattern.Length] == '\n' || 
					char.IsWhiteSpace(_strippedText, _qpos+pattern.Length)) && (
					_strippedText[_qpos-1] == '.' || char.IsWhiteSpace(_strippedText, _qpos-1))) {
					break;
				}
				_start = _qpos + pattern.Length;
			}
			//строка зачастую содержит полное имя, пример .net framework namespase system
			int _qend = _qpos + pattern.Length;

			// Offsets from the stripped copy are counted from the namespace start, and exactly the
			// pattern's length is replaced by value.
			EnvDTE.EditPoint ep2 = startPoint.CreateEditPoint();
			ep2.CharRight(_qpos);
			ep2.ReplaceText(_qend - _qpos, value, 0);
		} 
		finally {
			EditSuppression.Resume();
		}
	}

	public EnvDTE.CodeElement AddClass(EnvDTE.CodeNamespace cn, String name) {
		EnvDTE.CodeElement result = this.SciNamespasePasteSciClass(cn, "Class " + name + "\r\nEnd Class");
		return result;
	}

	public EnvDTE.CodeElement AddInterface(EnvDTE.CodeNamespace cn, String name) {
		EnvDTE.CodeElement result =
		  SciNamespasePasteSciClass(cn, "Interface " + name + "\r\nEnd Interface");
		return result;
	}

	/// <summary>
	/// isProcedure chooses a Sub with no return type or a Function returning Integer. Both are
	/// pasted with an empty parameter list.
	/// </summary>
	public EnvDTE.CodeElement AddDelegate(EnvDTE.CodeNamespace cn, string name, bool isProcedure) {
		EnvDTE.CodeElement result;
		if (isProcedure) {
			result = SciNamespasePasteSciClass(cn, "Delegate Sub " + name + "()\r\n");
		}
		else {
			result = SciNamespasePasteSciClass(cn, "Delegate Function " + name + "() As Integer\r\n");
		}
		return result;
	}

	public EnvDTE.CodeElement AddEnum(EnvDTE.CodeNamespace cn, String name) {
		EnvDTE.CodeElement result = this.SciNamespasePasteSciClass(cn, "Enum " + name + "\r\nEnd Enum");
		return result;
	}

	public EnvDTE.CodeElement AddStruct(EnvDTE.CodeNamespace cn, String name) {
		EnvDTE.CodeElement result =
		  SciNamespasePasteSciClass(cn, "Structure  " + name + "\r\nEnd Structure ");
		return result;
	}

	public EnvDTE.CodeElement AddModule(EnvDTE.CodeNamespace cn, String name) {
		EnvDTE.CodeElement result = SciNamespasePasteSciClass(cn, 
			"Module " + name + "\r\nEnd Module");
		return result;
	}
}
