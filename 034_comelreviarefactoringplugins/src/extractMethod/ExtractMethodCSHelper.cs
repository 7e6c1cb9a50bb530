/*
 * Builds the C# text for an extract-method refactoring: a check that can reject the selection, the
 * call that replaces it, the new method's header, a local declaration and the method body. Each
 * builder assembles a string from SCI model objects, taking type text from getType() and names
 * from getName(). Parameters and the parmModifiers flags are read by the same index, so the flags
 * array needs at least as many entries as the parameter list. The header ends with "{}" and a line
 * break, while the body carries no braces of its own.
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
	
	public class ExtractMethodCSHelper : ExtractMethodBaseHelper
	{
		// @throws RefactoringException 
		public override void checkOnPreparation(SelectedStatementsSearcher sss)
		{
			// A null containing class or routine, or one of another kind, skips the scan, so the
			// selection passes.
			SciClass parent = sss.getContainingClass();
			if ((parent != null) && (parent.getKind() == 2))
			{
				SciRoutine parentR = sss.getContainingRoutine();
				if ((parentR != null) && (parentR.getKind() == 25))
				{
					SciObjectList objects = sss.getObjects();
					for (int i = 0; (i < objects.size()); i++)
					{
						SciObject obj = objects.get(i);
						if (obj is SciExpressionStatement)
						{
							SciExpressionStatement estm = (SciExpressionStatement) obj;
							SciExpression exp = estm.getExpression();
							// The casts treat kind 1 as an assignment and kind 17 on its left side
							// as a reference expression. The selection is rejected when the
							// assigned element's containing scope is the containing class itself,
							// compared by reference.
							if (exp.getKind() == 1)
							{
								SciExpression left = ((SciAssignmentExpression) exp).getLValue();
								if (left.getKind() == 17 && (object) ((SciObject) ((SciReference) (SciReferenceExpression) left).getReferencedElement()).getContainingScope() == (object) parent)
								{
									throw new BadSelectionException(I18n.getInstance().loadString("ExtractMethod.StructConstructor"));
								}
							}
						}
					}
				}
			}
		} //  public void checkOnPreparation
		
		/// <summary>
		/// Example: return variable x of type int that needs a declaration, method Foo, parameter a
		/// flagged and b not, gives "int x = Foo(ref a, b);". With no return variable the text
		/// starts at "Foo(".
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
			// The first argument is written outside the loop so commas fall only between
			// arguments; an empty list gives "Foo();".
			if ((parameters.size() > 0))
			{
				if (parmModifiers[0])
				{
					sb.Append("ref ");
				}
				sb.Append(((SciElement) parameters.get(0)).getName());
			}
			for (int i = 1; (i < parameters.size()); i++)
			{
				sb.Append(", ");
				if (parmModifiers[i])
				{
					sb.Append("ref ");
				}
				sb.Append(((SciElement) parameters.get(i)).getName());
			}
			sb.Append(");");
			return sb.ToString();
		}
		
		/// <summary>
		/// Example: private, static, return type int, name Foo, a flagged, gives "private static
		/// int Foo(ref int a, string b){}" plus TextUtils.NL. Any throwSpecs text sits directly
		/// between the closing parenthesis and "{}".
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
                if (parmModifiers[0]) sb.Append("ref ");
				sb.Append(((SciObject) parameters.get(0).getType()).getText());
				sb.Append(' ');
				sb.Append(((SciElement) parameters.get(0)).getName());
			}
			for (int i = 1; (i < parameters.size()); i++)
			{
				sb.Append(", ");
                if (parmModifiers[i]) sb.Append("ref ");
				sb.Append(((SciObject) parameters.get(i).getType()).getText());
				sb.Append(' ');
				sb.Append(((SciElement) parameters.get(i)).getName());
			}
			sb.Append(')');
			if ((throwSpecs != null))
				sb.Append(throwSpecs.getText());
            sb.Append("{}").Append(TextUtils.NL);
			return sb.ToString();
		} //  public String createMethodDeclaration
		
		// Sample: public void Something(ref int Param1, string Param2) {}
		// ===> it makes "public void Something(ref int Param1, string Param2)" (no "{}")
		public override string makePresentableDeclaration(string declaration)
		{
            // Cutting four characters removes "{}" and the appended line break only when
            // TextUtils.NL is two characters long. Input shorter than four characters makes
            // Substring throw.
            return declaration.Substring(0, declaration.Length - 4);
		}
		
		public override string createVariableDeclaration(SciVariable var)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(((SciObject) var.getType()).getText()).Append(" ").Append(((SciElement) var).getName()).Append(';');
			return sb.ToString();
		}
		
		/// <summary>
		/// Output opens with a line break, then one indented declaration per entry of varsToDeclare
		/// and a blank line if any were written. Each selected object follows on its own line, then
		/// a return of returnValue; methodIndent is not used.
		/// </summary>
		public override string createMethodBody(SciVariableList varsToDeclare, SciVariableList parmPrototypes, SciObjectEnumeration objects, SciVariable returnValue, string methodIndent, string bodyIndent)
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(TextUtils.NL);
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
				System.Text.StringBuilder tmp = new System.Text.StringBuilder();
				// Declaration statements are rebuilt, not copied, leaving out variables found in
				// parmPrototypes. For "int a = 1, b;" with a in parmPrototypes the result is "int
				// b;". If every variable is left out, only ";" remains.
				if ((item is SciStatement) && ((SciStatement) item).getKind() == 12)
				{
					SciDeclarationStatement dStm = (SciDeclarationStatement) item;
					SciElementEnumeration enumeration = dStm.elements();
					bool found = false;
					while (enumeration.hasMoreElements())
					{
						SciElement element = enumeration.nextSciElement();
						if ((element is SciVariable))
						{
							SciVariable v = (SciVariable) element;
							if (!parmPrototypes.contains(v))
							{
								if (!found)
								{
									tmp.Append(((SciObject) v.getType()).getText()).Append(' ');
									found = true;
								}
								else
								{
									tmp.Append(", ");
								}
								tmp.Append(((SciElement) v).getName());
								SciExpression exprI = v.getInitialValue();
								if ((exprI != null))
								{
									tmp.Append(" = ").Append(((SciObject) exprI).getText());
								}
							}
						}
					}
					tmp.Append(';');
				}
				else
				{
					tmp.Append(item.getText());
					// Other statements get a trailing ';' unless their text already ends in '}' or
					// ';'. Non-statement objects are copied unchanged.
					if (((item is SciStatement) && (tmp[tmp.Length - 1] != '}')) && (tmp[tmp.Length - 1] != ';'))
						tmp.Append(';');
				}
				sb.Append(tmp.ToString());
				sb.Append(TextUtils.NL);
			}
			if ((returnValue != null))
			{
				sb.Append(bodyIndent).Append("return ").Append(((SciElement) returnValue).getName()).Append(';');
				sb.Append(TextUtils.NL);
			}
			return sb.ToString();
		}
	} // End of class ExtractMethodCSHelper
} // End of namespace com.elrevia.refactoring.plugins.extractMethod
