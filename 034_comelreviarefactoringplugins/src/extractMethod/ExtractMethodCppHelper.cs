/*
 * Builds the C++ text for extract-method: the call, the new function's header, a local declaration
 * and a body wrapped in braces. The selection check accepts everything. The header has no
 * visibility, marks by-reference parameters with '&' after the type and stops after the
 * parenthesis and any throw text. createMethodBody then opens with " {" and closes with
 * methodIndent and "}".
 */
using System;
using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.extractMethod;
using com.elrevia.refactoring.plugins.searcher.selection;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.extractMethod
{
	
	public class ExtractMethodCppHelper : ExtractMethodBaseHelper
	{
		public override void checkOnPreparation(SelectedStatementsSearcher sss)
		{
		}
		
		/// <summary>
		/// parmModifiers is not read, so arguments are passed by name alone, as in "x = Foo(a,
		/// b);".
		/// </summary>
		public override string createCallText(SciVariable variableToReturn, bool needsDeclaration, string methodName, SciVariableList parameters, bool[] parmModifiers)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if ((variableToReturn != null))
			{
				if ((needsDeclaration == true))
				{
					sb.Append(((SciObject) variableToReturn.getType()).getText());
					sb.Append(' ');
				}
				sb.Append(((SciElement) variableToReturn).getName());
				sb.Append(" = ");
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
		/// Example: static, return type int, name Foo, a flagged and b not, gives "static int
		/// Foo(int&amp; a, char b)". Visibility is ignored, and throwSpecs text follows the
		/// parenthesis directly.
		/// </summary>
		public override string createMethodDeclaration(bool isStatic, Visibility visibility, SciVariable returnValue, string methodName, SciVariableList parameters, bool[] parmModifiers, SciThrowList throwSpecs)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (isStatic)
				sb.Append("static ");
			sb.Append((returnValue != null) ? ((SciObject)returnValue.getType()).getText() : "void").Append(' ');
			sb.Append(methodName);
			sb.Append('(');
			if ((parameters.size() > 0))
			{
				sb.Append(((SciObject) parameters.get(0).getType()).getText());
                if (parmModifiers[0]) sb.Append('&');
				sb.Append(' ');
				sb.Append(((SciElement) parameters.get(0)).getName());
			}
			for (int i = 1; (i < parameters.size()); i++)
			{
				sb.Append(", ");
				sb.Append(((SciObject) parameters.get(i).getType()).getText());
                if (parmModifiers[i]) sb.Append('&');
				sb.Append(' ');
				sb.Append(((SciElement) parameters.get(i)).getName());
			}
			sb.Append(')');
			if ((throwSpecs != null))
			{
				sb.Append(throwSpecs.getText());
			}
			return sb.ToString();
		}
		
		public override string createVariableDeclaration(SciVariable var)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(((SciObject) var.getType()).getText()).Append(" ").Append(((SciElement) var).getName()).Append(';');
			return sb.ToString();
		}
		
		/// <summary>
		/// Unlike the C# helper, this copies each selected object's text whole, declarations
		/// included, so parmPrototypes is never consulted.
		/// </summary>
		public override string createMethodBody(SciVariableList varsToDeclare, SciVariableList parmPrototypes, SciObjectEnumeration objects, SciVariable returnValue, string methodIndent, string bodyIndent)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(" {").Append(TextUtils.NL);
			for (int i = 0; (i < varsToDeclare.size()); i++)
			{
				SciVariable item = varsToDeclare.get(i);
				sb.Append(bodyIndent).Append(((SciObject) item.getType()).getText()).Append(' ');
				sb.Append(((SciElement) item).getName()).Append(';').Append(TextUtils.NL);
			}
			if ((varsToDeclare.size() > 0))
			{
				sb.Append(TextUtils.NL);
			}
			while (objects.hasMoreElements())
			{
				sb.Append(bodyIndent);
				SciObject item = objects.nextSciObject();
				string text = item.getText();
				sb.Append(text);
				// EndsWith tests the copied text, so a statement ending in neither '}' nor ';'
				// gets a semicolon, and so does one with empty text.
				if ((item is SciStatement) && (!text.EndsWith("}")) && (!text.EndsWith(";")))
				{
					sb.Append(';');
				}
				sb.Append(TextUtils.NL);
			}
			if ((returnValue != null))
			{
				sb.Append(bodyIndent).Append("return ").Append(((SciElement) returnValue).getName()).Append(';');
				sb.Append(TextUtils.NL);
			}
			// The closing brace is aligned with methodIndent, while the body lines above use
			// bodyIndent.
			sb.Append(methodIndent).Append('}').Append(TextUtils.NL);
			return sb.ToString();
		}
		
	} // End of class ExtractMethodCppHelper
} // End of namespace com.elrevia.refactoring.plugins.extractMethod
