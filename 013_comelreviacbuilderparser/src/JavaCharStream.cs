namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// The character stream CPPTokenizerTokenManager reads: SimpleCharStream's buffering and
	/// line/column tracking, with a tab width the editor can set.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class JavaCharStream : SimpleCharStream
	{
		private int tabSize = 8;

		public JavaCharStream(java.io.Reader dstream):base(dstream)
		{
		}

		public JavaCharStream(java.io.InputStream dstream):base(dstream)
		{
		}

		public virtual void setTabSize(int size)
		{
			tabSize = size;
		}

		public virtual int getTabSize()
		{
			return tabSize;
		}

		/// <summary>
		/// A tab moves on to the next multiple of the tab size and gets the last column it covers.
		/// </summary>
		public override void UpdateLineColumn(char c)
		{
			base.UpdateLineColumn(c);
			if (c == '\t' && tabSize != 8)
			{
				column -= 8 - ((column - 1) & 7) - 1;
				column += tabSize - 1 - ((column - 1) % tabSize);
				bufcolumn[bufpos] = column;
			}
		}
	}
}
