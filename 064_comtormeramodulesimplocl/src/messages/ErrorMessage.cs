/*
 * Holds an error text together with the start and end positions it refers to.
 */
namespace com.tormera.modules.impl.ocl.messages {
	
	public class ErrorMessage {
		private System.String message;
		private int startRow;
		private int startColumn;
		private int endRow;
		private int endColumn;
		
		/// <summary>
		/// Each position comes from a java_cup Symbol, whose left value becomes the row and right
		/// value the column. A null symbol leaves that position at 0, 0.
		/// </summary>
		public ErrorMessage(System.String message, java_cup.runtime.Symbol startLocation, java_cup.runtime.Symbol endLocation) {
			this.startRow = 0;
			this.startColumn = 0;
			this.endRow = 0;
			this.endColumn = 0;
			
			this.message = message;
			if (startLocation != null) {
				this.startRow = startLocation.left;
				this.startColumn = startLocation.right;
			}
			if (endLocation != null) {
				this.endRow = endLocation.left;
				this.endColumn = endLocation.right;
			}
		}
		
		/// <summary>
		/// Without locations the start is row 1, column 0 and the end is 0, 0.
		/// </summary>
		public ErrorMessage(System.String message) {
			this.startRow = 0;
			this.startColumn = 0;
			this.endRow = 0;
			this.endColumn = 0;
			this.message = message;
			this.startRow = 1;
		}
		
		public virtual int getStartRow() {
			return startRow;
		}
		
		public virtual int getStartColumn() {
			return startColumn;
		}
		
		public virtual int getEndRow() {
			return endRow;
		}
		
		public virtual int getEndColumn() {
			return endColumn;
		}
		
		public virtual System.String getMessage() {
			return message;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
