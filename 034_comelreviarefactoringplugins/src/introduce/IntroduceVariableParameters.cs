/*
 * Carries the options for introducing a local variable: the file and selection given at
 * construction, the chosen name, the replace choice, the selected expression and its occurrence
 * count. It also builds the localized texts shown for the expression's type and for the number of
 * occurrences to replace.
 */
namespace com.elrevia.refactoring.plugins.introduce
{
	using I18n = com.elrevia.refactoring.service.I18n;
	using RefactoringParameters = com.elrevia.refactoring.service.RefactoringParameters;
	using LanguageHelperAccess = com.elrevia.refactoring.plugins.util.sci.LanguageHelperAccess;
	using SciFile = com.elrevia.tg.sci.SciFile;
	using SciExpression = com.elrevia.tg.sci.SciExpression;
	using SciProject = com.elrevia.tg.sci.SciProject;
	using SciObject = com.elrevia.tg.sci.SciObject;
	using SciType = com.elrevia.tg.sci.SciType;
	using SciReference = com.elrevia.tg.sci.SciReference;
	using SciElement = com.elrevia.tg.sci.SciElement;
	using LanguageHelper = com.elrevia.refactoring.plugins.util.sci.LanguageHelper;
	
	public class IntroduceVariableParameters : RefactoringParameters
	{
		public IntroduceVariableParameters(SciFile file, int selStart, int selEnd)
		{
			this.file = file;
			this.selStart = selStart;
			this.selEnd = selEnd;
		}

		public override SciProject getProject()
		{
			return ((SciObject)this.file).getProject();
		}

		public virtual string getConfirmationText()
		{
			// With no expression set yet the text is empty; with an expression of unknown type the
			// type message is filled with an empty string.
			if (this.expr == null)
			{
				return "";
			}
			SciType type = this.expr.getType();
			if (type == null)
			{
				return I18n.getInstance().loadString("IntroduceVariable.typeText", "");
			}
			LanguageHelper languageHelper = com.elrevia.refactoring.plugins.util.sci.LanguageHelperAccess.getLanguageHelper(this.file);
			// The type name comes from the referenced element's qualified name when the type
			// resolves to one, otherwise from the type's canonical text; the language helper then
			// maps it to its primitive form and decorates it using the type.
			SciElement referencedElement = ((SciReference)type).getReferencedElement();
			string primitiveType;
			if (referencedElement != null)
			{
				primitiveType = referencedElement.getQualifiedName();
			}
			else
			{
				primitiveType = type.getCanonicalText();
			}
			primitiveType = languageHelper.getPrimitiveType(primitiveType);
			return I18n.getInstance().loadString("IntroduceVariable.typeText", languageHelper.decorateType(primitiveType, type));
		}

		public virtual string getReplaceOccurencesText()
		{
			// Only a count of exactly 1 uses the singular key; 0 and larger counts use the plural
			// key, so a count of 3 gives the plural text with 3 as its argument.
			string text = this.occurrencesCount == 1 ? "IntroduceVariable.replaceText.single" : "IntroduceVariable.replaceText.multy";
			return I18n.getInstance().loadString(text, new java.lang.Integer(this.occurrencesCount));
		}

		public virtual bool isOccurencesOptionEnabled()
		{
			return this.occurrencesOptionEnabled;
		}

		public virtual void setOccurencesOptionEnabled(bool enabled)
		{
			this.occurrencesOptionEnabled = enabled;
		}

		public virtual int getOccurecnesCount()
		{
			return this.occurrencesCount;
		}

		public virtual void setOccurecnesCount(int occurecnesCount)
		{
			this.occurrencesCount = occurecnesCount;
		}

		public virtual void setExpr(SciExpression expr)
		{
			this.expr = expr;
		}

		public virtual SciExpression getExpr()
		{
			return this.expr;
		}

		public virtual SciFile getFile()
		{
			return this.file;
		}

		public virtual int getSelStart()
		{
			return this.selStart;
		}

		public virtual int getSelEnd()
		{
			return this.selEnd;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual bool isReplace()
		{
			return this.replace;
		}

		public virtual void setReplace(bool replace)
		{
			this.replace = replace;
		}

		public override object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		private bool replace;

		private string name;

		private SciExpression expr;

		private SciFile file;
		
		private int selStart;
		
		private int selEnd;
		
		/// <summary>
		/// Stays 0 until set, which selects the plural replace text.
		/// </summary>
		private int occurrencesCount;

		private bool occurrencesOptionEnabled;
	}
}
