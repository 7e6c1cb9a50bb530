/*
 * Supplies BytePieces with buffers read from a file reader in chunks of up to 16384 bytes.
 */
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.CSharp
{
	class ReaderPieces : BytePieces
	{
		static readonly int BUFFERSIZE = 16384;
		IOTAFileReader reader;
		bool done = false;
		internal ReaderPieces(IOTAFileReader reader) {
			this.reader = reader;
		}
		
		internal override ReadBuffer GetNextBuffer()
		{
			ReadBuffer r = new ReadBuffer();
			
			
			if (done) {
				r.text = null;
				r.offset = 0;
				r.length = 0;
				r.isLast = true;
			} else {
				r.offset = 0;
				r.text = reader.Read(BUFFERSIZE, 1);
				r.length = r.text.Length;
				r.isLast = r.length < BUFFERSIZE;
				// A read shorter than the buffer size marks the last buffer and closes the reader;
				// later calls return a buffer with null text.
				if (r.isLast) {	// always close when last buffer is requested 
					done = true;
					reader.Close();
				}
			}				
			return r;

		}

		/// <summary>
		/// Acts only if the reader is still open, so calling it after the last buffer does nothing.
		/// </summary>
		internal void Close() {
			if (!done) {
				reader.Close();	// close when file parsing stopped prematurely.
				done = true;
			}
		}		
		
		
	}
}
