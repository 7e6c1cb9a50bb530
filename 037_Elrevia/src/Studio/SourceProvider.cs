using System;
using System.IO;
using System.Text;
namespace Elrevia.Studio
{
	/// <summary>
	/// This class is the GetNextBuffer() base for stream-type source providers
	/// It concerns itself with the details of dealing with lines a sourcepiece, i.e. text chunk provides.
	/// </summary>
	internal abstract class SourceProviderBase : ISourceProvider
	{
		protected struct ReadBuffer
		{
			internal byte[] buffer;
			internal int current;
			internal int length;
			internal bool isLast;
		};
		private ReadBuffer readBuffer;
		private SourcePiece sp;

		protected abstract string GetFilename();
		protected virtual int GetFileNameKey() 
		{
			return -1;
		}
		protected abstract ReadBuffer GetNextBuffer();

		int ISourceProvider.FilenameKey
		{
			get
			{
				return GetFileNameKey();
			}
		}

		string ISourceProvider.Filename
		{
			get
			{
				return GetFilename();
			}
		}
		
		/// <summary>
		/// Virtualized GetNext. Spightly easier to implement. 
		/// Just call GetNewBuffer() in derived objects, the pushing of the buffer from line
		/// to line is done in SourceProviderBase.
		/// </summary>
		/// <returns></returns>
		SourcePiece ISourceProvider.GetNext()
		{
			// A default piece has null text; callers take that as the end of the source.
			SourcePiece found = new SourcePiece();
			ReadBuffer curBuffer = readBuffer;
			if (curBuffer.buffer == null) //read additional buffer if needed
				curBuffer = readBuffer = GetNextBuffer();

			if (curBuffer.buffer != null)
			{
				// Leftover text starts at the line feed that ended the previous piece, so the
				// joined piece begins with that byte.
				if (sp.text != null) //have some leftovers
				{
					//find the next line within buffer
					for(int i = 0; i <= curBuffer.length; i++)
					{
						// Reaching the buffer length without a line feed means the buffer is taken
						// as a whole.
						if (i == curBuffer.length || curBuffer.buffer[i] == 0x0a)
						{
							// Resetting i to zero here means a buffer with no line feed adds
							// nothing to the leftover text.
							if (i == curBuffer.length)
								i = 0;
							// One spare byte stays zero after the copied text, which is where the
							// piece ends.
							found.text = new byte[i+sp.length+1];
							Array.Copy(sp.text, sp.offset, found.text, 0, sp.length);
							Array.Copy(curBuffer.buffer, 0, found.text, sp.length, i);
							readBuffer.current = i;
							// The first byte is the carried line feed; writing 0x0a again keeps
							// the piece starting at a line boundary.
							found.text[0] = 0x0a;
							found.offset = 0;
							found.length = sp.length + i;
							sp.text = null;
							return found;
						}
					}
					throw new ParseError(GlobalResources.GetString("strLineTooLong"));
				}
				if (!curBuffer.isLast)
				{
					// Scans backward from the buffer end, so one piece holds every complete line
					// in the buffer, not just the first.
					for(int i = curBuffer.length-1; i >= curBuffer.current; i--)
					{
						// Zero bytes inside the scanned range become spaces, because zero marks
						// the end of a piece.
						if (curBuffer.buffer[i] == 0)
							curBuffer.buffer[i] = 0x20;
						if (curBuffer.buffer[i] == 0x0a)
						{
							found.text = curBuffer.buffer;
							found.offset = curBuffer.current;
							found.length = i-curBuffer.current;
							// The last line feed becomes zero to end this piece; the bytes after
							// it are kept as leftovers for the next call.
							found.text[i] = 0;
							sp.text = curBuffer.buffer;
							sp.offset = i;
							sp.length = curBuffer.length-i;
							readBuffer.buffer = null;
							return found;
						}
					}
					//we've got here, this means that the line was too long
					throw new ParseError(GlobalResources.GetString("strLineTooLong"));
				}
				else 	
				{
					found.text = curBuffer.buffer;
					found.offset = curBuffer.current;
					// The last buffer holds one extra byte past the data, which stays zero and
					// ends the piece.
					found.length = curBuffer.length-curBuffer.current-1; //the last is not terminating zero
					// An empty last buffer gives a two-byte zeroed piece of length 1, so callers
					// still get a non-null piece.
					if (found.length < 1)
					{
						found.length = 1;
						byte[] b = new byte[2];
						found.text = b;
					}
					readBuffer.buffer = null;
					return found;
				}
			}
			found = new SourcePiece();
			return found;
		}
	}

	/// <summary>
	/// A source provider reading from stream with precise buffering
	/// </summary>
	internal class StreamSource : SourceProviderBase
	{
		private const int bufferSize = 16384;
		private struct AsyncBuffer
		{
			internal ReadBuffer buff;
			internal IAsyncResult result;
		};
		private int nextToRead = 0;
		private AsyncBuffer[] abuffers;
		private Stream stream;
		private int key;
		private string filename;

		/// <summary>
		/// Create a new stream source. for large buffers it starts asynchrnous read.
		/// </summary>
		/// <param name="stream">The file stream to read form</param>
		/// <param name="key">the file name key</param>
		/// <param name="filename">the full file name</param>
		internal StreamSource(Stream stream, int key, string filename)
		  : base()
		{
			this.stream = stream;
			this.key = key;
			this.filename = filename;
			long len = stream.Length;
			long numParts = len / bufferSize + ((len % bufferSize != 0) ? 1 : 0);
			this.abuffers = new AsyncBuffer[numParts];
			long stepsize;
			int acount = 0;
			while (len > 0)
			{
				stepsize = bufferSize;
				if (stepsize >= len)
					stepsize = len+1;
				abuffers[acount].buff.buffer = new byte[stepsize];
				abuffers[acount].buff.length = (int)stepsize;
				abuffers[acount].buff.current = 0;
				// Only the last part is flagged, so SourceProviderBase reads the earlier parts
				// line by line and the last one whole.
				abuffers[acount].buff.isLast = acount+1 == numParts;
				abuffers[acount].result = stream.BeginRead(abuffers[acount].buff.buffer, 0, (int)stepsize, null, null);
				len -= stepsize;
				acount++;
			}
		}

		protected override int GetFileNameKey()
		{
			return key;
		}

		protected override string GetFilename()
		{
			return filename;
		}

		protected override ReadBuffer GetNextBuffer()
		{
			ReadBuffer resultRead = new ReadBuffer();
			if (nextToRead < this.abuffers.Length)
			{
				AsyncBuffer buf = abuffers[nextToRead++];
				// Blocks until the read for this part has finished, so parts come back in file
				// order.
				while (!buf.result.IsCompleted)
				{
					buf.result.AsyncWaitHandle.WaitOne();
				}
				resultRead = buf.buff;
				// Clears only the copy in buf; the array entry keeps its buffer reference.
				buf.buff.buffer = null;
			}
			else
			{
				// Once every part is handed out the stream is closed, and a null buffer marks the
				// end.
				stream.Close();
				resultRead.buffer = null;
				resultRead.current = 0;
				resultRead.length = 0;
				resultRead.isLast = true;
			}
			return resultRead;
		}
	}

	/// <summary>
	/// A Source provider providing the SciObject Text. This is trivial
	/// </summary>
	internal class StringPieces : ISourceProvider
	{
		string text;

		internal StringPieces(string text)
		{
			this.text = text;
		}

		SourcePiece ISourceProvider.GetNext()
		{
			SourcePiece sp = new SourcePiece();
			if (text != null)
			{
				// UTF-8 takes at most three bytes per UTF-16 char, and the extra byte stays zero
				// after the text.
				sp.text = new byte[text.Length*3+1];
				sp.length = System.Text.Encoding.UTF8.GetBytes(text, 0, text.Length, sp.text, 0);
				text = null;
			}
			else 
			{
				sp.text = new byte[2];
				sp.length = 1;
			}
			sp.offset = 0;
			return sp;
		}

		int ISourceProvider.FilenameKey
		{
			get
			{
				return -1;
			}
		}

		string ISourceProvider.Filename
		{
			get
			{
				return null;
			}
		}
	}

	/// <summary>
	/// A source provider reading from IOTAFileReader interface (on-disk buffer). The "lock" is not used here, as we already should have it.
	/// </summary>
	internal class ReaderPieces : SourceProviderBase
	{
		private static readonly int maxRead = 16384;
		Elrevia.Studio.ToolsAPI.IOTAFileReader rdr;
		private int key;
		private string filename;
		bool readLast = false;

		internal ReaderPieces(Elrevia.Studio.ToolsAPI.IOTAFileReader reader, int filenameKey, string filename)
		  : base()
		{
			this.rdr = reader;
			this.key = filenameKey;
			this.filename = filename;
		}

		protected override int GetFileNameKey()
		{
			return key;
		}

		protected override string GetFilename()
		{
			return filename;
		}

		protected override ReadBuffer GetNextBuffer()
		{
			ReadBuffer resultRead = new ReadBuffer();
			if (readLast)
			{
				resultRead.buffer = null;
				resultRead.current = 0;
				resultRead.length = 0;
				resultRead.isLast = true;
			}
			else
			{
				resultRead.current = 0;
				resultRead.buffer = rdr.Read(maxRead, 1);
				resultRead.length = resultRead.buffer.Length;
				// A block shorter than maxRead is taken as the last one, and the reader is closed
				// at once.
				resultRead.isLast = resultRead.length < maxRead;
				if (resultRead.isLast)
				{
					readLast = true;
					rdr.Close();
				}
			}
			return resultRead;
		}
		/// <summary>
		/// Closes the reader if reading has not reached the end; it is safe to call more than once.
		/// </summary>
		internal void CloseReader()
		{
			if (!readLast)
			{
				rdr.Close();
				readLast = true;
			}
		}
	}

}
