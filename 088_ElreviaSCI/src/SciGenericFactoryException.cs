/*
 * Exception raised by factory parsing that carries the source text and the offset where the error
 * was found.
 */
using System;


namespace Elrevia.SCI {
	public class SciGenericFactoryException : Exception {
		
		private int offset;
		private string source;

		public SciGenericFactoryException(string sourceText, int offset, String message) : base (message) {
            this.source = sourceText;
			this.offset = offset;
		}

		public string SourceText {
			get { return source; }
		}

		public int Offset {
			get { return offset; }
		}

		/// <summary>
		/// Replaces the base text, so neither a stack trace nor an inner exception appears;
		/// message, source and offset go on three lines.
		/// </summary>
		public override string ToString() {
			return "SciGenericFactoryException: " + Message+"\n"+source+"\n at offset "+offset;
		}

	}
}
