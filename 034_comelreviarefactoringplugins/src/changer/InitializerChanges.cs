/*
 * Reads and replaces a field's initializer expression as a text fragment for the change framework.
 * The constructor stores the field and runs the base init step. The old text and base offset both
 * come from one lookup of the initializer's text positions, which logs and falls back to
 * INVALID_POSITIONS on bad data. New text is parsed into an expression by the field's project
 * factory and set as the field's initial value.
 */
namespace com.elrevia.refactoring.plugins.changer {
	
	
	/// <summary> Fragment change implementation for initial values</summary>
	public class InitializerChanges:BaseChanges {
		
		/// <summary> Constructor</summary>
		public InitializerChanges(com.elrevia.tg.sci.SciAttribute field) {
			{
				// The field must be stored before init() runs, because init() may call back into
				// overrides that read field.
				this.field = field;
				this.init();
			}
		}
		
		/*
		* @see BaseChanges#createOldText()
		*/
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.String createOldText() {
			InitializerChanges tmpThis = this;
			{
				com.elrevia.tg.sci.SciTextPositions pos = tmpThis.initialized();
				
                // The substring runs from the start offset up to but not including the end offset
                // of the whole file's text, so positions 10 to 15 yield the five characters at
                // offsets 10 through 14.
                return com.ms.vjsharp.lang.StringImpl.substring(((com.elrevia.tg.sci.SciObject) ((com.elrevia.tg.sci.SciObject) field).getContainingFile()).getText(), pos.getStartOffset(), pos.getEndOffset());
			}
		}
		
		/*
		* @see BaseChanges#calculateBaseOffset()
		*/
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int calculateBaseOffset() {
			InitializerChanges tmpThis = this;
			{
				// This uses the same lookup as createOldText, so the base offset matches where the
				// old text begins.
				return tmpThis.initialized().getStartOffset();
			}
		}
		
		private com.elrevia.tg.sci.SciTextPositions initialized() {
			com.elrevia.tg.sci.SciTextPositions pos = ((com.elrevia.tg.sci.SciObject) ((com.elrevia.tg.sci.SciVariable) field).getInitialValue()).getPositions();
			// Both checks return the shared INVALID_POSITIONS value instead of throwing, so
			// callers keep running after the severe log entry.
			if ((object) pos == null) {
				com.elrevia.refactoring.api.Logger.getLogger().severe("Null positions returned for initial value!");
				return BaseChanges.INVALID_POSITIONS;
			}
			if (pos.getStartOffset()< 0 || pos.getEndOffset()< 0) {
				com.elrevia.refactoring.api.Logger.getLogger().severe("Invalid positions returned for initial value!");
				return BaseChanges.INVALID_POSITIONS;
			}
			return pos;
		}
		
		/*
		* @see BaseChanges#setNewText(StringBuffer)
		*/
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  setNewText(java.lang.StringBuffer newText) {
			{
				try {
					// If the factory rejects the text, the exception is logged and the field keeps
					// its previous initial value.
					com.elrevia.tg.sci.SciExpression newExpr = ((com.elrevia.tg.sci.SciObject) field).getProject().getGenericFactory().newExpression(newText.ToString());
					((com.elrevia.tg.sci.SciVariable) field).setInitialValue(newExpr);
				}
				catch (com.elrevia.tg.sci.SciGenericFactoryException e) {
					com.elrevia.refactoring.api.Logger.getLogger().severe((java.lang.Throwable) e);
				}
			}
		}
		
		/*
		* @see BaseChanges#getBase()
		*/
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.elrevia.tg.sci.SciObject getBase() {
			InitializerChanges tmpThis = this;
			{
				return tmpThis.field;
			}
		}
		
		/*
		* @see BaseChanges#dumpBaseElement()
		*/
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void dumpBaseElement() {
			InitializerChanges tmpThis = this;
			{
				com.elrevia.refactoring.diagnostic.Diagnostic.trace("Field = " + com.elrevia.refactoring.plugins.diagnostic.SciDiagnostic.toString(tmpThis.getBase()));
			}
		}
		
		private com.elrevia.tg.sci.SciAttribute field;
	}
}
