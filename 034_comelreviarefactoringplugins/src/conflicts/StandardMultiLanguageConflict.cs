using System;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.conflicts
{
	/// **
	/// * This class provides a standard implementation of a conflict for refactorings
	/// * that affect to many elements and languages.
	/// *
	/// * @since Together4-VS
	/// */
	public abstract class StandardMultiLanguageConflict:StandardConflict
	{
		/// 
		///		 * #abstract#
		///		 *
		///		 * Determines the language of the analysis.
		///		 *
		///		 * @return null if the file has not a valid language to
		///		 * execute the move refactoring, the language otherwise.
		///		 
		///		 
		public abstract System.String getLanguage();
		/// 
		///		 * Analyzes the conflict.
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflict()
		{
			// Called first so the analyzed flag is set even when the language is null or
			// unrecognized.
			base.analyzeConflict();
			System.String language = getLanguage();
			// A null or unlisted language leaves the conflict with no problems and no changes.
			if (language != null)
			{
				if (System.String.Equals(language, "delphi"))
				{
					analyzeConflictDelphi();
				}
				else if (System.String.Equals(language, "csharp"))
				{
					analyzeConflictCS();
				}
				else if (System.String.Equals(language, "cpp"))
				{
					analyzeConflictCpp();
				}
				else if (System.String.Equals(language, "java"))
				{
					analyzeConflictJava();
				}
				else if (System.String.Equals(language, "vbnet"))
				{
					analyzeConflictVB();
				}
			}
		}

		/// 
		///		 * Analyzes the conflict for languages Delphi and ObjectPascal.
		///		 
		///		 
		protected internal/*protected*/ virtual void analyzeConflictDelphi()
		{
		}

		/// 
		///		 * Analyzes the conflict for language C#.
		///		 
		///		 
		protected internal/*protected*/ virtual void analyzeConflictCS()
		{
		}

		/// 
		///		 * Analyzes the conflict for langauge Cpp.
		///		 
		///		 
		protected internal/*protected*/ virtual void analyzeConflictCpp()
		{
		}

		/// 
		///		 * Analyzes the conflict for language Java.
		///		 
		///		 
		protected internal/*protected*/ virtual void analyzeConflictJava()
		{
		}

		/// 
		///		 * Analyzes the conflict for language VB.
		///		 
		///		 
		protected internal/*protected*/ virtual void analyzeConflictVB()
		{
		}

		///  Empty constructor
		///  
		public StandardMultiLanguageConflict()
		{
		}
	}
}
