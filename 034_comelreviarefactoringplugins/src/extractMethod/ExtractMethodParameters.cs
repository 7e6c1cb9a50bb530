/*
 * Holds the settings for one extract-method refactoring. The file and selection offsets are fixed
 * at construction, while the name, visibility, static flag, comment, signature and body text are
 * set later. The project is read from the file when the object is built, and getVisibilities asks
 * that project's language helper for the allowed choices.
 */
using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.extractMethod;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.extractMethod
{
	public class ExtractMethodParameters : RefactoringParameters
	{
		private SciProject project;
		private SciFile file;
		private int selectionStart;
		private int selectionEnd;
		/// <summary>
		/// Starts equal to getDefaultName(); setName can replace it with any value, null included.
		/// </summary>
		private string name = "extractedMethod";
		private Visibility visibility = Visibility.PRIVATE;
		private bool staticMethod;
		private string comment;
		/// <summary>
		/// Kept apart from staticMethod: setStatic does not consult it.
		/// </summary>
		private bool staticEnabled;
		private string bodyText;
		private string signature;
		
		/// <summary>
		/// file must not be null, since its project is read at once. The offsets are stored as
		/// given, with no check on order or range.
		/// </summary>
		public ExtractMethodParameters(SciFile file, int selStart, int selEnd)
		{
			this.file = file;
			selectionStart = selStart;
			selectionEnd = selEnd;
            project = ((SciObject) file).getProject();
		}
		
		public override SciProject getProject()
		{
			return project;
		}
		
		public virtual SciFile getFile()
		{
			return file;
		}
		
		public virtual int getSelectionStart()
		{
			return selectionStart;
		}
		
		public virtual int getSelectionEnd()
		{
			return selectionEnd;
		}
		
		public virtual string getName()
		{
			return name;
		}
		
		public virtual string getDefaultName()
		{
			return "extractedMethod";
		}
		
		public virtual string getComment()
		{
			return comment;
		}
		
		public virtual Visibility getVisibility()
		{
			return visibility;
		}
		
		public virtual bool isStatic()
		{
			return staticMethod;
		}
		
		public virtual string getNewSignature()
		{
			return signature;
		}
		
		public virtual string getBodyText()
		{
			return bodyText;
		}
		
		public virtual void setName(string name)
		{
			this.name = name;
		}
		
		public virtual void setComment(string comment)
		{
			this.comment = comment;
		}
		
		public virtual void setVisibility(Visibility visibility)
		{
			this.visibility = visibility;
		}
		
		public virtual void  setStatic(bool value)
		{
			this.staticMethod = value;
		}
		
		public virtual void  setNewSignature(string signature)
		{
			this.signature = signature;
		}
		
		public virtual void  setBodyText(string bodyText)
		{
			this.bodyText = bodyText;
		}
		
		public virtual Visibility[] getVisibilities()
		{
			return LanguageHelperAccess.getLanguageHelper(getProject().getLanguage()).getVisibililties();
		}
		
		public virtual bool isStaticEnabled()
		{
			return staticEnabled;
		}
		
		public virtual void  setStaticEnabled(bool staticEnabled)
		{
			this.staticEnabled = staticEnabled;
		}
		
		/// <summary>
		/// A plain holder with public fields and no behavior.
		/// </summary>
		public class ParamInfo
		{
			public SciType type;
			public string name;
			public string comment;
		} // End of class ParamInfo
	} // End of class ExtractMethodParameters
} // End of namespace com.elrevia.refactoring.plugins.extractMethod
