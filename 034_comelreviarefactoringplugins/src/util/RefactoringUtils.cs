using System;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.api;
namespace com.elrevia.refactoring.plugins.util 
{
	/// <summary>
	/// Some generic utilities for refactoring plugins.
	/// </summary>
	public class RefactoringUtils
	{
		/// <summary>
		/// The empty selection.
		/// </summary>
		private static readonly SciObject[] NULL_SCI = new SciObject[0];
		/// <summary>
		/// Returns the selected elements from a refactoring invocation context.
		/// </summary>
		/// <param name="context">The refactoring invocation context containing the selections</param>
		/// <returns>Array of SciObjects corresponding to the selects SciObjects, or if there is no selection null.</returns>
		public static SciObject[] getSciObjectsFromContext(RefactoringInvocationContext context)
		{
			if (context != null)
			{
				SciObject[] realSelection = context.getSciObjects();
				if (realSelection != null)
					return realSelection;
				// Without a selection, fall back to the element at the cursor position, or
				// NULL_SCI when nothing is found there.
				realSelection = NULL_SCI;
				if (context.getFile() != null)
				{
					SciObject sciobject = com.elrevia.refactoring.plugins.searcher.editor.EditorSearcher.getInstance().getEditorObject(context.getFile(), context.getSelectionStart());
					if (sciobject != null)
						realSelection = new SciObject[]{sciobject};
				}
				// The result is stored in the context so later calls return it directly at the
				// first check.
				context.setSciObejcts(realSelection);
				return realSelection;
			}
			return NULL_SCI;
		} //End of the method getSciObjectsFromContext(RefactoringInvocationContext)
	
		
		public static bool isLanguageLegal(String language)
		{
			// Matching is exact and case-sensitive; null or any other spelling is rejected.
			return "csharp".Equals(language) || "vbnet".Equals(language) || "delphi".Equals(language);
		} //End of the method isLanguageLegal(java.lang.String)
	}//End of the class RefactoringUtils
} //End of the namespace com.elrevia.refactoring.plugins.util 
