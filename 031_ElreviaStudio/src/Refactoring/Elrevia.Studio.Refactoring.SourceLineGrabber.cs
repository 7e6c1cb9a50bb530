/*
 * Returns the text of a requested line of a file and the byte offset where that line starts,
 * reading forward through a UTF-8-decoded buffer fed by an IOTAFileReader. State is kept between
 * calls, so asking for line N after an earlier line continues from where the last call stopped. A
 * different file or an earlier line reopens the file and scans again from the top. The buffer is
 * topped up in reads of MAX_LINE_LENGTH bytes whenever fewer than that many unread characters
 * remain.
 */
using System;
using System.Text;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring {
	public class SourceLineGrabber: IDisposable {
		const int MAX_LINE_LENGTH = 2048;
		private IOTAFileReader reader = null;

		private int CurrentLineIndex = 0;
		private string CurrentLine;

		/// <summary>
		/// Byte offset where the current line starts. FilePos is the byte offset of the next unread
		/// character.
		/// </summary>
		private int LineStartFilePos = 0;
		private int FilePos;

		private string FileName;

		private string Buffer = null;
		private int BufferIndex = 0;
		private bool AtEOF = false;
		private Decoder decoder = Encoding.UTF8.GetDecoder();

		private bool GetReader(string FileName) {
			try {
				if(reader != null) {
					reader.Close();
					reader = null;
				} 
				reader = ElreviaIDE.VirtualFileService.GetReader(FileName, 0);
				this.FileName = FileName;
				CurrentLineIndex = 0;
				CurrentLine = "";
				Buffer = null;
				BufferIndex = 0;
				LineStartFilePos = 0;
				FilePos = 0;
				AtEOF = false;
				decoder = Encoding.UTF8.GetDecoder();
				return true;
			} catch {
				return false;
			}
		}

		void IDisposable.Dispose()
		{
			if(reader != null) {
				reader.Close();
				reader = null;
			}
		}

		private void CheckBuffer() {
			if(AtEOF)
				return;
			// Refills when fewer than MAX_LINE_LENGTH characters remain unread. A read shorter
			// than requested marks end of file, and no further reads are made.
			if(Buffer == null || Buffer.Length - BufferIndex < MAX_LINE_LENGTH) {
				byte[] b = reader.Read(MAX_LINE_LENGTH, 0);
				if(b.Length != MAX_LINE_LENGTH)
					AtEOF = true;
				// A multi-byte UTF-8 character split across two reads is carried over by the
				// decoder to the next read.
				char[] chars = new char[decoder.GetCharCount(b, 0, b.Length, AtEOF)];
				decoder.GetChars(b, 0, b.Length, chars, 0, AtEOF);
				string NewBuffer = new string(chars);
				
				if(Buffer == null)
					Buffer = NewBuffer;
				else
					Buffer = Buffer.Substring(BufferIndex) + NewBuffer;
				BufferIndex = 0;
			}
		}

		private string SkipToLine(int LineIndex) {
			if(CurrentLineIndex == LineIndex) {
				return CurrentLine;
			}

			int PreviousBufferIndex;
			do {
				
				CheckBuffer();
				PreviousBufferIndex = BufferIndex;
				LineStartFilePos = FilePos;
				// A line with no '\n' before the end of the buffer ends at the buffer end.
				while(BufferIndex < Buffer.Length && Buffer[BufferIndex] != '\n') {
					// FilePos advances by each character's UTF-8 byte length. For example, 'a'
					// adds 1 and 'é' adds 2, so the offsets match the file's bytes rather than the
					// character count.
					FilePos += System.Text.Encoding.UTF8.GetByteCount(Buffer.Substring(BufferIndex, 1));
					BufferIndex++;
				}
				CurrentLineIndex++;
				if(BufferIndex < Buffer.Length) {
					// The '\n' is consumed and counted, so the returned line keeps its trailing
					// newline.
					FilePos++; //Size of the '\n'
					BufferIndex++;
				}

			} while(CurrentLineIndex != LineIndex);
			CurrentLine = Buffer.Substring(PreviousBufferIndex, BufferIndex - PreviousBufferIndex);
			return CurrentLine;
		}

		public string ReadLine(string FileName, int LineIndex, out int LineFilePos) {
			// The file is reopened when the name differs or the line is behind the current one.
			// The same line as last time is answered from CurrentLine without reading.
			if(FileName != this.FileName || LineIndex < CurrentLineIndex) {
				if(!GetReader(FileName)) {
					LineFilePos = 0;
					// When the file cannot be opened, a resource error string is returned as the
					// line text, with offset 0.
					return Elrevia.Studio.Interop.GlobalResources.GetString("strErrorOpeningFile");
				}
			}
			CheckBuffer();
			string s = SkipToLine(LineIndex);
			LineFilePos = LineStartFilePos;
			return s;
		}

		public void Close() {
			FileName = null;
			if(reader != null) {
				reader.Close();
				reader = null;
			}
		}
	}
}
