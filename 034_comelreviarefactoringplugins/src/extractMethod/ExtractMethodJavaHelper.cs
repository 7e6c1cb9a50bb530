/*
 * Builds the Java text for extract-method: the call, the method header, a local declaration and a
 * brace-wrapped body. The selection check accepts everything. canPassParametersByReference reports
 * false, and none of the builders here read parmModifiers. The header stops after the parenthesis
 * and any throws text, and createMethodBody supplies the braces, opening with " {" and closing at
 * methodIndent.
 */
using System;
using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.extractMethod;
using com.elrevia.refactoring.plugins.searcher.selection;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.extractMethod
{
	
	public class ExtractMethodJavaHelper : ExtractMethodBaseHelper
	{
		public override void checkOnPreparation(SelectedStatementsSearcher sss)
		{
		}
		
		/// <summary>
		/// Example: return variable x of type int needing a declaration, method foo, parameters a
		/// and b, gives "int x = foo(a, b);". Without a declaration the text starts at "x = ".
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
		/// Example: public, static, no return value, name foo, parameters int a and String b, gives
		/// "public static void foo(int a, String b)". Any throwSpecs text is appended directly
		/// after it.
		/// </summary>
		public override string createMethodDeclaration(bool isStatic, Visibility visibility, SciVariable returnValue, string methodName, SciVariableList parameters, bool[] parmModifiers, SciThrowList throwSpecs)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(visibility.getText()).Append(' ');
			if (isStatic)
				sb.Append("static ");
			sb.Append((returnValue != null) ? ((SciObject)returnValue.getType()).getText() : "void").Append(' ');
			sb.Append(methodName);
			sb.Append('(');
			if ((parameters.size() > 0))
			{
				sb.Append(((SciObject) parameters.get(0).getType()).getText());
				sb.Append(' ');
				sb.Append(((SciElement) parameters.get(0)).getName());
			}
			for (int i = 1; (i < parameters.size()); i++)
			{
				sb.Append(", ");
				sb.Append(((SciObject) parameters.get(i).getType()).getText());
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
		/// Each selected object's text is copied unchanged, so declarations keep variables that
		/// also appear in parmPrototypes. A blank line follows the declared variables only when
		/// there are some.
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
				// Statements ending in neither '}' nor ';' get a semicolon; other objects are
				// copied without one.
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
			sb.Append(methodIndent).Append('}').Append(TextUtils.NL);
			return sb.ToString();
		}
		
		/// <summary>
		/// Matches the builders above, which declare and pass every parameter by value.
		/// </summary>
		public override bool canPassParametersByReference()
		{
			return false;
		}
	} // End of class ExtractMethodJavaHelper
} // End of namespace com.elrevia.refactoring.plugins.extractMethod
