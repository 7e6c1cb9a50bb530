using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.api {
	/// <summary> The RefactoringInvocationContext is an argument.
	/// of the <code>IRefactoring.getAction()</code>.<br>
	/// The RefactoringInvocationContext encapsulates
	/// either a number of SciObjects to process or SciFile and selection range.
	/// <br>
	/// For example, on a file context action from the main menu of
	/// Together IDE the RefactoringService constructs this object by passing
	/// a SciFile containing the caret or the beginning and the end of the selection, if any.
	/// On an action from the panel menu or the tree node context menu, selectedSciObejcts is set to the
	/// SciObjects to be processed.
	/// </summary>
	/// <seealso cref="com.elrevia.refactoring.api.IRefactoring.getAction()">
	/// </seealso>
	public class RefactoringInvocationContext
	{
		/// <returns> the SciObject on which the action was invoked
		/// </returns>
		public virtual com.elrevia.tg.sci.SciObject[] getSciObjects()
		{
			return sciObjects;
		}
		/// <param name="sciObejcts">the selected SciObjects to set
		/// </param>
		public virtual void  setSciObejcts(com.elrevia.tg.sci.SciObject[] sciObejcts)
		{
			this.sciObjects = sciObejcts;
		}
		/// <returns> the SciFile that was in focus
		/// </returns>
		public virtual com.elrevia.tg.sci.SciFile getFile()
		{
			return file;
		}
		/// <returns> the selectionStart index
		/// </returns>
		public virtual int getSelectionStart()
		{
			return selectionStart;
		}
		
		/// <returns> the selectionEnd index
		/// </returns>
		public virtual int getSelectionEnd()
		{
			return selectionEnd;
		}
		private com.elrevia.tg.sci.SciObject[] sciObjects;
		private com.elrevia.tg.sci.SciFile file;
		private int selectionStart;
		private int selectionEnd;
		/// <summary> Use when you have a SciObject array, usually corresponding
		/// to the currently selected nodes in a panel, together with a file and a selection.
		/// 
		/// </summary>
		public RefactoringInvocationContext(com.elrevia.tg.sci.SciObject[] sciObejcts, com.elrevia.tg.sci.SciFile file, int selectionStart, int selectionEnd)
		{
			// Fields are first reset to defaults and then overwritten, so only the parameter
			// values remain.
			this.file = null;
			this.selectionStart = 0;
			this.selectionEnd = 0;
			// The array is stored as given, not copied; later changes by the caller show through
			// getSciObjects.
			this.sciObjects = sciObejcts;
			this.file = file;
			this.selectionStart = selectionStart;
			this.selectionEnd = selectionEnd;
		}
		
		/// <summary> Use when you have a file and the position of the caret
		/// or the beginning and the end of a selection.
		/// 
		/// </summary>
		public RefactoringInvocationContext(com.elrevia.tg.sci.SciFile file, int selectionStart, int selectionEnd)
		{
			// This constructor never sets sciObjects, so getSciObjects returns null for a
			// file-only context.
			this.file = null;
			this.selectionStart = 0;
			this.selectionEnd = 0;
			this.file = file;
			this.selectionStart = selectionStart;
			this.selectionEnd = selectionEnd;
		}

		/// <summary>Use when you have a SciObject array only.</summary>
		public RefactoringInvocationContext(com.elrevia.tg.sci.SciObject[] sciObejcts)
		{
			// File stays null and both selection offsets stay 0, so callers must not read 0 as a
			// real caret position here.
			this.file = null;
			this.selectionStart = 0;
			this.selectionEnd = 0;
			this.sciObjects = sciObejcts;
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
