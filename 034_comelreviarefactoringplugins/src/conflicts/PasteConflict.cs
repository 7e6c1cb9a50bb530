/*
 * Records a fatal problem when the destination container refuses an object being pasted into it.
 * Analysis first runs the base step, then asks the container through canPaste, and builds
 * localized descriptions of both sides only when both are SciElements.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.conflicts
{
	/// **
	/// * Conflict raised when an object cannot be pasted into a container.
	/// *
	/// * @since Together4-VS
	/// */
	public class PasteConflict:StandardConflict
	{
		/// 
		///		 * Object that will be pasted.
		///		 
		///		 
		private SciObject sciObjectPaste;
		/// 
		///		 * Container where the object will be pasted.
		///		 
		///		 
		private SciContainer destination;
		/// 
		///		 * Constructor of the conflict.
		///		 
		///		 
		public PasteConflict(SciObject objToPaste, SciContainer destination) 
		{
			sciObjectPaste = objToPaste;
			this.destination = destination;
		}

		/// 
		///		 * @see
		///		 * com.elrevia.refactoring.plugins.conflicts.StandardConflict#analyzeConflict()
		///		 
		///		 
		protected internal/*protected*/ override void analyzeConflict()
		{
			// The base call sets the analyzed flag, so getProblems and addChanges do not run this
			// analysis again.
			base.analyzeConflict();
			// With no destination, nothing is checked and no problem is recorded.
			if (destination != null)
			{
				if (!destination.canPaste(sciObjectPaste, null, false))
				{
					// If either side is not a SciElement, a refused paste records no problem.
					if ((sciObjectPaste is SciElement) && (destination is SciElement))
					{
						SciElement elem = (SciElement) sciObjectPaste;
						SciElement dest = (SciElement) destination;

						// The element kind's display text is loaded by resource key, then joined
						// with the element name through the paste template.
						System.String pasteDesc = I18n.getInstance().loadString(TextUtils.getElementKindString(elem.getKind()));
						pasteDesc = I18n.getInstance().loadString("Conflict.Paste.Template", pasteDesc, elem.getName());
						System.String destDesc = I18n.getInstance().loadString(TextUtils.getElementKindString(dest.getKind()));
						destDesc = I18n.getInstance().loadString("Conflict.Paste.Template", destDesc, dest.getName());

						this.addProblem(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("Conflict.Paste.Cant.brief", pasteDesc, destDesc), I18n.getInstance().loadString("Conflict.Paste.Cant.full", pasteDesc, destDesc)));
						
					}
				}
				
			}
		}
	}
}
