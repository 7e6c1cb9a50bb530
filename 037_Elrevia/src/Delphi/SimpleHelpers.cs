/*
 * Parser callbacks and source providers that work from the file system or a string. Errors go to
 * the console, and CompileInformation keeps the opened file names and answers symbol queries with
 * fixed values. StreamSource starts all chunk reads of a stream at once and hands them out in
 * order, while StringPieces hands over a whole string as one UTF-8 piece.
 */
namespace Elrevia.Delphi
{
    using Elrevia.Studio.ToolsAPI;
    using System;
    using System.IO;

    internal class ConsoleMessageReporter : IMessageReporter
    {
        void IMessageReporter.Error(string errorMessage, Scanner.ScannerState state)
        {
            // Only the file name part of the path is shown; if strDelphiError is missing,
            // GetString returns the key, which has no placeholders, so the key itself is printed.
            string message = string.Format(GlobalResources.GetString("strDelphiError"), new object[] { Path.GetFileName(state.Filename), state.line, state.col, errorMessage });
            Console.WriteLine(message);
        }
    }

    internal class CompileInformation : ICompileInformation
    {
        /// <summary>
        /// Index 0 is the constructor's file and each opened source gets the next index as its key,
        /// which LocationFromOffset uses to find the name.
        /// </summary>
        private System.Collections.ArrayList m_files = new System.Collections.ArrayList();

        public CompileInformation(string filename)
        {
            this.m_files.Add(filename);
        }

        string[] ICompileInformation.Defines
        {
            get
            {
                // Fixed conditional symbols, the same for every file.
                return new string[] { "VER110", "VER120", "VER130", "VER140", "VER145", "VER150", "VER160", "CONDITIONALEXPRESSIONS", "CIL", "MANAGEDCODE", "CLR" };
            }
        }

        ISourceProvider ICompileInformation.OpenSource(string filename)
        {
            try
            {
                // The name is added before opening, so a file that fails to open still uses up an
                // index; any failure returns null.
                this.m_files.Add(filename);
                return new StreamSource(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), this.m_files.Count - 1);
            }
            catch
            {
                return null;
            }
        }

        Location ICompileInformation.LocationFromOffset(int fileIndex, int offset)
        {
            Location location;
            // Only the file name is resolved; the offset is ignored and line and column stay 0.
            location.Filename = (string) this.m_files[fileIndex];
            location.Column = 0;
            location.Line = 0;
            return location;
        }

        bool ICompileInformation.PerformCompile(int fileIndex)
        {
            // Compiling and symbol queries are not supported: these members return false,
            // IntPtr.Zero, SymbolKind.Type, TypeKind.Unknown or null.
            return false;
        }

        IntPtr ICompileInformation.GetSymbolFromScope(string symbolName, IntPtr scopeSymbol)
        {
            return IntPtr.Zero;
        }

        IntPtr ICompileInformation.GetSymbolFromUnit(string symbolName, string unitName)
        {
            return IntPtr.Zero;
        }

        IntPtr ICompileInformation.GetTypeSymbol(IntPtr symbol)
        {
            return IntPtr.Zero;
        }

        Elrevia.Studio.Languages.SymbolKind ICompileInformation.GetSymbolKind(IntPtr symbol)
        {
            return Elrevia.Studio.Languages.SymbolKind.Type;
        }

        TypeKind ICompileInformation.GetSymbolTypeKind(IntPtr symbol)
        {
            return TypeKind.Unknown;
        }

        string ICompileInformation.GetSymbolTypeText(IntPtr symbol)
        {
            return null;
        }
    }

    internal class StreamSource : SourceProviderBase
    {
        private int FilenameKey;
        private AsyncBuffer[] AsyncBuffers;
        private Stream source;
        private int bufferIndex;
        private static readonly int ReadSize = 0x4000;

        /// <summary>
        /// One asynchronous read per 16384-byte chunk is started immediately; the last chunk gets
        /// one spare byte beyond the remaining length, which the final-buffer case of GetNext
        /// drops. Example: 20000 bytes give chunks of 16384 and 3617 bytes; exactly 16384 bytes
        /// give one chunk of 16385; an empty stream gets none.
        /// </summary>
        internal StreamSource(Stream stream, int key)
        {
            this.source = stream;
            this.FilenameKey = key;
            long length = stream.Length;
            long fullBuffers = length / ((long) ReadSize);
            int partialBuffer = (length % ((long) ReadSize)) == 0L ? 0 : 1;
            long bufferCount = fullBuffers + partialBuffer;
            this.AsyncBuffers = new AsyncBuffer[bufferCount];
            int index = 0;
            while (length > 0L)
            {
                long readSize = ReadSize;
                if (readSize >= length)
                {
                    readSize = length + 1L;
                }
                this.AsyncBuffers[index].fileBuf.text = new byte[readSize];
                this.AsyncBuffers[index].fileBuf.fillCount = (int) readSize;
                this.AsyncBuffers[index].fileBuf.fillPos = 0;
                this.AsyncBuffers[index].fileBuf.done = index == (bufferCount - 1);
                this.AsyncBuffers[index].async = stream.BeginRead(this.AsyncBuffers[index].fileBuf.text, 0, (int) readSize, null, null);
                length -= readSize;
                index++;
            }
        }

        protected override int GetFileNameKey()
        {
            return this.FilenameKey;
        }

        /// <summary>
        /// Blocks until the next chunk's read has completed; past the last chunk it closes the
        /// stream and returns a done buffer with null text.
        /// </summary>
        protected override SourceProviderBase.ReadBuffer GetNextBuffer()
        {
            SourceProviderBase.ReadBuffer fileBuf = new SourceProviderBase.ReadBuffer();
            if (this.bufferIndex < this.AsyncBuffers.Length)
            {
                AsyncBuffer buffer = this.AsyncBuffers[this.bufferIndex++];
                while (!buffer.async.IsCompleted)
                {
                    buffer.async.AsyncWaitHandle.WaitOne();
                }
                fileBuf = buffer.fileBuf;
                buffer.fileBuf.text = null;
                return fileBuf;
            }
            this.source.Close();
            fileBuf.text = null;
            fileBuf.fillPos = 0;
            fileBuf.fillCount = 0;
            fileBuf.done = true;
            return fileBuf;
        }

        private struct AsyncBuffer
        {
            internal SourceProviderBase.ReadBuffer fileBuf;
            internal IAsyncResult async;
        }
    }

    internal class StringPieces : ISourceProvider
    {
        private string text;

        internal StringPieces(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// First call: the whole string as UTF-8 in three bytes per char plus one, which fits every
        /// char's encoding and leaves zeros after the text. Later calls return a one-byte piece of
        /// a zeroed two-byte array, never a null text.
        /// </summary>
        SourcePiece ISourceProvider.GetNext()
        {
            SourcePiece piece = new SourcePiece();
            if (this.text != null)
            {
                piece.text = new byte[(this.text.Length * 3) + 1];
                piece.length = System.Text.Encoding.UTF8.GetBytes(this.text, 0, this.text.Length, piece.text, 0);
                this.text = null;
            }
            else
            {
                piece.text = new byte[2];
                piece.length = 1;
            }
            piece.offset = 0;
            return piece;
        }

        int ISourceProvider.FilenameKey
        {
            get
            {
                return -1;
            }
        }
    }
}
