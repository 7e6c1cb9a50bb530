/*
 * Holds the options for introducing an attribute from a selection: the file and selection offsets
 * given at construction, and the name, visibility, initialization place, replace and static
 * choices, plus flags telling which options may be edited. The worker fills in the name and the
 * enabled flags during its init and reads the choices when it applies the change. Initialization
 * is a fixed set of three instances compared by reference.
 */
namespace com.elrevia.refactoring.plugins.introduce
{
	using I18n = com.elrevia.refactoring.service.I18n;
	using RefactoringParameters = com.elrevia.refactoring.service.RefactoringParameters;
	using EditorSearcher = com.elrevia.refactoring.plugins.searcher.editor.EditorSearcher;
	using SciTools = com.elrevia.refactoring.plugins.util.sci.SciTools;
	using SciFile = com.elrevia.tg.sci.SciFile;
	using SciProject = com.elrevia.tg.sci.SciProject;
	using SciObject = com.elrevia.tg.sci.SciObject;
	using SciVariable = com.elrevia.tg.sci.SciVariable;
	using SciExpression = com.elrevia.tg.sci.SciExpression;
	using Visibility = com.elrevia.refactoring.plugins.util.sci.Visibility;
	using LanguageHelperAccess = com.elrevia.refactoring.plugins.util.sci.LanguageHelperAccess;
	
	public class IntroduceAttributeParameters : RefactoringParameters
	{
		/// <summary>
		/// Enumeration of where the initial value is placed; the private constructor limits
		/// instances to the three static fields, so callers test a value by identity with ==.
		/// </summary>
		public class Initialization
		{
			private string id;
			public static readonly Initialization CURRENT_METHOD;
			public static readonly Initialization FIELD_DECLARATION;
			public static readonly Initialization CONSTRUCTOR;
			static Initialization()
			{
				CURRENT_METHOD = new Initialization("currentMethod");
				FIELD_DECLARATION = new Initialization("fieldDeclaration");
				CONSTRUCTOR = new Initialization("constructor");
			}

			public override string ToString()
			{
				// Shows a localized label whose key is the prefix plus the id; for example
				// CONSTRUCTOR looks up "IntroduceAttribute.Initialization.constructor".
				return I18n.getInstance().loadString(new java.lang.StringBuffer().append("IntroduceAttribute.Initialization.").append(this.id).ToString());
			}
			private Initialization(string id)
	        {
	            this.id = id;
			}

			public virtual object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Defaults are private visibility and initialization in the current method; the name stays
		/// null and all boolean flags false until the worker or the user set them. A selection
		/// whose start equals its end means nothing is selected.
		/// </summary>
		public IntroduceAttributeParameters(SciFile file, int selStart, int selEnd)
		{
			this.visibility = Visibility.PRIVATE;
			this.initialization = IntroduceAttributeParameters.Initialization.CURRENT_METHOD;
			this.file = file;
			this.selStart = selStart;
			this.selEnd = selEnd;
		}

		public virtual IntroduceAttributeParameters.Initialization[] getInitializations()
		{
			// For files whose language is "delphi" the field-declaration option is left out,
			// giving two choices; every other language gets all three in this order.
			if ("delphi".Equals(this.file.getLanguage()))
			{
				return new IntroduceAttributeParameters.Initialization[] { IntroduceAttributeParameters.Initialization.CURRENT_METHOD, IntroduceAttributeParameters.Initialization.CONSTRUCTOR };
			}
			return new IntroduceAttributeParameters.Initialization[] { IntroduceAttributeParameters.Initialization.CURRENT_METHOD, IntroduceAttributeParameters.Initialization.CONSTRUCTOR, IntroduceAttributeParameters.Initialization.FIELD_DECLARATION };
		}

		public virtual Visibility[] getVisibilities()
		{
			// Visibility choices come from the language helper of the project's language, not from
			// the file's language.
			return com.elrevia.refactoring.plugins.util.sci.LanguageHelperAccess.getLanguageHelper(this.getProject().getLanguage()).getVisibililties();
		}

		public override SciProject getProject()
		{
			return ((SciObject)this.file).getProject();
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

		public virtual Visibility getVisibility()
		{
			return this.visibility;
		}

		public virtual void setVisibility(Visibility visibility)
		{
			this.visibility = visibility;
		}

		public virtual IntroduceAttributeParameters.Initialization getInitialization()
		{
			return this.initialization;
		}

		public virtual void setInitialization(IntroduceAttributeParameters.Initialization initialization)
		{
			this.initialization = initialization;
		}

		public virtual bool isReplace()
		{
			return this.replace;
		}

		public virtual void setReplace(bool replace)
		{
			this.replace = replace;
		}

		public virtual bool isStatic()
		{
			return this.aStatic;
		}

		public virtual void setStatic(bool aStatic)
		{
			this.aStatic = aStatic;
		}

		/// <summary>
		/// Each enabled flag says whether the matching option may be changed; the worker clears
		/// staticEnabled when the changer forces or forbids static.
		/// </summary>
		public virtual bool isStaticEnabled()
		{
			return this.staticEnabled;
		}

		public virtual void setStaticEnabled(bool staticEnabled)
		{
			this.staticEnabled = staticEnabled;
		}

		public virtual bool isReplaceEnabled()
		{
			return this.replaceEnabled;
		}

		public virtual void setReplaceEnabled(bool replaceEnabled)
		{
			this.replaceEnabled = replaceEnabled;
		}

		public virtual bool isInitializationEnabled()
		{
			return this.initializationEnabled;
		}

		public virtual void setInitializationEnabled(bool initializationEnabled)
		{
			this.initializationEnabled = initializationEnabled;
		}

		public override object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		private string name;

		private SciFile file;

		private int selStart;

		private int selEnd;
		
		private Visibility visibility;
		
		private IntroduceAttributeParameters.Initialization initialization;
		
		private bool replace;
		
		private bool aStatic;
		
		private bool staticEnabled;
		
		private bool replaceEnabled;
		
		private bool initializationEnabled;
	}
}
