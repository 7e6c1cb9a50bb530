/*
 * Builds the Delphi text for extract-method: a call using ":=", a procedure or function header,
 * and a body with an optional var section before "begin" and "end;". The selection check is not
 * overridden here, and createVariableDeclaration yields empty text. parmModifiers adds "var" to
 * header parameters, while the call passes every argument by name only.
 */
using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.extractMethod;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.extractMethod
{
	public class ExtractMethodDelphiHelper : ExtractMethodBaseHelper
	{
		public override string createCallText(SciVariable variableToReturn, bool needsDeclaration, string methodName, SciVariableList parameters, bool[] parmModifiers)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if ((variableToReturn != null))
			{
				if ((needsDeclaration == true))
				{
					sb.Append("var ");
				}
				sb.Append(((SciElement) variableToReturn).getName());
				if ((needsDeclaration == true))
				{
					sb.Append(": ");
					sb.Append(((SciObject) variableToReturn.getType()).getText());
				}
				// This writes ":=", with an inline "var name: Type" when a declaration is needed.
				sb.Append(" := ");
			}
			sb.Append(methodName);
			sb.Append('(');
			if ((parameters.size() > 0))
			{
				sb.Append(((SciElement) parameters.get(0)).getName());
			}
			for (int i = 1; (i < parameters.size()); i++)
			{
				sb.Append(", ");
				sb.Append(((SciElement) parameters.get(i)).getName());
			}
			sb.Append(");");
			return sb.ToString();
		}
		
		/// <summary>
		/// Example: private, static, returning Integer, name Foo, a flagged and b not, gives
		/// "private class function Foo(var a: Integer; b: string): Integer; static; ". Parameters
		/// are separated by "; ", and throwSpecs is not used.
		/// </summary>
		public override string createMethodDeclaration(bool isStatic, Visibility visibility, SciVariable returnValue, string methodName, SciVariableList parameters, bool[] parmModifiers, SciThrowList throwSpecs)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(visibility.getText()).Append(' ');
			if (isStatic)
				sb.Append("class ");
			// A return value selects function and adds ": Type" after the parenthesis; otherwise
			// the header is a procedure with no result type.
			sb.Append((returnValue != null)?"function ":"procedure ");
			sb.Append(methodName);
			sb.Append('(');
			if ((parameters.size() > 0))
			{
                if (parmModifiers[0])
                {
                    sb.Append("var ");
                }
				sb.Append(((SciElement)parameters.get(0)).getName());
				sb.Append(": ");
				sb.Append(((SciObject)parameters.get(0).getType()).getText());
			}
			for (int i = 1; (i < parameters.size()); i++)
			{
				sb.Append("; ");
                if (parmModifiers[i])
                {
                    sb.Append("var ");
                }
				sb.Append(((SciElement)parameters.get(i)).getName());
				sb.Append(": ");
				sb.Append(((SciObject)parameters.get(i).getType()).getText());
			}
			sb.Append(')');
			if (returnValue != null)
			{
				sb.Append(": ").Append(((SciObject) returnValue.getType()).getText());
			}
            sb.Append("; ");
            if (isStatic)
                sb.Append("static; ");
          	return sb.ToString();
		}
		
		public override string createVariableDeclaration(SciVariable var)
		{
			// Any variable gives empty text, so no separate declaration line is produced.
			return "";
		}
		
		/// <summary>
		/// Example with one variable n of type Integer and a return value: "var", "n: Integer;", "
		/// begin", the statements, "Result := n", then methodIndent and "end;". Without variables
		/// the var section is left out entirely.
		/// </summary>
		public override string createMethodBody(SciVariableList varsToDeclare, SciVariableList parmPrototypes, SciObjectEnumeration objects, SciVariable returnValue, string methodIndent, string bodyIndent)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (varsToDeclare.size() > 0)
			{
				sb.Append(bodyIndent).Append("var").Append(TextUtils.NL);
				for (int i = 0; (i < varsToDeclare.size()); i++)
				{
					SciVariable item = varsToDeclare.get(i);
					sb.Append(bodyIndent).Append(((SciElement) item).getName()).Append(": ");
					sb.Append(((SciObject) item.getType()).getText()).Append(';').Append(TextUtils.NL);
				}
			}
            sb.Append(" begin").Append(TextUtils.NL);
			while (objects.hasMoreElements())
			{
				sb.Append(bodyIndent);
				SciObject item = objects.nextSciObject();
				System.Text.StringBuilder tmp = new System.Text.StringBuilder();
				tmp.Append(item.getText());
				// A statement gets ';' unless its text already ends with one. Unlike the C-style
				// helpers, a closing '}' does not exempt it.
				if (((item is SciStatement) && (tmp[tmp.Length - 1] != ';')))
					tmp.Append(';');
				sb.Append(tmp.ToString()).Append(TextUtils.NL);
			}
			if (returnValue != null)
			{
				// No semicolon is written here, which Pascal allows before the "end" that follows.
				sb.Append(bodyIndent).Append("Result := ").Append(((SciElement) returnValue).getName()).Append(TextUtils.NL);
			}
            sb.Append(methodIndent).Append("end;").Append(TextUtils.NL);
            return sb.ToString();
		}
	} // End of class ExtractMethodDelphiHelper
} // End of namespace com.elrevia.refactoring.plugins.extractMethod
