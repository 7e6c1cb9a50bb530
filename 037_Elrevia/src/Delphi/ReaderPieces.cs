/*
 * Splits a source into byte pieces for the scanner so that no line is cut between two reads.
 * SourceProviderBase pulls raw buffers from GetNextBuffer, returns text up to a buffer's last
 * newline, and keeps the tail to join with the start of the next buffer. ReaderPieces fills those
 * buffers with 16384-byte reads from an IOTAFileReader and closes it once a short read marks the
 * end.
 */
namespace Elrevia.Delphi
{
    using Elrevia.Studio.ToolsAPI;
    using System;

    internal abstract class SourceProviderBase : ISourceProvider, Elrevia.Studio.ISourceProvider
    {
        /// <summary>
        /// A struct, so GetNext works on a local copy and writes fillPos and text through the field
        /// when they must persist.
        /// </summary>
        private SourceProviderBase.ReadBuffer readBuffer;
        /// <summary>
        /// Bytes from the previous buffer's last newline slot to its end, waiting to be joined to
        /// the next buffer.
        /// </summary>
        private SourcePiece prevLine;

        protected abstract SourceProviderBase.ReadBuffer GetNextBuffer();

        int ISourceProvider.FilenameKey
        {
            get
            {
                return this.GetFileNameKey();
            }
        }

        protected virtual int GetFileNameKey()
        {
            return -1;
        }

        /// <summary>The scanner's view of a source: the same pieces, with the file's name.</summary>
        Elrevia.Studio.SourcePiece Elrevia.Studio.ISourceProvider.GetNext()
        {
            // Copies the three fields into the other piece type; the byte array is shared, not
            // copied.
            SourcePiece piece = ((ISourceProvider)this).GetNext();
            Elrevia.Studio.SourcePiece result;
            result.text = piece.text;
            result.offset = piece.offset;
            result.length = piece.length;
            return result;
        }

        int Elrevia.Studio.ISourceProvider.FilenameKey
        {
            get { return this.GetFileNameKey(); }
        }

        string Elrevia.Studio.ISourceProvider.Filename
        {
            get { return this.GetFileName(); }
        }

        protected virtual string GetFileName()
        {
            return null;
        }

        SourcePiece ISourceProvider.GetNext()
        {
            SourcePiece piece = new SourcePiece();
            SourceProviderBase.ReadBuffer readBuffer = this.readBuffer;
            if (readBuffer.text == null)
            {
                readBuffer = this.GetNextBuffer();
                this.readBuffer = readBuffer;
            }
            if (readBuffer.text != null)
            {
                // Join step: the tail plus the new buffer's bytes up to its first newline form one
                // piece, and fillPos moves to that newline for the next call. Without a newline, i
                // is reset to 0 and only the tail is returned.
                if (this.prevLine.text != null)
                {
                    for (int i = 0; i <= readBuffer.fillCount; i++)
                    {
                        if ((i == readBuffer.fillCount) || (readBuffer.text[i] == 10))
                        {
                            if (i == readBuffer.fillCount)
                            {
                                i = 0;
                            }
                            // One byte longer than the text, so a zero follows it.
                            piece.text = new byte[(i + this.prevLine.length) + 1];
                            Array.Copy(this.prevLine.text, this.prevLine.offset, piece.text, 0, this.prevLine.length);
                            Array.Copy(readBuffer.text, 0, piece.text, this.prevLine.length, i);
                            this.readBuffer.fillPos = i;
                            // The tail starts at the newline slot that was zeroed to end the
                            // previous piece; this restores it.
                            piece.text[0] = 10;
                            piece.offset = 0;
                            piece.length = this.prevLine.length + i;
                            this.prevLine.text = null;
                            return piece;
                        }
                    }
                    throw new ParseError(GlobalResources.GetString("strLineTooLong"));
                }
                if (!readBuffer.done)
                {
                    // Scans backward for the last newline: the piece runs from fillPos to it, that
                    // newline becomes the piece's zero terminator, and the rest goes to prevLine.
                    // Zero bytes after that newline become spaces; a non-final buffer without any
                    // newline is a line too long.
                    for (int j = readBuffer.fillCount - 1; j >= readBuffer.fillPos; j--)
                    {
                        if (readBuffer.text[j] == 0)
                        {
                            readBuffer.text[j] = 0x20;
                        }
                        if (readBuffer.text[j] == 10)
                        {
                            piece.text = readBuffer.text;
                            piece.offset = readBuffer.fillPos;
                            piece.length = j - readBuffer.fillPos;
                            piece.text[j] = 0;
                            this.prevLine.text = readBuffer.text;
                            this.prevLine.offset = j;
                            this.prevLine.length = readBuffer.fillCount - j;
                            this.readBuffer.text = null;
                            return piece;
                        }
                    }
                    throw new ParseError(GlobalResources.GetString("strLineTooLong"));
                }
                // Final buffer: everything from fillPos but its last byte. Example: an empty final
                // read gives length -1, so a one-byte piece of a zeroed two-byte array is returned
                // instead.
                piece.text = readBuffer.text;
                piece.offset = readBuffer.fillPos;
                piece.length = (readBuffer.fillCount - readBuffer.fillPos) - 1;
                if (piece.length < 1)
                {
                    piece.length = 1;
                    byte[] arr = new byte[2];
                    piece.text = arr;
                }
                this.readBuffer.text = null;
                return piece;
            }
            // Null text tells the caller the source is exhausted.
            return new SourcePiece();
        }

        protected struct ReadBuffer
        {
            internal byte[] text;
            internal int fillPos;
            internal int fillCount;
            internal bool done;
        }
    }

    internal class ReaderPieces : SourceProviderBase
    {
        private int FilenameKey;
        private IOTAFileReader m_reader;
        private bool doneReading;
        private string filename;
        private static readonly int ReadSize = 0x4000;

        internal ReaderPieces(IOTAFileReader reader, int filenameKey)
        {
            this.m_reader = reader;
            this.FilenameKey = filenameKey;
        }

        internal ReaderPieces(IOTAFileReader reader, int filenameKey, string filename) : this(reader, filenameKey)
        {
            this.filename = filename;
        }

        protected override string GetFileName()
        {
            return this.filename;
        }

        protected override int GetFileNameKey()
        {
            return this.FilenameKey;
        }

        /// <summary>
        /// Example: a file of exactly 16384 bytes needs a second read returning 0 bytes before done
        /// is set and the reader closed.
        /// </summary>
        protected override SourceProviderBase.ReadBuffer GetNextBuffer()
        {
            SourceProviderBase.ReadBuffer buffer = new SourceProviderBase.ReadBuffer();
            if (this.doneReading)
            {
                buffer.text = null;
                buffer.fillPos = 0;
                buffer.fillCount = 0;
                buffer.done = true;
                return buffer;
            }
            buffer.fillPos = 0;
            buffer.text = this.m_reader.Read(ReadSize, 1);
            buffer.fillCount = buffer.text.Length;
            buffer.done = buffer.fillCount < ReadSize;
            if (buffer.done)
            {
                this.doneReading = true;
                this.m_reader.Close();
            }
            return buffer;
        }

        /// <summary>
        /// doneReading guards both close paths, so Close runs at most once.
        /// </summary>
        internal void CloseReader()
        {
            if (!this.doneReading)
            {
                this.m_reader.Close();
                this.doneReading = true;
            }
        }
    }
}
